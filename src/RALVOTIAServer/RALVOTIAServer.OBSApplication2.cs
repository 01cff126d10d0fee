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
    [Guid("E3625032-8F07-481A-AF3C-3E21C792ABE3")]
    [DefaultMember("Name")]
    [ComImport()]
    public interface OBSApplication2 : OBSApplication
    {
        #region Methods & Properties

        /// <summary>
        /// Name is redeclared with the same DISPID 0 so that this newer interface, with its own
        /// Guid, exposes the default member directly.
        /// </summary>
        [DispId(0)]
        string Name { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        #endregion
    }
}
