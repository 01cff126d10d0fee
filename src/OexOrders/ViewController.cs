/*
 * Switches the basket module to a view fit for export and back again. The constructor remembers
 * the view current at that time. SetExportView picks the current view if it lists set articles on
 * an article basis, otherwise the standard view, switches to it and records it. ResetToInitialView
 * restores the remembered view only if an export view was recorded. Views are compared by ID, and
 * each switch is checked by reading the current view back, throwing OexExportException if it did
 * not take effect.
 */
using System;

using Logger = NLog.Logger;

// OEX -> EAI Basket\Worklist View
using EAICOM;

// OEX -> EAI BSK/WLST Server Object Model
using RALVOTIAServer;

namespace RenraDex.OexOrders
{
    internal class ViewController
    {
        private static readonly Logger m_log;
        private readonly BasketModule m_bskmodule;
        private readonly ViewItemFilterConfig m_vitemfilter;

        private BasketView m_savbv;
        private BasketView m_expbv;

        public BasketView PreservedView
        {
            get { return m_savbv; }
        }

        public BasketView ExportView
        {
            get { return m_expbv; }
        }

        static ViewController()
        {
            m_log = Logging.OexNLogManager.LogFactory.GetCurrentClassLogger();
        }

        public ViewController(BasketModule p_bskmod, ViewItemFilterConfig p_vitemfilter)
        {
            m_log.Trace("Enter.");

            if (null == p_bskmod) { throw new ArgumentNullException("p_bskmod"); }

            m_bskmodule = p_bskmod;
            // A null filter is replaced by a default one, so later property reads need no null
            // check.
            m_vitemfilter = p_vitemfilter ?? new ViewItemFilterConfigClass();

            m_savbv = m_bskmodule.CurrentBasketView;
            m_expbv = null;

            m_log.Trace("Leave.");
        }

        public void SetExportView()
        {
            m_log.Trace("Enter.");

            if (null == m_vitemfilter.RequiredView)
            {
                BasketView candView = m_savbv;

                // => Check whether current view is an OEX compatible view
                if (!iIsProperViewConfiguration((BasketViewConfig2)candView))
                {
                    candView = (m_bskmodule.Basket).GetView(CONSTANTS.VIEWID_STANDARDVIEW);
                }

                // Switching is skipped when the saved view already qualifies, so nothing changes
                // in the basket.
                if (!AreViewsIdentical(m_savbv, candView))
                {
                    m_bskmodule.CurrentBasketView = candView;
                }

                if (!AreViewsIdentical(candView, m_bskmodule.CurrentBasketView))
                {
                    throw new OexExportException("Could not set appropriate export view.");
                }

                // Success => switched to export view
                m_expbv = candView;
            }
            else
            {
                throw new NotImplementedException();
            }

            m_log.Trace("Leave.");
        }

        public void ResetToInitialView()
        {
            m_log.Trace("Enter.");

            if (null != m_expbv)
            {
                if (!AreViewsIdentical(m_savbv, m_bskmodule.CurrentBasketView))
                {
                    m_bskmodule.CurrentBasketView = m_savbv;
                }

                if (!AreViewsIdentical(m_savbv, m_bskmodule.CurrentBasketView))
                {
                    throw new OexExportException("Could not reset to initial view.");
                }
            }

            // Cleared even when no export view was set, so a second call does nothing beyond this.
            m_expbv = null;

            m_log.Trace("Leave.");
        }

        public static bool AreViewsIdentical(BasketView p_view1, BasketView p_view2)
        {
            // IDs are compared case-insensitively through invariant upper case, so "StandardView"
            // and "STANDARDVIEW" count as the same view.
            string str1Id = ((BasketViewConfig)p_view1).ViewId.ToUpperInvariant();
            string str2Id = ((BasketViewConfig)p_view2).ViewId.ToUpperInvariant();

            return (str1Id == str2Id);
        }

        private bool iIsProperViewConfiguration(BasketViewConfig2 p_viewcfg)
        {
            // Only views whose set articles are shown on an article basis count as OEX compatible.
            return (SetArticleMode.OnArticleBasis == p_viewcfg.SetArticleMode);
        }
    }
}
