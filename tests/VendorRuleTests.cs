/*
 * xUnit tests pin down the vendor rules by building entries through the VendorDbFile.Entry helper
 * and checking the results. They cover the integrity state, manufacturer id validation, entry
 * comparison, the case-insensitive vendor list with its Add and Merge, and reading the vendor
 * database XML. The file tests write crafted XML to VendorDbFile.FilePath after m_db.Store(), then
 * open it through VendorDB_XMLFile. Each test gets its own m_db, which Dispose releases.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using RenraDex.OexOrders.ProjectData;
using RenraDex.OexOrders.ProjectData.VendorDB;
using Xunit;

namespace RenraDex.Tests
{
    /// <summary>
    /// The rules the vendor jobs rest on: integrity states, manufacturer ids, the vendor list and the vendor
    /// database file.
    /// </summary>
    public class VendorRuleTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test works with a fresh
        /// helper.
        /// </summary>
        private readonly VendorDbFile m_db = new VendorDbFile();

        public void Dispose() { m_db.Dispose(); }

        /// <summary>
        /// Complete needs both vendor and client number; any other single field, such as an ILN or
        /// a condition number alone, gives Incomplete. The row "", "V", "C", "" is Complete even
        /// with no ILN or condition number.
        /// </summary>
        [Theory]
        [InlineData("", "", "", "", "Empty")]
        [InlineData("4012345000009", "", "", "", "Incomplete")]
        [InlineData("", "", "", "K", "Incomplete")]
        [InlineData("", "V", "", "", "Incomplete")]
        [InlineData("", "", "C", "", "Incomplete")]
        [InlineData("", "V", "C", "", "Complete")]
        [InlineData("4012345000009", "V", "C", "K", "Complete")]
        public void TheIntegrityStateNeedsVendorAndClientNumber(string p_iln, string p_vendorno, string p_clientno, string p_condno, string p_state)
        {
            tmpVendorEntry entry = VendorDbFile.Entry("ACME", p_iln, p_vendorno, p_clientno, p_condno);

            Assert.Equal(p_state, entry.GetIntegrityState().ToString());
            // IsEmptyDataSet must be true exactly on the Empty rows.
            Assert.Equal(p_state == "Empty", entry.IsEmptyDataSet());
        }

        /// <summary>
        /// The bounds show the length rule: 32 characters pass, 33 fail, and one fails. Lowercase
        /// and underscore pass; hyphen, umlaut, empty and null fail.
        /// </summary>
        [Theory]
        [InlineData("ACME", true)]
        [InlineData("a_1", true)]
        [InlineData("AB", true)]
        [InlineData("ABCDEFGHIJKLMNOPQRSTUVWXYZ012345", true)]
        [InlineData("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456", false)]
        [InlineData("A", false)]
        [InlineData("AC-ME", false)]
        [InlineData("ÄCME", false)]
        [InlineData("", false)]
        [InlineData(null, false)]
        public void AManufacturerIdIsTwoTo32LettersDigitsOrUnderscores(string p_manid, bool p_valid)
        {
            var doc = new XmlDocument();
            XmlElement el = doc.CreateElement("VendorEntry");
            // For the null row the attribute is left off, so CreateFromStdXml sees an element
            // without manid.
            if (p_manid != null) { el.SetAttribute("manid", p_manid); }

            Assert.Equal(p_valid, tmpVendorEntry.IsValidManId(p_manid));
            Assert.Equal(p_valid, tmpVendorEntry.CreateFromStdXml(el) != null);
        }

        /// <summary>
        /// The id comparison is case-sensitive: "acme" against "ACME" gives 1, a different vendor
        /// number gives 1, and a null other gives -1.
        /// </summary>
        [Theory]
        [InlineData("ACME", "V", 0)]
        [InlineData("acme", "V", 1)]
        [InlineData("ACME", "W", 1)]
        [InlineData(null, null, -1)]
        public void EntriesCompareEqualOnlyWithTheSameIdAndData(string p_manid, string p_vendorno, int p_result)
        {
            IComparable<tmpVendorEntry> entry = VendorDbFile.Entry("ACME", "I", "V", "C", "K");
            tmpVendorEntry other = p_manid == null ? null : VendorDbFile.Entry(p_manid, "I", p_vendorno, "C", "K");

            Assert.Equal(p_result, entry.CompareTo(other));
        }

        [Fact]
        public void TheVendorListKeysEntriesByTheIdInAnyCase()
        {
            var vendors = new tmpVendors();
            tmpVendorEntry first = VendorDbFile.Entry("ACME", "", "V1", "C1", "");

            // With false, Add keeps the stored entry and returns it; with true it replaces it and
            // returns the new one.
            vendors.Add(first, false);
            Assert.Same(first, vendors.Add(VendorDbFile.Entry("acme", "", "V2", "C2", ""), false));
            Assert.Equal("V3", vendors.Add(VendorDbFile.Entry("Acme", "", "V3", "C3", ""), true).VendorNumber);

            Assert.Single(vendors.Entries);
            Assert.Equal("V3", vendors.GetEntry("ACME").VendorNumber);
            // Contains needs every listed id; one unknown id makes it false.
            Assert.True(vendors.Contains(new[] { "acme", "ACME" }));
            Assert.False(vendors.Contains(new[] { "ACME", "NORD" }));
            Assert.Null(vendors.GetEntry("NORD"));
        }

        [Fact]
        public void MergeGivesTheStoredEntryOrAddsAnEmptyOne()
        {
            var vendors = new tmpVendors();
            tmpVendorEntry acme = vendors.Add(VendorDbFile.Entry("ACME", "", "V1", "C1", ""), false);

            // The result runs parallel to the input. "acme" gives the stored entry, NORD a new
            // empty entry, and "N O" null for its space. Only NORD is added, so two entries
            // remain.
            tmpVendorEntry[] merged = vendors.Merge(new[] { "acme", "NORD", "N O" });

            Assert.Same(acme, merged[0]);
            Assert.Equal("NORD", merged[1].ManID);
            Assert.True(merged[1].IsEmptyDataSet());
            Assert.Null(merged[2]);
            Assert.Equal(2, vendors.Entries.Length);
        }

        [Fact]
        public void TheVendorDatabaseFileIsReadBackWithTheFirstOfEachIdAndNoInvalidOne()
        {
            m_db.Store();
            // The crafted XML replaces the content at FilePath, so the reader opens exactly this
            // text.
            File.WriteAllText(VendorDbFile.FilePath,
                "<OexVendorDB Version=\"1.0.0\"><Vendors>"
                + "<VendorEntry manid=\"ACME\"><VendorILN>4012345000009</VendorILN><VendorNumber>V1</VendorNumber><ClientNumber>C1</ClientNumber><ConditionNumber>K1</ConditionNumber></VendorEntry>"
                + "<VendorEntry manid=\"acme\"><VendorNumber>V2</VendorNumber></VendorEntry>"
                + "<VendorEntry manid=\"N O\"><VendorNumber>V3</VendorNumber></VendorEntry>"
                + "<VendorEntry manid=\"NORD\"/>"
                + "</Vendors></OexVendorDB>");

            using (IVendorDB db = new VendorDB_XMLFile(null))
            {
                Assert.True(db.Open());
                // The ids are sorted first, because the order of GetAllDataSets is not asserted.
                // The lowercase duplicate and "N O" must be absent.
                Assert.Equal(new[] { "ACME", "NORD" }, db.GetAllDataSets().Select(e => e.ManID).OrderBy(id => id));
                // Asking for "Acme" shows lookup ignores case. The four fields prove the first
                // ACME entry won over the later "acme".
                tmpVendorEntry acme = db.GetDataSet("Acme");
                Assert.Equal("4012345000009 V1 C1 K1", acme.ILN + " " + acme.VendorNumber + " " + acme.ClientNumber + " " + acme.ConditionNumber);
                Assert.True(db.GetDataSet("NORD").IsEmptyDataSet());
            }
        }

        /// <summary>
        /// The null row writes no file. The other rows lack Version, carry 1.0.1, use another root
        /// name or are cut off.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("<OexVendorDB><Vendors><VendorEntry manid=\"ACME\"/></Vendors></OexVendorDB>")]
        [InlineData("<OexVendorDB Version=\"1.0.1\"><Vendors><VendorEntry manid=\"ACME\"/></Vendors></OexVendorDB>")]
        [InlineData("<VendorDB Version=\"1.0.0\"><Vendors><VendorEntry manid=\"ACME\"/></Vendors></VendorDB>")]
        [InlineData("<OexVendorDB Version=\"1.0.0\"><Vendors>")]
        public void AVendorDatabaseFileOfAnotherVersionOrFormatIsNotRead(string p_content)
        {
            if (p_content != null) { m_db.Store(); File.WriteAllText(VendorDbFile.FilePath, p_content); }

            using (IVendorDB db = new VendorDB_XMLFile(null))
            {
                // Open must fail and leave no data sets behind.
                Assert.False(db.Open());
                Assert.Empty(db.GetAllDataSets());
            }
            // tmpVendorDB.Load must fail on the same input.
            Assert.False(new tmpVendorDB().Load());
        }
    }
}
