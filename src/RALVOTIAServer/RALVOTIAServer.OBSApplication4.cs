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
    [Guid("95FB4969-2411-463A-8B7B-56CACB3B35AD")]
    [DefaultMember("Name")]
    [ComImport()]
    public interface OBSApplication4 : OBSApplication3
    {
        #region Methods & Properties

        /// <summary>
        /// Same DISPID 0 redeclaration for the OBSApplication4 Guid.
        /// </summary>
        [DispId(0)]
        string Name { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Adds wait-cursor control at ids 286 and 287; these are only reachable on servers that
        /// implement OBSApplication4.
        /// </summary>
        [DispId(286)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetWaitCursor();
        //
        // Summary:
        //     Unsets the wait cursor for the application.
        [DispId(287)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnsetWaitCursor();
        #endregion
    }
}
