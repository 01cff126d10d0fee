/*
 * Collects the result entries of one export and derives its counts and filtered lists from them.
 * The export creates it with the multi-file flag, adds one entry per written document through
 * AddEntry and sets the overall state, message and exception through the members ending in '_'.
 * The state starts at Initialization. Every list and count is rebuilt from the entries on each
 * read, using each entry's Succeeded and HasWarnings, so it also covers entries added after an
 * earlier read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RenraDex.OexOrders
{
    /// <summary>
    /// Internal results of an OEX export. See OexExportResults interface for documentation.
    /// The members ending with '_' are the setters used by the export.
    /// </summary>
    internal class OexExportResultsClass : OexExportResults
    {
        /// <summary>
        /// Entries are kept in the order they were added, and every list below keeps that order.
        /// </summary>
        private readonly List<OexExportResultEntryClass> m_entries = new List<OexExportResultEntryClass>();
        private readonly bool m_multifile;

        public OexExportResultsClass(bool p_multifile)
        {
            m_multifile = p_multifile;
            StateCode_ = OexExportResultsState.Initialization;
        }

        public void AddEntry(OexExportResultEntryClass p_entry)
        {
            // Rejecting null here means the filters below never have to test for a null entry.
            if (p_entry == null) { throw new ArgumentNullException("p_entry"); }
            // Overwrites any flag the entry already had, so every entry matches the results
            // object.
            p_entry.MultiFileExport_ = m_multifile;
            m_entries.Add(p_entry);
        }

        /// <summary>
        /// TimeStart and TimeEnd are not set here; they stay at default(DateTime) until the export
        /// assigns them.
        /// </summary>
        public DateTime TimeStart { get; set; }

        public DateTime TimeEnd { get; set; }

        public OexExportResultsState StateCode { get { return StateCode_; } }
        public OexExportResultsState StateCode_ { get; set; }

        public string ResultMsg { get { return ResultMsg_; } }
        public string ResultMsg_ { get; set; }

        public bool ExOccured { get { return ExInfo_ != null; } }

        public ExceptionInformation ExInfo { get { return ExInfo_; } }
        public ExceptionInformationClass ExInfo_ { get; set; }

        public bool MultiFileExport { get { return m_multifile; } }

        public int TotalCount { get { return m_entries.Count; } }

        /// <summary>
        /// ToArray returns a new array on each call, so changing the returned array does not change
        /// the stored entries.
        /// </summary>
        public OexExportResultEntry[] ResultEntries { get { return m_entries.ToArray(); } }

        /// <summary>
        /// Faultless and WithWarnings split this list by HasWarnings, and FailList holds the rest.
        /// For example, 5 entries with 3 saved without an exception, one of which has a log line,
        /// give SucceedCount 3, SucceedCount_Faultless 2, SucceedCount_WithWarnings 1 and FailCount
        /// 2.
        /// </summary>
        public OexExportResultEntry[] SucceedList { get { return m_entries.Where(e => e.Succeeded).ToArray(); } }

        public OexExportResultEntry[] SucceedList_Faultless { get { return m_entries.Where(e => e.Succeeded && !e.HasWarnings).ToArray(); } }

        public OexExportResultEntry[] SucceedList_WithWarnings { get { return m_entries.Where(e => e.Succeeded && e.HasWarnings).ToArray(); } }

        public OexExportResultEntry[] FailList { get { return m_entries.Where(e => !e.Succeeded).ToArray(); } }

        /// <summary>
        /// Each count builds its filtered list again, so reading a count costs a pass over all
        /// entries.
        /// </summary>
        public int SucceedCount { get { return SucceedList.Length; } }

        public int SucceedCount_Faultless { get { return SucceedList_Faultless.Length; } }

        public int SucceedCount_WithWarnings { get { return SucceedList_WithWarnings.Length; } }

        public int FailCount { get { return FailList.Length; } }
    }
}
