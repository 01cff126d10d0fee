using EAICOM;
using RenraDex.BasketTypes;

namespace RenraDex.OexOrders
{
    /// <summary>
    /// The text IDs under which the basket keeps the article texts. The first text table row of
    /// each text type gives its ID; a type without a row keeps a null ID.
    /// </summary>
    internal class ItemTextConfig
    {
        public ItemTextConfig(TextManager2 p_txtmngr, FolderViewItem p_topfolder)
        {
            foreach (object o in (object[])p_txtmngr.GetTableRows(p_topfolder))
            {
                TextTableRow row = new TextTableRow((object[])o);

                switch (row.Type)
                {
                    case BskTMTextType.eBskTMTextType_Short:
                        TextID_Short = TextID_Short ?? row.TextID;
                        break;
                    case BskTMTextType.eBskTMTextType_Long:
                        TextID_Long = TextID_Long ?? row.TextID;
                        break;
                    case BskTMTextType.eBskTMTextType_Variant:
                        TextID_Var = TextID_Var ?? row.TextID;
                        break;
                    case BskTMTextType.eBskTMTextType_Additional:
                        TextID_Add = TextID_Add ?? row.TextID;
                        break;
                    case BskTMTextType.eBskTMTextType_Special:
                        TextID_Special = TextID_Special ?? row.TextID;
                        break;
                }
            }
        }

        public string TextID_Short { get; private set; }
        public string TextID_Long { get; private set; }
        public string TextID_Var { get; private set; }
        public string TextID_Add { get; private set; }
        public string TextID_Special { get; private set; }
    }
}
