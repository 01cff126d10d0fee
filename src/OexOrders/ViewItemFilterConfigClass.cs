using System;
using System.Collections.Generic;
using EAICOM;
using RenraDex.Logging;
using NLog;

namespace RenraDex.OexOrders
{
    /// <summary>
    /// Standard implementation of ViewItemFilterConfig.
    /// </summary>
    internal class ViewItemFilterConfigClass : ViewItemFilterConfig
    {
        private static readonly Logger m_log = OexNLogManager.LogFactory.GetCurrentClassLogger();

        /// <summary>
        /// Create new instance.
        /// </summary>
        public ViewItemFilterConfigClass()
        {
            m_log.Trace("Enter.");

            m_view = null;
            m_vitemids = null;

            m_log.Trace("Leave.");
        }

        #region Properties, interface IVitemFilter
        /// <summary>
        /// Returns the <see cref="BasketView"/> this configuration works on, if any.
        /// </summary>
        public BasketView RequiredView
        {
            get
            {
                return m_view;
            }
        }


        /// <summary>
        /// Returns an array containing the <see cref="BasketViewItem.ID"/> 
        /// properties of a collection of <see cref="BasketViewItem"/> objects, 
        /// the current <see cref="ViewItemFilter"/> operates on.
        /// </summary>
        /// <see cref="SetValues"/>
        public string[] ItemIDs
        {
            get
            {
                return m_vitemids;
            }
        }
        #endregion Properties, interface IVitemFilter

        #region Methods, public
        /// <summary>
        /// Configure the <see cref="ViewItemFilter"/> object.
        /// </summary>
        /// <param name="p_view">A valid and <b>not</b> null <see cref="BasketView"/> object.
        /// <b>IMPORTANT:</b> This object is used internally, but will not be changed.</param>
        /// <param name="p_vitemids">One or more specific <see cref="BasketViewItem.ID"/> properties of 
        /// the <see cref="BasketViewItem"/> objects, which take part in the current <see cref="ApplyTo"/> 
        /// process. Specify none, null, or String.Empty to apply <i>all</i> BasketViewItems in the BasketView.</param>
        public void SetValues(BasketView p_view, string[] p_vitemids)
        {
            m_log.Trace("Enter.");
            if (p_view == null)
            {
                throw new ArgumentNullException("p_view");
            }

            // Null, an empty array, or an array in which every ID is null or empty is stored as
            // null, which means all view items apply.
            string[] newvitemids = p_vitemids;

            if (newvitemids != null)
            {
                if (newvitemids.Length == 0)
                {
                    newvitemids = null;
                }
                else
                {
                    // The stored IDs are upper-cased and de-duplicated. For example, {"a", "A",
                    // ""} becomes {"A"}.
                    newvitemids = iRemoveInvalidIDs(p_vitemids);
                    if (newvitemids.Length > 0)
                    {
                        if (!iVerifyViewItemIDs(p_view, newvitemids))
                        {
                            // One unknown ID rejects the whole set, and the previous configuration
                            // stays unchanged.
                            throw new ArgumentException();
                        }
                    }
                    else
                    {
                        newvitemids = null;
                    }
                }
            }

            m_view = p_view;
            m_vitemids = newvitemids;
            m_log.Trace("Leave.");
        }

        private bool iVerifyViewItemIDs(BasketView p_view, string[] p_vitemids)
        {
            BasketViewItem item;
            bool retval = true;

            if (p_vitemids != null)
            {
                foreach (string vitemid in p_vitemids)
                {
                    try
                    {
                        // An exception from GetItem is treated the same as a missing item.
                        item = p_view.GetItem(vitemid);
                    }
                    catch (Exception)
                    {
                        item = null;
                    }

                    if (item == null)
                    {
                        retval = false;
                        break;
                    }
                }
            }

            return retval;
        }

        private string[] iRemoveInvalidIDs(string[] p_vitemids)
        {
            List<string> complete = new List<string>();
            int removednullorempty = 0,
                removedduplicates = 0;

            if (p_vitemids != null)
            {
                foreach (string id in p_vitemids)
                {
                    // The comparison ignores case because every ID is upper-cased before it is
                    // checked for duplicates.
                    string upperid = id == null ? null : id.ToUpperInvariant();
                    if (!string.IsNullOrEmpty(upperid))
                    {
                        if (!complete.Contains(upperid))
                        {
                            complete.Add(upperid);
                        }
                        else
                        {
                            removedduplicates++;
                        }
                    }
                    else
                    {
                        removednullorempty++;
                    }
                }

                if (removednullorempty > 0)
                {
                    string msg = "ViewItemFilter: Removed {0}/{1} item ids which have been null or empty.";
                    msg = string.Format(msg, removednullorempty.ToString(), p_vitemids.Length.ToString());
                    m_log.Warn(msg);
                }

                if (removedduplicates > 0)
                {
                    string msg = "ViewItemFilter: Removed {0}/{1} item ids which have been duplicates.";
                    msg = string.Format(msg, removedduplicates.ToString(), p_vitemids.Length.ToString());
                    m_log.Warn(msg);
                }
            }

            return complete.ToArray();
        }
        #endregion Methods, public
        #region Members

        private BasketView m_view;
        private string[] m_vitemids;

        #endregion Members

    }
}
