/*
 * Provides an IVendorDB and IDisposable implementation whose members are all explicit interface
 * implementations, so they are reachable only through a reference typed as one of those
 * interfaces. Each of them, Dispose included, throws System.Exception when called instead of
 * returning a result.
 */
using System;

namespace RenraDex.OexOrders.ProjectData.VendorDB
{
    /// <summary>
    /// Open, Close, GetVersionString, the two getters and the two update methods are the operations
    /// IVendorDB requires, and callers reach them through the interface.
    /// </summary>
    class VendorDB_SQLite : IVendorDB, IDisposable
    {
        #region IVendorDB Members

        bool IVendorDB.Open()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void IVendorDB.Close()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        string IVendorDB.GetVersionString()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        tmpVendorEntry IVendorDB.GetDataSet(string p_manid)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        tmpVendorEntry[] IVendorDB.GetAllDataSets()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        bool IVendorDB.UpdateDataSet(tmpVendorEntry p_ventry)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        bool IVendorDB.UpdateDataSets(tmpVendorEntry[] p_ventries)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
