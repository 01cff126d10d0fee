/*
 * Wraps a non-null exception and renders it and its whole InnerException chain as one log text.
 * ExMessage is a separate string that stays null until it is assigned internally and is not taken
 * from the wrapped exception.
 */
using System;

namespace RenraDex.OexOrders
{
    internal class ExceptionInformationClass : ExceptionInformation
    {
        private System.Exception m_ex;
        private string m_exmsg;

        public ExceptionInformationClass(System.Exception p_ex)
        {
            if (null == p_ex) { throw new ArgumentNullException("p_ex"); }
            m_ex = p_ex;
        }

        //
        // Public objects: ExceptionInformation iface.
        //

        public string ExMessage
        {
            get { return m_exmsg; }

            internal set { m_exmsg = value; }
        }

        // => Obtain exception message for loggable output
        public string GetLoggableExceptionMessage()
        {
            Exception curex_link = m_ex;

            string szExMsg = ((("-----" + "\n") + curex_link.GetType().Name) + ": " + curex_link.Message + "\n")
                + curex_link.StackTrace;

            // Each inner block is put in front of the text built so far. For outer A wrapping B
            // wrapping C the text reads C, B, A, and the outer message appears once more as its
            // first line.
            for (; null != curex_link.InnerException; )
            {
                curex_link = curex_link.InnerException;

                szExMsg = ((("-----" + "\n") + curex_link.GetType().Name) + ": " + curex_link.Message + "\n")
                    + curex_link.StackTrace + "\n" + szExMsg;
            }

            return (m_ex.Message + "\n" + szExMsg);
        }

    }
}
