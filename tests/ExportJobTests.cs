using System.IO;
using System.Linq;
using System.Xml;
using RenraDex.OexOrders;
using Xunit;

namespace RenraDex.Tests
{
    /// <summary>The export jobs, each from the plug-in's start through the host stand-in.</summary>
    public class ExportJobTests
    {
        [Fact]
        public void ExportsTheBasketAsOneDocumentOfTheDefaultVersion()
        {
            var basket = new TestBasket();
            string path = basket.UseDefaultPath(SpecVersionID.v2_1_0_plus);

            OexExportResults results = basket.Export();

            Assert.Equal(OexExportResultsState.FinishedCompletely + " ", results.StateCode + " " + (results.ExOccured ? results.ExInfo.GetLoggableExceptionMessage() : results.ResultMsg));
            OexExportResultEntry entry = Assert.Single(results.ResultEntries);
            Assert.Null(entry.ExInfo == null ? null : entry.ExInfo.GetLoggableExceptionMessage());
            Assert.Equal(OexExportResultEntryState.XmlDocSaved, entry.StateCode);
            Assert.Equal(path, entry.FilePath);
            Assert.True(entry.Validated);
            var doc = new XmlDocument();
            doc.Load(path);
            Assert.Equal(3, doc.GetElementsByTagName("docItem").Count);
            Assert.Contains("SC-100", doc.OuterXml);
        }
    }
}
