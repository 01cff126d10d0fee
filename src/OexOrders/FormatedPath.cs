using System;
using System.Text.RegularExpressions;

using System.Windows.Forms; // Requires: Reference to dll.Assemblies:System.Windows.Forms.

namespace RenraDex.OexOrders
{
    /// <summary>
    /// Expands ${NAME} tokens in an export path template with date, time, time zone, user, host,
    /// vendor id and spec version.
    /// </summary>
    internal class FormatedPath
    {
        private OexOrdersSpecVersion m_specver;

        private DateTime m_local;
        private DateTime m_utc;
        private TimeSpan m_zone;

        private bool m_manid_matched;

        public bool ManIdMatched
        {
            get { return m_manid_matched; }
        }

        private string m_manufacturer;

        public FormatedPath(OexOrdersSpecVersion p_specver, DateTime p_datetime)
        {
            m_specver = p_specver;

            // Unspecified times are taken as local, like Local ones.
            switch (p_datetime.Kind)
            {
                case (DateTimeKind.Utc):
                    m_local = p_datetime.ToLocalTime();
                    m_utc = p_datetime;
                    break;
                default:
                    m_local = p_datetime;
                    m_utc = p_datetime.ToUniversalTime();
                    break;
            }

            // The offset of the export's local time, so the zone tokens follow the daylight saving
            // state at that moment.
            m_zone = System.TimeZone.CurrentTimeZone.GetUtcOffset(m_local);

            m_manufacturer = null;

            m_manid_matched = false;
        }

        public string ExpandPath(string p_path, string p_manid)
        {
            // Reset on each call so ManIdMatched only tells whether this template had a MANID
            // token.
            m_manid_matched = false;
            m_manufacturer = p_manid;

            // Lazy match: "${YEAR}-${MONTH}" gives two tokens, not one from the first "${" to the
            // last "}". "$$" is matched first so "$${X}" gives a literal "${X}".
            return Regex.Replace(p_path, @"\$\$|\${.*?}", iCapturedExpression);
        }

