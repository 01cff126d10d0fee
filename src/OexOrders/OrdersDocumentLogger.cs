/*
 * Collects warning lines for an orders document in insertion order and hands them out as a fresh
 * array copy.
 */
using System;
using System.Collections.Generic;

using System.Collections.Specialized;

namespace RenraDex.OexOrders
{
    internal class OrdersDocumentLogger
    {
        private readonly StringCollection m_doclog;

        public int NumWarnMsgs
        {
            get { return m_doclog.Count; }
        }

        public OrdersDocumentLogger()
        {
            m_doclog = new StringCollection();
        }

        public void Clear()
        {
            m_doclog.Clear();
        }

        public void WarnMsg(string p_msg)
        {
            // Null or empty input is stored as an empty line and still counts in NumWarnMsgs; any
            // other text is prefixed with "--> ".
            m_doclog.Add(((null != p_msg) && (string.Empty != p_msg)) ? "--> " + p_msg : string.Empty);
        }

        public string[] GetWarnMessages()
        {
            string[] doclog_msgs = new string[m_doclog.Count];
            m_doclog.CopyTo(doclog_msgs, 0);

            return doclog_msgs;
        }
    }
}
