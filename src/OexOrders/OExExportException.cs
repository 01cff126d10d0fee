using System;
namespace RenraDex.OexOrders
{
    /// <summary>
    /// Use to indicate/wrap errors that occur while generating OEX XML documents.
    /// </summary>
    public sealed class OexExportException : Exception
    {
        /// <summary>
        /// C'tor
        /// </summary>
        public OexExportException()
        {
        }

        /// <summary>
        /// C'tor
        /// </summary>
        public OexExportException(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// C'tor
        /// </summary>
        public OexExportException(string msg, Exception inner)
            : base(msg, inner)
        {
        }
    }
}
