using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using EAICOM;

namespace RALVOTIAServer
{
    // Summary:
    //     Provides information and procedures for managing the ECom DLL Basket OBS
    //     Server Application.
    [Guid("111C1EDB-614A-41B9-810E-5BFAD99D1112")]
    [DefaultMember("Name")]
    [ComImport()]
    public interface OBSApplication3 : OBSApplication2
    {
        #region Methods & Properties

        /// <summary>
        /// Redeclared again under the OBSApplication3 Guid, keeping DISPID 0.
        /// </summary>
        [DispId(0)]
        string Name { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        #endregion
    }
}
