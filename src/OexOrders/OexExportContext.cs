/*
 * Holds the state shared by one export run. The vendor data and the document warning logger are
 * created once with the context; the position table, position tree, pricing flag and start time
 * are assigned later by callers.
 */
using System;

using RenraDex.OexOrders.ProjectData;
using RenraDex.OexOrders.PositionData;

namespace RenraDex.OexOrders
{
    internal class OexExportContext
    {
        //
        // Vendor data
        //

        private readonly tmpVendorData m_vendordata;

        public tmpVendorData VendorData
        {
            get { return m_vendordata; }
        }

        //
        // Position data
        //

        private tmpPosition[] m_postable;

        public tmpPosition[] PositionTable
        {
            get { return m_postable; }

            set { m_postable = value; }
        }

        private tmpPositionList m_postree;

        public tmpPositionList PositionTree
        {
            get { return m_postree; }

            set { m_postree = value; }
        }

        //
        // Other stuff...
        //

        private bool m_projpricing;

        public bool UseProjectPricing
        {
            get { return m_projpricing; }

            set { m_projpricing = value; }
        }

        /// <summary>
        /// Readonly, so all warnings of the run collect in the same logger instance.
        /// </summary>
        private readonly OrdersDocumentLogger m_oexdoclog;

        public OrdersDocumentLogger OexDocLog
        {
            get { return m_oexdoclog; }
        }

        //
        //
        //

        private DateTime m_time_start;

        public DateTime TimeStart
        {
            get { return m_time_start; }

            set { m_time_start = value; }
        }

        // => Instantiation of Export Context
        public OexExportContext()
        {
            m_vendordata = new tmpVendorData();

            // Position data stays null until a caller assigns the table or tree, so readers must
            // handle null before that.
            m_postable = null;
            m_postree = null;

            m_projpricing = false;

            m_oexdoclog = new OrdersDocumentLogger();

            // DateTime.MinValue marks a start time that has not been set yet.
            m_time_start = DateTime.MinValue;
        }
    }
}
