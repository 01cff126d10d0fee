using System;
using System.Xml;

using NLog;

using RenraDex.Logging;
using RenraDex.Properties;


namespace RenraDex.OexOrders.Export.v2_1_0
	{	
    ///////////////////////////////////////////////////////////////////////////////////////////////
    internal class hdrDateTime
        {
        // DECLARATIONS   /////////////////////////////////////////////////////////////////////////
        internal enum Type
            {
            DOC_DocumentCreation,
            CRD_RequestedDelivery,
            LPD_LatestPossibleDelivery
            }

        internal enum Format
            {
            DayAndTime,
            Week
            }


        // MEMBERS    /////////////////////////////////////////////////////////////////////////////
        private const String c_CLASSNAME = "hdrDateTime";
        private static readonly Logger m_log;
        private OexProperties m_oexprops;
        private XmlDocument m_xmldoc;
        private const String c_FORMAT_STR_DATE = "yyyyMMdd";
        private const String c_FORMAT_STR_TIME = "HHmmss";


        // CLASS INTERFACE    /////////////////////////////////////////////////////////////////////
        static hdrDateTime()
            {
            m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
            }


        /// <summary>Class constructor.</summary>
        /// <param name="p_xmldoc">Defines the document to which the available data should be exported.</param>
        /// <param name="p_oexprops">Defines the context information needed to localize this class.</param>
        public hdrDateTime(XmlDocument p_xmldoc, OexProperties p_oexprops)
            {
            m_log.Trace("Enter.");

            m_xmldoc = p_xmldoc;
            m_oexprops = p_oexprops;

            m_log.Trace("Leave.");
            }


        /// <summary>Returns an XML element which represents a document instance's item individual date and time.</summary>
        public XmlElement GetXmlRepresentation(Type p_type, Format p_fmt, DateTime p_dt)
            {
            m_log.Trace("Enter.");

            // Helper variables.
            XmlElement xroot;
            XmlElement xchild;

            String date, time, tzone, format;

            // Components are prepared before the type switch, so that the delivery types can then
            // drop the time.
            this.iPrepareDateAndTimeStringComponents(p_dt, p_fmt, out date, out time, out tzone, out format);

            // Translate abstract type into OEX informal specification type.
            String mnemonic;
            switch (p_type)
                {
                case Type.DOC_DocumentCreation: mnemonic = "DOC"; break;
                // Delivery dates carry no time of day, so vTimeValue is left out for CRD and LPD
                // even in DayAndTime format.
                case Type.CRD_RequestedDelivery: mnemonic = "CRD"; time = null; break;
                case Type.LPD_LatestPossibleDelivery: mnemonic = "LPD"; time = null; break;
                default:
                    {
                    String str = String.Format(Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString());
                    throw new ArgumentException(str, "p_type");
                    }
                }

            // Create header section.
            xroot = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);

            xchild = Helper.CreateNewXmlElement(m_xmldoc, "vDateTimeType", mnemonic);
            xroot.AppendChild(xchild);

            // The offset comes from the machine's local time zone at p_dt, not from p_dt.Kind.
            xchild = Helper.CreateNewXmlElement(m_xmldoc, "vTimeZone", tzone);
            xroot.AppendChild(xchild);

            xchild = Helper.CreateNewXmlElement(m_xmldoc, "vDateValue", date);
            xchild.SetAttribute("aDateFormat", format);
            xroot.AppendChild(xchild);

            if (!String.IsNullOrEmpty(time))
                {
                xchild = Helper.CreateNewXmlElement(m_xmldoc, "vTimeValue", time);
                xroot.AppendChild(xchild);
                }

            m_log.Trace("Leave.");
            return xroot;
            } // GetXmlRepresentation


        // INTERNAL METHODS   /////////////////////////////////////////////////////////////////////
        /// <param name="p_dt">Defines the current system's standard date and time.</param>
        /// <param name="p_date">Defines this container that is used to expose the created date string.</param>
        /// <param name="p_time">Defines this container that is used to expose the created time string.</param>
        /// <param name="p_fmt"> </param>
        /// <param name="p_tzone">Defines this container that is used to expose the created time zone string.</param>
        /// <summary>Performs date and time transformation and returns the results in the various containers.</summary>
        private void iPrepareDateAndTimeStringComponents(DateTime p_dt, Format p_fmt, out String p_date, out String p_time, out String p_tzone, out String p_format)
            {
            // Perform timezone offset into OEX compatible string, eg. '+0200' or '-1345'.
            p_tzone = this.iRetrieveTimeZoneString(p_dt);

            // Perform transformation into OEX compatible string, eg. '20010511'.
            if (p_fmt == Format.DayAndTime)
                {
                // The date uses "yyyyMMdd", for example "20010511". The time uses the 24-hour
                // "HHmmss", for example "134500".
                p_date = p_dt.ToString(c_FORMAT_STR_DATE);
                p_time = p_dt.ToString(c_FORMAT_STR_TIME);
                p_format = "D";
                }
            else
                {
                // Week format yields year plus week, for example "201029", with no time component.
                p_date = this.iConvertToISOWeekNumber(p_dt);
                p_time = null;
                p_format = "W";
                }
            }


        /// <summary>Calculates the local time zone's difference in dependence of UTC and formats the offset according to OEX informal specification.</summary>
        private String iRetrieveTimeZoneString(DateTime p_dt)
            {
            // Retrieve timezone and prepare prefix.
            TimeSpan offset = TimeZone.CurrentTimeZone.GetUtcOffset(p_dt);
            // The sign comes from the raw offset, while hours and minutes come from its absolute
            // value. For example, minus 5:30 gives "-0530" and zero gives "+0000". Offsets of 24
            // hours or more would lose their days, but real zone offsets stay below that.
            String store = ((!offset.Equals(TimeSpan.Zero) && offset < TimeSpan.Zero)? "-" : "+") + offset.Duration().Hours.ToString("00");

            // Retrieve minutes.
            store += offset.Duration().Minutes.ToString("00");

            // Return.
            return store;
            }


        /// <summary>Calculates the calendar week (ISO) of the given date.</summary>
        /// <param name="p_dt">Defines the current system's standard date and time.</param>
        /// <returns>Returns a string representation of the given day's calendar week (ISO) prefixed with the week's year, e.g. '201029'.</returns>
        private String iConvertToISOWeekNumber(DateTime p_dt)
            {
            int year, weeknr;
            Helper.GetIsoWeek(p_dt, out weeknr, out year);
            // The year is the ISO week-based year, which can differ from p_dt.Year around New
            // Year. The week number is zero-padded to two digits, for example week 1 of 2010 gives
            // "201001".
            return year.ToString("0000") + weeknr.ToString("00");
            }
        } // class hdrDateTime
    } // namespace
