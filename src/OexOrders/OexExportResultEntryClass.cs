using System;

namespace RenraDex.OexOrders
{
    /// <summary>
    /// Internal result of one exported OEX document. See OexExportResultEntry interface for documentation.
    /// The members ending with '_' are the setters used by the export.
    /// </summary>
    internal class OexExportResultEntryClass : OexExportResultEntry
    {
        public string ManID { get { return ManID_; } }
        public string ManID_ { get; set; }

        public string ManName { get { return ManName_; } }
        public string ManName_ { get; set; }

        public bool Validated { get { return Validated_; } }
        public bool Validated_ { get; set; }

        public DateTime TimeBegin { get { return TimeBegin_; } }
        public DateTime TimeBegin_ { get; set; }

        public OexExportResultEntryState StateCode { get { return StateCode_; } }
        public OexExportResultEntryState StateCode_ { get; set; }

        public bool MultiFileExport { get { return MultiFileExport_; } }
        public bool MultiFileExport_ { get; set; }

        public string FilePath { get { return FilePath_; } }
        public string FilePath_ { get; set; }

        public bool ExOccured { get { return ExInfo_ != null; } }

        public ExceptionInformation ExInfo { get { return ExInfo_; } }
        public ExceptionInformationClass ExInfo_ { get; set; }

        public string ValidationMsg { get { return ValidationMsg_; } }
        public string ValidationMsg_ { get; set; }

        public string[] OexDocLog { get { return OexDocLog_ ?? new string[0]; } }
        public string[] OexDocLog_ { get; set; }

        /// <summary>
        /// The document is written without an exception.
        /// </summary>
        internal bool Succeeded
        {
            get { return !ExOccured && StateCode_ == OexExportResultEntryState.XmlDocSaved; }
        }

        /// <summary>
        /// Warnings are the document log entries and a validation message.
        /// </summary>
        internal bool HasWarnings
        {
            get { return OexDocLog.Length > 0 || !string.IsNullOrEmpty(ValidationMsg_); }
        }

        public override string ToString()
        {
            return string.Format("{0} ({1}): {2} {3}", ManName_, ManID_, StateCode_, FilePath_);
        }
    }
}
