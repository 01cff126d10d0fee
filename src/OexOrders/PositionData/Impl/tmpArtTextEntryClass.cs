using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using NLog;

using RenraDex;
using RenraDex.Properties;



namespace RenraDex.OexOrders.PositionData.Impl
{
	/// <summary>
	/// tmpArtTextEntryClass class implements the tmpArtTextEntry_ interface.
	/// </summary>
	internal class tmpArtTextEntryClass : tmpArtTextEntry_, tmpArtTextEntry
	{
		#region Data members.
		private List<string>		m_strlist;
		#endregion


		#region Constructors, destructor, initialization etc.
		public tmpArtTextEntryClass()
		{
			m_strlist = new List<string>();
		}


		public tmpArtTextEntryClass(tmpArtTextEntry p_ate)
		{
			if (null == p_ate)
				throw new ArgumentNullException("p_ate");

			m_strlist = new List<string>(p_ate.Lines);
		}


		public static tmpArtTextEntry_ CreateNewInstance()
		{
			return new tmpArtTextEntryClass();
		}
		

		public static tmpArtTextEntry_ CreateNewInstance(tmpArtTextEntry p_ate)
		{
			return new tmpArtTextEntryClass(p_ate);
		}
		#endregion

		
		#region Object properties.
		public void Clear()
		{
			m_strlist.Clear();
		}
		

		/// <summary>
		/// Null is ignored; any other text, even empty, adds at least one line, split at CR and LF.
		/// </summary>
		public void Append(string p_str)
		{
			if (null != p_str)
			{
				string[]	sLines = iSeparateTextLines(p_str);

				m_strlist.AddRange(sLines);
			}
		}

	
		public string[] Lines
		{
			get { return m_strlist.ToArray(); }
		}


		/// <summary>
		/// A limit of zero or less returns the lines without wrapping.
		/// </summary>
		public string[] GetLines(int p_maxlen)
		{
			if (0 < p_maxlen)
				return iLimitTextLines(Lines, p_maxlen);
			return Lines;
		}

		#endregion


		#region Methods.
		/// <summary>
		/// Get a set of string rows for the given text.
		/// Text may contain both CR (0D) as well as LF(0A) characters.
		/// The result is a string array of the rows in the given text.
		/// There are always at least 1 element in the string array but possibly empty.
		/// </summary>
		/// <param name="p_str">String containing the complete text.</param>
		/// <returns>String array containing the set of rows.</returns>
		private string[] iSeparateTextLines(string p_str)
		{
			Regex		rgx;
			Match		mat;
			int			iIdx;
			int			iLines;
			string[]	sLines;

			if (null == p_str)
				return new string[] { string.Empty };


			// Lines split on CR plus any following LFs, or on LF plus any following CRs, so mixed
			// line ends keep every line. Example: "a\n\nb" gives "a", "", "b".
			iIdx = p_str.IndexOfAny(new char[] { '\r', '\n' });
			if (-1 == iIdx)
				sLines = new string[] { p_str };
			else
			{
				rgx = new Regex(@"^([^\r\n]*)((?:\r[\n]*|\n[\r]*)([^\r\n]*))*");
				mat = rgx.Match(p_str);
				if (true == mat.Success)
				{
					// Group 3 captures one text per line break, so the result holds that count
					// plus the first line.
					iLines = mat.Groups[3].Captures.Count;
					sLines = new string[iLines + 1];
					sLines[0] = mat.Groups[1].Value;
					for (iIdx = 0; iIdx < iLines; iIdx++)
						sLines[iIdx + 1] = mat.Groups[3].Captures[iIdx].Value;
				}
				else
					sLines = new string[] { string.Empty };
			}

			return sLines;
		}


		/// <summary>
		/// Limits the given set of string's lines to the given maximum length of a single line.
		/// </summary>
		/// <param name="p_lines">Array of lines.</param>
		/// <param name="p_maxlen">Maximum length of a single line.</param>
		/// <returns>Possibly revised array of lines.</returns>
		private string[] iLimitTextLines(string[] p_lines, int p_maxlen)
		{
			bool					fLimited;
			List<string>			sRet;
			string					sTemp;
			int						iIdx;

			if (null == p_lines)
				throw new ArgumentNullException("p_lines");
			if (1 > p_maxlen)
				throw new ArgumentException("p_maxlen");


			if (0 == p_lines.Length)
				return p_lines;

			fLimited = false;
			// If no line exceeds the limit, the input array itself is returned.
			for (iIdx = 0; iIdx < p_lines.Length; iIdx++)
			{
				if (p_lines[iIdx].Length > p_maxlen)
					fLimited = true;
			}
			if (false == fLimited)
				return p_lines;

			sRet = new List<string>();
			for (iIdx = 0; iIdx < p_lines.Length; iIdx++)
			{
				sTemp = p_lines[iIdx];
				// Breaks after the last space or tab within the first p_maxlen characters, keeping
				// the separator at the end of the piece. Example with limit 4: "ab cd" gives "ab "
				// and "cd"; "abcdef" gives "abcd" and "ef".
				while (sTemp.Length > p_maxlen)
				{
					// Search for the next separator beginning with location p_maxlen and ending with 0:
					int i;
					for (i = p_maxlen - 1; i > -1; i--)
					{
						if (true == iIsWordSeparator(sTemp[i]))
							break;
					}
					// If no separator was found limit forcefully at line length:
					int iEnd = (-1 != i) ? i + 1 : p_maxlen;
					sRet.Add(sTemp.Substring(0, iEnd));			// copy line...
					sTemp = sTemp.Substring(iEnd);					// ...and remove copied text
				}
				sRet.Add(sTemp);
			}

			// Each input line adds at least one entry, so the list is not empty here.
			return (0 != sRet.Count) ? sRet.ToArray() : new string[] { string.Empty };
		}


		/// <summary>
		/// Simple method to figure out whether the give character is a separater character or not.
		/// </summary>
		/// <param name="p_char">The character to check.</param>
		/// <returns>True if given character is a character to separate text form.</returns>
		private bool iIsWordSeparator(char p_char)
		{
			return	(' ' == p_char) || ('\t' == p_char);
		}
		#endregion
	}
}