        private string iCapturedExpression(Match p_match)
        {
            /* 
            [YEAR] Final of 4 digits of year during export (e.g. "2012")
            [UTCYEAR] Final of 4 digits of universal coordinate time (UTC) year during export (e.g. "2012")
            [MONTH] Final of 2 digits of month during export (e.g. "06")
            [UTCMONTH] Final of 2 digits of universal coordinate time (UTC) month during export (e.g. "06")
            [DAY] Final of 2 digits of day during export (e.g. "01")
            [UTCDAY] Final of 2 digits of universal coordinate time (UTC) day during export (e.g. "01")
            [HOUR] Hours of the current time - 2 digits - 24-Hr clock (e.g. "17")
            [UTCHOUR] Hours of the universal coordinate time (UTC) current time - 2 digits - 24-Hr clock (e.g. "17")
            [TZHOUR] Hours of the time zone/difference to the universal coordinate time (UTC) - 2 digits
            [MINUTE] Minutes of the current time (local time) - 2 digits (e.g. "05")
            [UTCMINUTE] Minutes of the current time (UTC) - 2 digits (e.g. "52")
            [TZMINUTE] Minutes of the time zone/difference to the universal coordinate time (UTC) - 2 digits
            [SECOND] Seconds of current time - 2 digits (e.g. "44")
            [UTCSECOND] Seconds of the current universal coordinate time (UTC) - 2 digits (e.g. "44")
            [TZSECOND] Seconds of the time zone/difference to the universal coordinate time (UTC) - 2 digits
            [TZSIGN] The algebraic sign of the time zone/difference to the universal coordinate time: '+' => local time ahead of or equal to UTC, '-' => local time behind UTC
            [USER] Current user name
            [HOST] Current host name
            [MANID] MAN_ID / MAU_ID / MWSC_ID of consolidation or vendor in lower case
            [MAJOR] company's major SPEC version
            [MINOR] company's minor SPEC version
            [BUILD] company's build SPEC version
            */

            string szVar = p_match.Value;

            // => '$$' sequence translates into a single '$'
            if ("$$" == szVar) { return "$"; }

            // => Strip off decoration
            szVar = szVar.Substring(2, szVar.Length - 3);

            // => In case of brackets containing IWS
            szVar = szVar.Trim();

            // => Name is not case sensitive => assumed to be upper case
            szVar = szVar.ToUpperInvariant();

            // Unknown names expand to an empty string instead of failing, so a misspelled token
            // drops out of the path without a trace.
            switch (szVar)
            {
                // => [YEAR] Final of 4 digits of year during export (e.g. "2012")
                case ("YEAR"):
                    szVar = m_local.ToString("yyyy");
                    break;

                // => [UTCYEAR] Final of 4 digits of universal coordinate time (UTC) year during export (e.g. "2012")
                case ("UTCYEAR"):
                    szVar = m_utc.ToString("yyyy");
                    break;

                // => [MONTH] Final of 2 digits of month during export (e.g. "06") *
                case ("MONTH"):
                    szVar = m_local.ToString("MM");
                    break;

                // => [UTCMONTH] Final of 2 digits of universal coordinate time (UTC) month during export (e.g. "06") *
                case ("UTCMONTH"):
                    szVar = m_utc.ToString("MM");
                    break;

                // => [DAY] Final of 2 digits of day during export (e.g. "01") *
                case ("DAY"):
                    szVar = m_local.ToString("dd");
                    break;

                // => [UTCDAY] Final of 2 digits of universal coordinate time (UTC) day during export (e.g. "01") *
                case ("UTCDAY"):
                    szVar = m_utc.ToString("dd");
                    break;

                // => [HOUR] Hours of the current time - 2 digits - 24-Hr clock (e.g. "17")
                case ("HOUR"):
                    szVar = m_local.ToString("HH");
                    break;

                // => [UTCHOUR] Hours of the universal coordinate time (UTC) current time - 2 digits - 24-Hr clock (e.g. "17")
                case ("UTCHOUR"):
                    szVar = m_utc.ToString("HH");
                    break;

                // => [TZHOUR] Hours of the time zone/difference to the universal coordinate time (UTC) - 2 digits
                case ("TZHOUR"):
                    // Duration() drops the sign, which comes from TZSIGN: an offset of -5:30 gives
                    // "-", "05" and "30".
                    szVar = m_zone.Duration().Hours.ToString("00");
                    break;

                // => [MINUTE] Minutes of the current time (local time) - 2 digits (e.g. "05")
                case ("MINUTE"):
                    szVar = m_local.ToString("mm");
                    break;

                // => [UTCMINUTE] Minutes of the current time - 2 digits (e.g. "52")
                case ("UTCMINUTE"):
                    szVar = m_utc.ToString("mm");
                    break;

                // => [TZMINUTE] Minutes of the time zone/difference to the universal coordinate time (UTC) - 2 digits
                case ("TZMINUTE"):
                    szVar = m_zone.Duration().Minutes.ToString("00");
                    break;

                // => [SECOND] Seconds of current time - 2 digits (e.g. "44")
                case ("SECOND"):
                    szVar = m_local.ToString("ss");
                    break;

                // => [UTCSECOND] Seconds of current time - 2 digits (e.g. "44")
                case ("UTCSECOND"):
                    szVar = m_utc.ToString("ss");
                    break;

                // => [TZSECOND] Seconds of the time zone/difference to the universal coordinate time (UTC) - 2 digits
                case ("TZSECOND"):
                    szVar = m_zone.Duration().Seconds.ToString("00");
                    break;

                // => [TZSIGN] The sign of the time zone offset: '+' => local time ahead of or equal to UTC, '-' => local time behind UTC
                case ("TZSIGN"):
                    string sgntmp;

                    // A zero offset gives "+".
                    if (TimeSpan.Zero <= m_zone)
                    {
                        sgntmp = "+";
                    }
                    else
                    {
                        sgntmp = "-";
                    }

                    szVar = sgntmp;

                    break;

                // => [USER] Current user name
                case ("USER"):
                    szVar = SystemInformation.UserName;
                    break;

                // => [HOST] Current host name
                case ("HOST"):
                    szVar = SystemInformation.ComputerName;
                    break;

                // => [MANID] MAN_ID / MAU_ID / MWSC_ID of consolidation or vendor in lower case
                case ("MANID"):
                    // Lower-cased with the current culture; with no id given the token expands to
                    // an empty string but still counts as matched, so no suffix is added.
                    szVar = ((null != m_manufacturer) ? m_manufacturer.ToLower() : string.Empty);

                    m_manid_matched = true;

                    break;

                // => [MAJOR] company's major SPEC version
                case ("MAJOR"):
                    szVar = m_specver.Major.ToString();
                    break;

                // => [MINOR] company's minor SPEC version
                case ("MINOR"):
                    szVar = m_specver.Minor.ToString();
                    break;

                // => [BUILD] company's build SPEC version
                case ("BUILD"):
                    szVar = m_specver.Build.ToString();
                    break;

                default:
                    szVar = string.Empty;
                    break;
            }


            return szVar;
        }
    }
}
