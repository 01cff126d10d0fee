/*
 * Tests three rules the export rests on: how FormatedPath expands the ${...} tokens of a path
 * template, how OexFileManager picks and checks the destination path from the registry settings,
 * and how OexOrdersValidation checks XML against schemas and reports the first error. The static
 * spec version and the fixed time are shared by the path and file manager tests.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using RenraDex.OexOrders;
using RenraDex.OexOrders.Config;
using RenraDex.Properties;
using Xunit;

namespace RenraDex.Tests
{
    /// <summary>The rules the export path and the schema validation rest on.</summary>
    public class PathAndValidationRuleTests
    {
        /// <summary>
        /// Its version numbers fill the ${MAJOR}, ${MINOR} and ${BUILD} tokens, which the rows
        /// below expect as 2.1.0.
        /// </summary>
        private static readonly OexOrdersSpecVersion Plus = Factory.CreateNew_OexOrdersSpecVersion(SpecVersionID.v2_1_0_plus);
        /// <summary>
        /// Its Kind is Unspecified, so each test sets the kind it needs. Its digits
        /// (20120601-170544) appear directly in the expected strings.
        /// </summary>
        private static readonly DateTime Time = new DateTime(2012, 6, 1, 17, 5, 44);

        /// <summary>
        /// The rows cover local and UTC time tokens, version tokens in any case and with inner
        /// spaces, "$$" as an escaped dollar ("$${YEAR}-$$" gives "${YEAR}-$"), and unknown or
        /// empty tokens, which expand to nothing.
        /// </summary>
        [Theory]
        [InlineData(DateTimeKind.Local, "${YEAR}${MONTH}${DAY}-${HOUR}${MINUTE}${SECOND}", "20120601-170544")]
        [InlineData(DateTimeKind.Utc, "${UTCYEAR}${UTCMONTH}${UTCDAY}-${UTCHOUR}${UTCMINUTE}${UTCSECOND}", "20120601-170544")]
        [InlineData(DateTimeKind.Local, "v${ major }.${Minor}.${BUILD}", "v2.1.0")]
        [InlineData(DateTimeKind.Local, "$${YEAR}-$$", "${YEAR}-$")]
        [InlineData(DateTimeKind.Local, "a${UNKNOWN}b${}c", "abc")]
        public void FormatedPathExpandsEachTokenKindAndDropsUnknownOnes(DateTimeKind p_kind, string p_pattern, string p_expected)
        {
            // SpecifyKind changes only the Kind and keeps the clock digits. That is why a Utc time
            // read through the UTC tokens expects the same digits as a Local time read through the
            // local tokens.
            var time = DateTime.SpecifyKind(Time, p_kind);
            Assert.Equal(p_expected, new FormatedPath(Plus, time).ExpandPath(p_pattern, null));
        }

        [Fact]
        public void FormatedPathExpandsTheTimeZoneUserAndHostOfThisMachine()
        {
            var time = DateTime.SpecifyKind(Time, DateTimeKind.Local);
            TimeSpan zone = TimeZoneInfo.Local.GetUtcOffset(time);
            // The expected text is built from this machine's own offset: the sign, then the
            // absolute offset as hours, minutes and seconds with no separators. An offset of
            // -05:30 gives "-053000".
            string expected = (zone < TimeSpan.Zero ? "-" : "+") + zone.Duration().ToString("hhmmss")
                + " " + SystemInformation.UserName + "@" + SystemInformation.ComputerName;

            Assert.Equal(expected, new FormatedPath(Plus, time).ExpandPath("${TZSIGN}${TZHOUR}${TZMINUTE}${TZSECOND} ${USER}@${HOST}", null));
        }

        /// <summary>
        /// The rows check three things: the id is put in lower case ("AcMe" gives "acme"), a null
        /// id leaves the token empty, and a template without the token leaves ManIdMatched false.
        /// </summary>
        [Theory]
        [InlineData("order_${manid}.xml", "AcMe", "order_acme.xml", true)]
        [InlineData("order_${MANID}.xml", null, "order_.xml", true)]
        [InlineData("order.xml", "AcMe", "order.xml", false)]
        public void FormatedPathPutsTheManufacturerIdInLowerCaseAndTellsWhetherTheTemplateHadItsToken(string p_pattern, string p_manid, string p_expected, bool p_matched)
        {
            var path = new FormatedPath(Plus, Time);
            // This earlier call has the token. Once the row's own call runs, ManIdMatched has to
            // describe only that latest call, which the third row checks by expecting false.
            path.ExpandPath("${MANID}", "EARLIER");

            Assert.Equal(p_expected, path.ExpandPath(p_pattern, p_manid));
            Assert.Equal(p_matched, path.ManIdMatched);
        }

        private static OexFileManager FileManager(bool p_usedefault, string p_defaultpath, bool p_interactive)
        {
            // The settings are set in memory and never read from the registry. UseDefExpPath and
            // DefExportPath are all the constructor is given.
            var regset = new RegistrySettingsClass("PeltaVo", TestBasket.AppKey);
            regset.UseDefExpPath = p_usedefault;
            regset.DefExportPath = p_defaultpath;
            return new OexFileManager(regset, p_interactive);
        }

        /// <summary>
        /// A template without a manufacturer id token gets the id and ".xml" added ("order" with
        /// "ACME" gives "order.ACME.xml"). A null id leaves the template as it is.
        /// </summary>
        [Theory]
        [InlineData("order", "ACME", "order.ACME.xml")]
        [InlineData("order.xml", null, "order.xml")]
        public void FileManagerAppendsAGivenIdToAPatternWithoutIdToken(string p_pattern, string p_manid, string p_expected)
        {
            // The temp folder gives an absolute path whose directory exists.
            string dir = Path.GetTempPath();
            Assert.Equal(Path.Combine(dir, p_expected), FileManager(true, Path.Combine(dir, p_pattern), false).DetermineDestinationPath(p_manid, Time));
        }

        [Fact]
        public void FileManagerRefusesAPathWithInvalidCharacters()
        {
            // The embedded NUL character is the invalid character.
            OexFileManager filemgr = FileManager(true, Path.GetTempPath() + "or\0der.xml", false);

            Exception ex = Record.Exception(() => filemgr.DetermineDestinationPath(null, Time));

            // Mono's Path refuses the character itself before the file manager's own message.
            Assert.True(ex is ArgumentException || (ex is OexExportException && ex.Message == Resources.OexFileManager_ExMsgPathContainsInvalidChars), ex == null ? "no exception" : ex.ToString());
        }

        /// <summary>
        /// Both rows throw from the constructor: a default path that is switched on but empty, and
        /// a run that is not interactive, so no dialog can stand in for the default path.
        /// </summary>
        [Theory]
        [InlineData(true, "", true)]
        [InlineData(false, "order.xml", false)]
        public void FileManagerNeedsADefaultPathWhenSwitchedOnOrNotInteractive(bool p_usedefault, string p_defaultpath, bool p_interactive)
        {
            var ex = Assert.Throws<OexExportException>(() => FileManager(p_usedefault, p_defaultpath, p_interactive));
            Assert.Equal(Resources.OexFileManager_ExMsgNoDefExportPathDefined, ex.Message);
        }

        /// <summary>
        /// The root element a must hold exactly one element b of type xs:int.
        /// </summary>
        private const string Xsd =
            "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='a'><xs:complexType><xs:sequence>" +
            "<xs:element name='b' type='xs:int'/></xs:sequence></xs:complexType></xs:element></xs:schema>";

        /// <summary>
        /// The rows cover: valid; a non-integer b, whose message names 'b'; an unexpected element
        /// c; a document that isn't well formed; and a schema whose element has no name. An empty
        /// expected part matches any message.
        /// </summary>
        [Theory]
        [InlineData("<a><b>1</b></a>", Xsd, true, "")]
        [InlineData("<a><b>x</b></a>", Xsd, false, "'b'")]
        [InlineData("<a><c/></a>", Xsd, false, "'c'")]
        [InlineData("<a><b>1</b>", Xsd, false, "")]
        [InlineData("<a><b>1</b></a>", "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element/></xs:schema>", false, "")]
        public void ValidationGivesTheFirstErrorsMessage(string p_xml, string p_xsd, bool p_valid, string p_msgpart)
        {
            var validator = new OexOrdersValidation();

            // The last argument is false here, where the entries are schema text, and true in the
            // file test, where they are paths.
            Assert.Equal(p_valid, validator.ValidateString(p_xml, new[] { p_xsd }, false));
            Assert.Equal(p_valid, validator.IsValid);
            // ErrorMsg is empty exactly when the document is valid.
            Assert.Equal(p_valid, validator.ErrorMsg == "");
            Assert.Contains(p_msgpart, validator.ErrorMsg);
        }

        [Fact]
        public void ValidationReadsSchemasFromFiles()
        {
            // A GUID name keeps the schema file from clashing with other files in the temp folder.
            string xsdpath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xsd");
            File.WriteAllText(xsdpath, Xsd);
            var doc = new XmlDocument();
            doc.LoadXml("<a><b>x</b></a>");

            Assert.False(new OexOrdersValidation().ValidateXmlDoc(doc, new[] { xsdpath }, true));
            // The same document is fixed in place and checked again with a new validator, so no
            // state carries over from the first check.
            doc.DocumentElement.FirstChild.InnerText = "1";
            Assert.True(new OexOrdersValidation().ValidateXmlDoc(doc, new[] { xsdpath }, true));
            File.Delete(xsdpath);
        }

        [Fact]
        public void ValidationRefusesAMissingDocument()
        {
            // An empty string is refused like a null document.
            Assert.Throws<ArgumentNullException>(() => new OexOrdersValidation().ValidateString("", new[] { Xsd }, false));
            Assert.Throws<ArgumentNullException>(() => new OexOrdersValidation().ValidateXmlDoc(null, new[] { Xsd }, false));
        }
    }
}
