/*
 * Runs a per-manufacturer export of two manufacturers where only one target directory exists, and
 * checks how the results sort the documents: one saved with warnings and one failed. The failed
 * entry keeps the state it had reached, PathDetermined, along with its exception. The run as a
 * whole still finishes completely.
 */
using System.IO;
using System.Linq;
using RenraDex.OexOrders;
using Xunit;

namespace RenraDex.Tests
{
    /// <summary>The results of a per-manufacturer export sort its documents by outcome.</summary>
    public class ExportResultsTests
    {
        [Fact]
        public void ResultsCountSavedDocumentsWithWarningsAndFailedOnes()
        {
            var basket = new TestBasket("basket-two-manufacturers.xml");
            // Only acme is created. ${MANID} yields the lower-case id, so the NORD file points
            // into a missing directory and its save fails.
            Directory.CreateDirectory(Path.Combine(basket.Dir, "acme"));
            basket.Settings(s =>
            {
                s.ExportPerMan = true;
                s.UseDefExpPath = true;
                s.DefExportPath = Path.Combine(basket.Dir, "${MANID}", "order.xml");
            });

            OexExportResults results = basket.Export(Job.ProjectInfo(f => { }));

            Assert.Equal(OexExportResultsState.FinishedCompletely, results.StateCode);
            Assert.True(results.MultiFileExport);
            Assert.Equal(2, results.TotalCount);
            Assert.Equal(new[] { "ACME" }, results.SucceedList_WithWarnings.Select(e => e.ManID));
            Assert.Equal(1, results.SucceedCount);
            Assert.Equal(0, results.SucceedCount_Faultless);
            OexExportResultEntry failed = Assert.Single(results.FailList);
            Assert.Equal("NORD", failed.ManID);
            Assert.Equal(OexExportResultEntryState.PathDetermined, failed.StateCode);
            Assert.True(failed.ExOccured);
            Assert.True(failed.MultiFileExport);
        }
    }
}
