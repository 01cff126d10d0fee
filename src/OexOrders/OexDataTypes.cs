/*
 * Describes the data types OEX input fields may hold, each as a name, a strict anchored pattern,
 * regex options and a maximum length, and provides the fixed set used by InputValidation. The
 * constructor rejects empty names or patterns and any length above the shared default of 32768, so
 * every entry's limit lies within that bound.
 */
using System;
using System.Text.RegularExpressions;

using RegOpts = System.Text.RegularExpressions.RegexOptions;


namespace RenraDex.OexOrders
{
    internal class OexDataTypeEntry
    {
        private string m_typename;

        public string TypeName
        {
            get { return m_typename; }
        }

        /// <summary>
        /// Serves both as the default length for the free Value type and as the upper bound the
        /// constructor accepts.
        /// </summary>
        private static readonly uint c_DEFAULT_MAXLEN = 32768;
        private uint m_maxlen;

        public static uint DefaultMaxLength
        {
            get { return c_DEFAULT_MAXLEN; }
        }

        public uint MaxLength
        {
            get { return m_maxlen; }
        }

        /// <summary>
        /// Accepts any string of non-white-space characters and plain spaces, including the empty
        /// string; tabs and line breaks fail it.
        /// </summary>
        private static readonly string c_DEFAULT_REGEX_STRICT = @"^[\S ]*$";
        private string m_regex_strict;

        public static string DefaultRegexStrict
        {
            get { return c_DEFAULT_REGEX_STRICT; }
        }

        public string RegexStrict
        {
            get { return m_regex_strict; }
        }

        private static readonly RegOpts c_DEFAULT_OPTIONS = RegOpts.None;
        private RegOpts m_options;

        public static RegOpts DefaultOptions
        {
            get { return c_DEFAULT_OPTIONS; }
        }

        public RegOpts Options
        {
            get { return m_options; }
        }

        public OexDataTypeEntry(string p_typename, string p_regex_strict, RegOpts p_options, uint p_maxlen)
        {
            if (null == p_typename) { throw new ArgumentNullException("p_typename"); }
            if (string.Empty == p_typename) { throw new ArgumentException("Argument must not be empty.", "p_typename"); }

            if (null == p_regex_strict) { throw new ArgumentNullException("p_regex_strict"); }
            if (string.Empty == p_regex_strict) { throw new ArgumentException("Argument must not be empty.", "p_regex_strict"); }

            // A p_maxlen of 32768 is accepted and 32769 throws. Zero is allowed, and then only
            // empty input passes the length check.
            if (c_DEFAULT_MAXLEN < p_maxlen) { throw new ArgumentOutOfRangeException("p_maxlen"); }

            m_typename = p_typename;
            m_regex_strict = p_regex_strict;
            m_options = p_options;
            m_maxlen = p_maxlen;
        }
    }

    internal static class OexDataTypes
    {
        public static readonly OexDataTypeEntry _Value = new OexDataTypeEntry(
                        "Value",
                        OexDataTypeEntry.DefaultRegexStrict,
                        OexDataTypeEntry.DefaultOptions,
                        OexDataTypeEntry.DefaultMaxLength);

        /// <summary>
        /// The pattern's upper bound equals MaxLength, so an over-long entry is reported by the
        /// length check before the pattern runs.
        /// </summary>
        public static readonly OexDataTypeEntry _Char35 = new OexDataTypeEntry(
                        "Char35",
                        @"^[\S ]{0,35}$",
                        RegOpts.IgnoreCase,
                        35);

        public static readonly OexDataTypeEntry _Char13 = new OexDataTypeEntry(
                        "Char13",
                        @"^[\S ]{0,13}$",
                        RegOpts.IgnoreCase,
                        13);

        /// <summary>
        /// Two to four letters, digits or underscores: "AB1" passes, "A" fails the pattern, and
        /// "ABCDE" fails the length limit first.
        /// </summary>
        public static readonly OexDataTypeEntry _Char4_VendorID = new OexDataTypeEntry(
                        "Char4 (VendorID)",
                        @"^[0-9a-zA-Z_]{2,4}$",
                        RegOpts.CultureInvariant | RegOpts.IgnoreCase,
                        4);

        /// <summary>
        /// Same character set as the four-character vendor ID, but allows up to 32 characters.
        /// </summary>
        public static readonly OexDataTypeEntry _Char32_VendorID_NotInSpec = new OexDataTypeEntry(
                        "Char32 (VendorID)",
                        @"^[a-zA-Z0-9_]{2,32}$",
                        RegOpts.CultureInvariant | RegOpts.IgnoreCase,
                        32);
    }
}
