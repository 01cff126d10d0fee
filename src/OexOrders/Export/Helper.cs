using System;
using System.Xml;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Globalization;
using RenraDex.BasketTypes;
using RenraDex.Logging;
using RenraDex.OexOrders.PositionData;



namespace RenraDex.OexOrders.Export
   {
   /// <summary>
   /// Shared helpers for the order export: element creation with name checking, text line splitting
   /// and wrapping, number formatting and ISO week conversion.
   /// </summary>
   internal static class Helper
      {
      #region Construction / Initialization

      private static readonly NLog.Logger m_log;

      /// <summary>
      /// Static constructor.
      /// </summary>
      static
      Helper()
         {
         m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();
         }

      #endregion Construction



      #region BasketTypes object creation

      /// <summary>
      /// IcadCalcItem -> CalcItem.
      /// </summary>
      /// <param name="p_calcitem"></param>
      /// <returns></returns>
      public static
      CalcItem
      TranslateCalcItem(object[] p_calcitem)
         {
         return new CalcItem(p_calcitem);
         }



      /// <summary>
      /// IcadCalcEntry -> CalcEntry.
      /// </summary>
      /// <param name="p_calcentry"></param>
      /// <returns></returns>
      public static
      CalcEntry
      TranslateCalcEntry(object[] p_calcentry)
         {
         return new CalcEntry(p_calcentry);
         }



      /// <summary>
      /// IcadCurrency -> Currency.
      /// </summary>
      /// <param name="p_currency"></param>
      /// <returns></returns>
      public static
      Currency
      TranslateCurrency(object[] p_currency)
         {
         return new Currency(p_currency);
         }



      /// <summary>
      /// IcadArticleFeature -> ArticleFeature.
      /// </summary>
      /// <param name="p_artfeat"></param>
      /// <returns></returns>
      public static
      ArticleFeature
      TranslateArticleFeature(object[] p_artfeat)
         {
         return new ArticleFeature(p_artfeat);
         }

      #endregion BasketTypes object creation



      #region System.Xml implementations

      /// <summary>
      /// Creates a new XmlElement without name checking.
      /// </summary>
      /// <param name="p_xmldoc"></param>
      /// <param name="p_tagname"></param>
      /// <param name="p_value"></param>
      /// <returns></returns>
      static
      XmlElement
      iCreateNewXmlElement_unchecked(XmlDocument p_xmldoc, string p_tagname, string p_value)
         {
         // The element is built without validating the tag name, so callers of this helper must
         // pass a name already known to be a valid XML name.
         XmlElement xmlelem = p_xmldoc.CreateElement(p_tagname);

         // A null value leaves the element empty (no text node), which is how mandatory but
         // unknown fields are written.
         if(null != p_value)
            {
            xmlelem.InnerText = p_value;
            }

         return xmlelem;
         }



      /// <summary>
      /// Creates a new XmlElement with name checking.
      /// </summary>
      /// <param name="p_xmldoc"></param>
      /// <param name="p_name"></param>
      /// <param name="p_value">May be NULL.</param>
      /// <returns></returns>
      public static
      XmlElement
      CreateNewXmlElement(XmlDocument p_xmldoc, string p_name, string p_value = null)
         {
         #region Check incoming parameters

         if(null == p_xmldoc)
            {
            throw new ArgumentNullException("p_xmldoc");
            }

         #endregion Check incoming parameters



         #region Check member name

         XmlElement   xmlelem;
         string       tagname;
         string       tmpargname = "p_name";

         try
            {
            // VerifyName returns the name unchanged when valid and throws for null or invalid
            // names, which are rethrown below as argument exceptions naming p_name.
            tagname = XmlConvert.VerifyName(p_name);
            }
         catch(ArgumentNullException ex)
            {
            throw new ArgumentNullException(tmpargname, ex);
            }
         catch(XmlException ex)
            {
            throw new ArgumentException(String.Format(Properties.Resources.Helper_ExMsgArgWithInvalidXmlName, tmpargname, p_name), tmpargname, ex);
            }

         #endregion Check member name



         xmlelem = iCreateNewXmlElement_unchecked(p_xmldoc, tagname, p_value);
         m_log.Trace("Created new XML element \"" + xmlelem.Name + "\".");
         return xmlelem;
         }

      #endregion System.Xml implementations



      #region Strings and Substrings

      /// <summary>
      /// Splits a string into lines at CR or LF. Null input gives one empty line, so the result is
      /// never null and never empty.
      /// </summary>
      public static
      string[]
      SeparateTextLines(string p_str)
         {
         if(null == p_str)
            {
            return new string[] {String.Empty};
            }

         string[]      sepstrarr;
         Regex         reg;
         Match         match;
         int           captscnt;
         int           I;
         int           idx_crlf = p_str.IndexOfAny(new char[] {'\r', '\n'});

         if(-1 == idx_crlf)
            {
            sepstrarr = new string[] {p_str};
            }
         else
            {
            // A run of the other break character after a separator is swallowed, so "a\r\nb" gives
            // two lines, not three. Repeated separators of the same kind produce empty lines,
            // so "a\r\rb" gives "a", "", "b".
            reg = new Regex(@"^([^\r\n]*)((?:\r[\n]*|\n[\r]*)([^\r\n]*))*");
            match = reg.Match(p_str);

            if(match.Success)
               {
               // Group 3 holds one capture per line after the first. Group 1 holds the first line,
               // so the array needs captures plus one slots.
               captscnt = match.Groups[3].Captures.Count;
               sepstrarr = new string[captscnt + 1];
               sepstrarr[0] = match.Groups[1].Value;

               for(I = 0; I < captscnt; I++)
                  {
                  sepstrarr[I + 1] = match.Groups[3].Captures[I].Value;
                  }
               }
            else
               {
               sepstrarr = new string[] {String.Empty};
               }
            }

         return sepstrarr;
         }



      /// <summary>
      /// Limits each string of 'p_lines' to a maximum length of 'p_maxlen' chars without splitting words.
      /// </summary>
      /// <param name="p_lines"></param>
      /// <param name="p_maxlen">Length of the longest allowed string.</param>
      /// <returns></returns>
      public static
      string[]
      LimitTextLines(string[] p_lines, int p_maxlen)
         {
         #region Check incoming parameters

         // Null or empty input yields a single empty line, so callers always get at least one
         // line.
         if(null == p_lines)
            {
            return new string[] {String.Empty};
            }

         if(0 == p_lines.Length)
            {
            return new string[] {String.Empty};
            }

         #endregion Check incoming parameters



         bool                 isany = false;
         List<string>       trunclist;
         string               tmpstr;

         // Find out if any string's length exceeds the defined limit.
         for(int lidx = 0; lidx < p_lines.Length; lidx++)
            {
            // Every element must be non-null here, because a null entry throws on its Length.
            if(p_lines[lidx].Length > p_maxlen)
               {
               isany = true;
               }
            }

         if(false == isany)
            {
            // When no line is too long, the input array itself is returned, not a copy.
            return p_lines; // Nothing to do.
            }

         trunclist = new List<string>();

         for(int lidx = 0; lidx < p_lines.Length; lidx++)
            {
            tmpstr = p_lines[lidx];

            while(tmpstr.Length > p_maxlen)
               {
               // Scans back from the last allowed position for a space or tab to break after, so
               // the separator stays at the end of the chunk. With max 10 and "abc defghijkl", the
               // chunks are "abc " and "defghijkl".
               int   tmpidx = p_maxlen - 1;
               for(; tmpidx > -1; tmpidx--)
                  {
                  if(iIsWordSeparator(tmpstr[tmpidx]))
                     {
                     break;
                     }
                  }
               // When no separator is found, the line is cut hard at p_maxlen. This also keeps the
               // loop advancing, so it ends for any positive p_maxlen; a p_maxlen of zero or less
               // never ends.
               tmpidx = (-1 != tmpidx) ? (tmpidx + 1) : p_maxlen;

               // Split into smaller chunks.
               trunclist.Add(tmpstr.Substring(0, tmpidx));

               tmpstr = tmpstr.Substring(tmpidx);
               }

            trunclist.Add(tmpstr);
            }

         if(0 == trunclist.Count)
            {
            return new string[] {String.Empty}; // Should never return here!
            }

         return trunclist.ToArray();
         }



      static
      bool
      iIsWordSeparator(char p_Char)
         {
         return ((' ' == p_Char) || ('\t' == p_Char));
         }

      #endregion Strings and Substrings



      #region Formatting

      /// <summary>
      /// Formats a decimal price value to string.
      /// </summary>
      /// <param name="p_value"></param>
      /// <returns />
      public static
      string
      PriceToString(decimal p_value)
         {
         // Uses the invariant culture, so the decimal point is always "." with exactly two
         // decimals and at least one integer digit. For example, 5 gives "5.00" and 1234.567 gives
         // "1234.57".
         return p_value.ToString("###########0.00", NumberFormatInfo.InvariantInfo);
         }

      #endregion Formatting



      /// <summary>
      /// Wraps a name in square brackets, for example "docItem" becomes "[docItem]".
      /// </summary>
      internal
      static
      string
      EncapsulateClassName(string p_str)
         {
         return ("[" + p_str + "]");
         }



      #region DateTime <-> Week-of-Year translation according to ISO2...

      /// <summary>
      /// Gets the week-number (and modified year) according to the year of '<paramref name="p_dt"/>'.
      /// </summary>
      /// <param name="p_dt"></param>
      /// <param name="p_year"></param>
      /// <param name="p_week"></param>
      /// <returns>'false', if '<paramref name="p_year"/>' doesn't match the year of the input datetime any more.</returns>
      public static
      bool
      GetIsoWeek(DateTime p_dt, out int p_week, out int p_year)
         {
         DateTime    startweek1;
         int         tmpyear = p_dt.Year;

         // From 29 December on, a date may already belong to week 1 of the next ISO year, so next
         // year's week-1 start is checked first.
         if(p_dt >= (new DateTime(tmpyear, 12, 29)))
            {
            startweek1 = iGetIsoWeek1((tmpyear + 1));

            if(p_dt < startweek1)
               {
               startweek1 = iGetIsoWeek1(tmpyear);
               }
            else
               {
               tmpyear++;
               }
            }
         else
            {
            startweek1 = iGetIsoWeek1(tmpyear);

            // Early January dates before this year's week-1 Monday belong to the last week of the
            // previous ISO year.
            if(p_dt < startweek1)
               {
               startweek1 = iGetIsoWeek1(--tmpyear);
               }
            }

         // Whole days since the week-1 Monday, divided by 7, plus one. For example, 10 days after
         // that Monday is week 2.
         p_week = ((p_dt - startweek1).Days / 7) + 1;
         p_year = tmpyear;
         // Returns false when the ISO year differs from the calendar year, e.g. 1 Jan 2021 is in
         // week 53 of 2020.
         return (p_dt.Year == tmpyear);
         }



      /// <summary>
      /// Gets the starting date of week one, according to by '<paramref name="p_year"/>'.
      /// </summary>
      /// <param name="p_year"></param>
      /// <returns></returns>
      static
      DateTime
      iGetIsoWeek1(int p_year)
         {
         // 4 January always lies in ISO week 1. Moving back to its Monday (Sunday counted as 7)
         // gives the start of that week.
         DateTime startweek1 = new DateTime(p_year, 1, 4);
         int DOW = (int)startweek1.DayOfWeek;
         if(0 == DOW)
            {
            DOW = 7;
            }
         return startweek1.AddDays(1 - DOW);
         }



      /// <summary>
      /// Gets the date from the concatenation of a year with the number of a specific week in that year.
      /// </summary>
      /// <param name="p_week"></param>
      /// <param name="p_year"></param>
      /// <param name="p_dt"></param>
      /// <returns>'false', if the year of '<paramref name="p_dt"/>' doesn't match '<paramref name="p_year"/>' any more.</returns>
      public static
      bool
      GetDateFromIsoWeek(int p_week, int p_year, out DateTime p_dt)
         {
         // Algorithm according to "http://www.faqs.org/faqs/calendars/faq/part2/":
         p_dt = iGetIsoWeek1(p_year);
         // No range check is made on p_week, so week 0 or weeks beyond the year's last week fall
         // into a neighbouring year. The return value then reports the mismatch.
         p_dt = p_dt.AddDays(7 * (p_week - 1));
         // Starting Thursday that is the middle of the requested week:
         p_dt = p_dt.AddDays(3);

         // Because the result is the Thursday of the week, its calendar year always equals the ISO
         // year for valid week numbers.
         return (p_year == p_dt.Year);
         }

      #endregion DateTime <-> Week-of-Year translation according to ISO2...
      }
   }
