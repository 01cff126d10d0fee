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
    [Guid("604A81E6-C52F-4E52-95D9-C95E6034CE04")]
    [DefaultMember("Name")]
    [ComImport()]
    public interface OBSApplication
    {
        /// <summary>
        /// DISPID 0 is the default member, matching DefaultMember("Name"), so late-bound callers
        /// that read the object's value get the name.
        /// </summary>
        [DispId(0)]
        string Name
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        //
        // Summary:
        //     Provides the BasketManager that can be used to manage basket projects
        //     and baskets.
        [DispId(5)]
        ProjectManager ProjectManager
        {
            // DispIds are not in source order. Calls go through these ids, so they must match the
            // server's type library and must not be renumbered.
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        //
        // Summary:
        //     Provides the BasketModule.
        [DispId(9)]
        BasketModule BasketModule
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        //
        // Summary:
        //     Provides the PackageManager that can be used to manage packages.
        [DispId(7)]
        PackageManager PackageManager
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        //
        // Summary:
        //     Provides the CatalogManager that can be used to manage catalogs.
        [DispId(8)]
        CatalogManager CatalogManager
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Id 10, taken by ApplicationKey, is not the same as the 11 and 12 of the name and
        /// version.
        /// </summary>
        [DispId(10)]
        string ApplicationKey
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        //
        // Summary:
        //     Provides information about the ECom Module that owns the object.
        [DispId(11)]
        string ApplicationName
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        //
        // Summary:
        //     Provides information about the ECom Module version that owns the object.
        [DispId(12)]
        string ApplicationVersion
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        //
        // Summary:
        //     Returns an application global MessageBox object for displaying messages
        //     and recieving user input.
        [DispId(262)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        MessageBox GetMessageBox();
        //
        // Summary:
        //     Returns an application global ImageFactory object for loading image.
        [DispId(263)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ImageFactory GetImageFactory();
        //
        // Summary:
        //     Provides a Locale object that acts as a helper object for localization
        //     tasks.
        [DispId(22)]
        Locale Locale
        {
            // Id 22 must stay as it is even though it is out of order.
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
