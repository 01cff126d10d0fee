using EAICOM;

namespace RenraDex.OexOrders.ProjectData
{
    /// <summary>
    /// Provides member variables which stores organizational address data read from a basket xml document.
    /// </summary>
    /// <remarks> 
    /// It is <b>imperative</b> that data of a basket file are expected to be located like this:<br/>
    /// node -> customer<br/> 
    /// node -> machineOwner<br/> 
    /// The tag name of the child element is made use of. 
    /// </remarks>
    internal class orgAddressEntry
    {
        public bool DeviantContact = true;      // only evaluated in inspection order and list data container
        public string CustomerID = string.Empty;
        public string Organization = string.Empty;
        public string Department = string.Empty;
        public string Title = string.Empty;
        public string FirstName = string.Empty;
        public string LastName = string.Empty;
        public string Email = string.Empty;
        public string Street = string.Empty;
        public string City = string.Empty;
        public string PostCode = string.Empty;
        public string Country = string.Empty;
        public string POBox = string.Empty;
        public string Phone = string.Empty;
        public string Fax = string.Empty;
        public string Mobile = string.Empty;
        public string Description = string.Empty;

        /// <summary>
        /// Fills this data structure from information given by p_node.
        /// </summary>
        /// <param name="p_node"></param>
        /// <param name="p_tagname">The tagname of the contact/address sub tree. Pass either &quot;customer&quot; or
        ///  &quot;machineOwner&quot;.</param>
        /// <param name="p_alttagname">This value determines the fallback type. This means if you request a 
        ///  &quot;customer&quot; type that was not found of is not present in this container, then you may pass 
        ///  &quot;machineOwner&quot; and the method will retrieve that instead. Passing &quot;customer&quot; as p_type will always fetch 
        ///  the relevant data.</param>
        internal void FromBskXml(DomNode p_node, string p_tagname, string p_alttagname)
        {
            // For a null or non-element node, the fields keep their defaults: empty strings and
            // DeviantContact true.
            if (p_node == null || DomNodeType.ntELEMENT != p_node.NodeType)
            {
                return;
            }

            DomNode subnode = BskXmlHelper.FindFirstChildElementByTagName(p_node, p_tagname) as DomNode;

            if(subnode != null)
            {
                string deviantcontact = BskXmlHelper.GetValueFromChildElement(subnode, "deviantContact");
                // Any value other than "0" counts as deviant, including a missing element, which
                // gives an empty string.
                DeviantContact = (deviantcontact != "0");
                // A non-deviant primary contact is replaced by the alternate tag. Passing the same
                // tag twice always reads the subtree, and it also stops the recursion.
                if (DeviantContact || p_tagname == p_alttagname)
                {
                    CustomerID = BskXmlHelper.GetValueFromChildElement(subnode, "customerID");
                    Organization = BskXmlHelper.GetValueFromChildElement(subnode, "organization");
                    Department = BskXmlHelper.GetValueFromChildElement(subnode, "department");
                    Title = BskXmlHelper.GetValueFromChildElement(subnode, "title");
                    FirstName = BskXmlHelper.GetValueFromChildElement(subnode, "firstname");
                    LastName = BskXmlHelper.GetValueFromChildElement(subnode, "lastname");
                    Email = BskXmlHelper.GetValueFromChildElement(subnode, "email");
                    Street = BskXmlHelper.GetValueFromChildElement(subnode, "street");
                    City = BskXmlHelper.GetValueFromChildElement(subnode, "city");
                    PostCode = BskXmlHelper.GetValueFromChildElement(subnode, "postcode");
                    Country = BskXmlHelper.GetValueFromChildElement(subnode, "country");
                    POBox = BskXmlHelper.GetValueFromChildElement(subnode, "pobox"); 
                    Phone = BskXmlHelper.GetValueFromChildElement(subnode, "phone");
                    Fax = BskXmlHelper.GetValueFromChildElement(subnode, "fax");
                    Mobile = BskXmlHelper.GetValueFromChildElement(subnode, "mobile");
                    Description = BskXmlHelper.GetValueFromChildElement(subnode, "description");
                }
                else
                {
                    // The recursive call passes p_alttagname as both tags, so it runs at most one
                    // more level. If the alternate element is missing, the fields stay unchanged,
                    // but DeviantContact is already false.
                    FromBskXml(p_node, p_alttagname, p_alttagname);
                }
            }
        }
    }
}
