using System;
using System.Xml;

using NLog;
using RenraDex;
using RenraDex.Logging;

namespace RenraDex.OexOrders.Export.v1_1_1 {

	/// <summary>
	/// Class supporting the export of header date and time information.
	/// </summary>
	/// <seealso cref="ExportOexOrder1_1_1Class"/>
	internal class hdrDateTime {

		internal enum Type {
			DOC_DocumentCreation,
			CRD_RequestedDelivery,
			LPD_LatestPossibleDelivery
		}
		internal enum Format {
			DayAndTime,
			Week
		}
		private const string c_CLASSNAME = "hdrDateTime";
		private const string c_FORMAT_STR_DATE = @"yyyyMMdd";
		private const string c_FORMAT_STR_TIME = @"HHmmss";
		private static readonly Logger m_log;
		private OexProperties m_oexprops;
		private XmlDocument m_xmldoc; // the XML file

		static hdrDateTime() {
			m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="p_xmldoc">Export XML document.</param>
		/// <param name="p_oexprops">Infrastructure.</param>
		public hdrDateTime(XmlDocument p_xmldoc, OexProperties p_oexprops) {
			m_log.Trace("Enter.");
			m_xmldoc = p_xmldoc;
			m_oexprops = p_oexprops;
			m_log.Trace("Leave.");
		}

		// general date and time methods

		/// <summary>
		/// Method to export all date and time information based on the given arguments.
		/// </summary>
		/// <param name="p_type">Kind of date and time description.</param>
		/// <param name="p_fmt">Format of the date and time informations.</param>
		/// <param name="p_dt">Date and time value to be exported.</param>
		/// <returns>Complete OEX Orders 1.x file header date time XML element.</returns>
		public XmlElement GetXmlRepresentation(Type p_type, Format p_fmt, DateTime p_dt) {
			m_log.Trace("Enter.");
			// variables
			XmlElement header_datetime, dt_element;
			string typestr, datestr, timestr, tzonestr, tformatstr;
			// code
			iPrepareDateAndTimeStringComponents(p_dt, p_fmt, out datestr, out timestr, out tzonestr, out tformatstr);
			switch ( p_type ) {
				case Type.DOC_DocumentCreation:
					typestr = "DOC";
					break;
				case Type.CRD_RequestedDelivery:
					typestr = "CRD";
					timestr = null;
					break;
				case Type.LPD_LatestPossibleDelivery:
					typestr = "LPD";
					timestr = null;
					break;
				default:
					throw new ArgumentException(string.Format(Properties.Resources.Generic_ExMsgUnknownEnumValue, p_type.ToString()), "p_type");
			}
			header_datetime = Helper.CreateNewXmlElement(m_xmldoc, c_CLASSNAME);
			dt_element = Helper.CreateNewXmlElement(m_xmldoc, "vDateTimeType", typestr);
			header_datetime.AppendChild(dt_element);
			dt_element = Helper.CreateNewXmlElement(m_xmldoc, "vTimeZone", tzonestr);
			header_datetime.AppendChild(dt_element);
			dt_element = Helper.CreateNewXmlElement(m_xmldoc, "vDateValue", datestr);
			dt_element.SetAttribute("aDateFormat", tformatstr);
			header_datetime.AppendChild(dt_element);
			// Also empty in week format, where no time is produced.
			if ( !string.IsNullOrEmpty(timestr)) {
				dt_element = Helper.CreateNewXmlElement(m_xmldoc, "vTimeValue", timestr);
				header_datetime.AppendChild(dt_element);
			}
			m_log.Trace("Leave.");
			// return
			return header_datetime;
		}

		// internal methods

		private void iPrepareDateAndTimeStringComponents(DateTime p_dt, Format p_fmt, out string p_date, out string p_time, out string p_tzone, out string p_format) {
			p_tzone = iRetrieveTimeZoneString(p_dt);
			if ( p_fmt == Format.DayAndTime ) {
				p_date = p_dt.ToString(c_FORMAT_STR_DATE);
				p_time = p_dt.ToString(c_FORMAT_STR_TIME);
				p_format = @"D";
			} else {
				p_date = iConvertToISOWeekNumber(p_dt);
				p_time = null;
				p_format = @"W";
			}
		}

		/// <summary>
		/// Uses the local time zone's offset at that instant, so daylight saving affects the
		/// result. A -5:30 offset gives "-0530".
		/// </summary>
		private string iRetrieveTimeZoneString(DateTime p_dt) {
			TimeSpan timediff = TimeZone.CurrentTimeZone.GetUtcOffset(p_dt);
			string result = (timediff < TimeSpan.Zero) ? @"-" : @"+";
			// Duration gives the absolute value, so hours and minutes are unsigned and the sign
			// comes only from the prefix.
			result += timediff.Duration().Hours.ToString(@"00");
			result += timediff.Duration().Minutes.ToString(@"00");
			return result;
		}

		private string iConvertToISOWeekNumber(DateTime p_dt) {
			int w_week, w_year;
			Helper.GetIsoWeek(p_dt, out w_week, out w_year);
			// Year is padded to four digits and the week to two, year before week, so week 7 of
			// 2024 gives "202407".
			return w_year.ToString(@"0000") + w_week.ToString(@"00");
		}
	}
}
