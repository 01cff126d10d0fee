/*
 * Checks text against one OEX data type's length limit and strict pattern, and reports the reason
 * through LastValidationMsg. The Windows Forms handlers trim a TextBox's text and then validate it
 * with the InputValidation found in the box's Tag. That instance's message is shown on this
 * instance's ErrorProvider, so each validated box needs its own instance attached as Tag.
 */
using System;
using System.Windows.Forms;

using RenraDex.Logging;
using Logger = NLog.Logger;

using RenraDex.Properties;
using System.Text.RegularExpressions;

using RegOpts = System.Text.RegularExpressions.RegexOptions;

namespace RenraDex.OexOrders
{
    internal class InputValidation
    {
        private OexDataTypeEntry m_oexdatatype;

        private ErrorProvider m_errorprov;

        private bool m_mandatory;

        /// <summary>
        /// Empty after a successful Validate; otherwise it holds the formatted resource message of
        /// the first rule that failed.
        /// </summary>
        private string m_lastvalmsg;

        public string LastValidationMsg
        {
            get { return m_lastvalmsg; }
        }

        public InputValidation(OexDataTypeEntry p_oexdatatype, ErrorProvider p_errorprov, bool p_mandatory)
        {
            if (null == p_oexdatatype) { throw new ArgumentNullException("p_oexdatatype"); }

            m_oexdatatype = p_oexdatatype;

            m_errorprov = p_errorprov;
            m_mandatory = p_mandatory;
            m_lastvalmsg = string.Empty;
        }

        public bool Validate(string p_inptext)
        {
            Regex regexValEng;

            bool inpValidated = false;
            m_lastvalmsg = string.Empty;

            regexValEng = new Regex(m_oexdatatype.RegexStrict, m_oexdatatype.Options);

            // Rules run in the order mandatory, length, pattern, and only the first failure is
            // reported. For example, with Char35, 40 characters give the max-length message even
            // though the pattern would fail too.
            if ((true == m_mandatory) && string.IsNullOrEmpty(p_inptext))
            {
                m_lastvalmsg = Properties.Resources.InputValidation_ErrMsgEntryIsMandatory;
            }
            else if ((m_oexdatatype.MaxLength < (uint)(p_inptext.Length)))
            {
                m_lastvalmsg = Properties.Resources.InputValidation_ErrMsgEntryExceedsMaxLength;
                // The resource text is used as a format string with the type name as its only
                // argument.
                m_lastvalmsg = string.Format(m_lastvalmsg, m_oexdatatype.TypeName);
            }
            else if (!regexValEng.IsMatch(p_inptext))
            {
                m_lastvalmsg = Properties.Resources.InputValidation_ErrMsgEntryIsInvalid;
                m_lastvalmsg = string.Format(m_lastvalmsg, m_oexdatatype.TypeName);
            }
            else
            {
                inpValidated = true;
            }

            return inpValidated;
        }

        //
        // Textbox : TextChanged handler cb
        //

        public virtual void TextChangedHandler(TextBox p_tbox, bool p_ltrim)
        {
            // SANITY-CHECK(s)

            // => Invalid argument => no operation
            if (null == p_tbox) { return; }

            // -- Requested change applies only if selected --

            if (p_ltrim)
            {
                string szTextValue = (null != p_tbox.Text) ? p_tbox.Text : string.Empty;

                // A null separator array trims leading white space only, so trailing spaces
                // survive while typing and are left for the Validating handler's full trim.
                szTextValue = szTextValue.TrimStart(null);
                p_tbox.Text = szTextValue;
            }
        }

        //
        // Textbox : Validating handler cb
        //

        public virtual void ValidatingHandler(TextBox p_tbox, bool p_trim)
        {
            // SANITY-CHECK(s)

            // => Invalid argument => no operation
            if (null == p_tbox) { return; }

            // Validation runs on the InputValidation stored in the box's Tag, and the error text
            // comes from that same instance's LastValidationMsg.
            InputValidation inpval = p_tbox.Tag as InputValidation;
            if (null == inpval) { return; }



            string szTextValue = (null != p_tbox.Text) ? p_tbox.Text : string.Empty;

            if (p_trim)
            {
                szTextValue = szTextValue.Trim();
                p_tbox.Text = szTextValue;
            }

            inpval.Validate(szTextValue);

            if (null != m_errorprov)
            {
                // On success the message is empty, which clears any error icon previously shown
                // for the box.
                m_errorprov.SetError(p_tbox, inpval.LastValidationMsg);
            }
        }
    }
}
