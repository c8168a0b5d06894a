/*
 * Declares the COM interface for a set of shell items. It gives their count, single items by
 * index, combined attributes, property access, handlers and an enumerator. Every method keeps its
 * native HRESULT. Several methods hand back untyped pointers that the caller must wrap and release
 * itself.
 */
namespace Shell {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Interop;
    using PropertySystem;
    using SFGAOF = Native.ShellItemAttributeOptions;
    using SFGAO = Native.ShellFileGetAttributesOptions;

    [ComImportAttribute()]
    [GuidAttribute("B63EA76D-1F85-456F-A19C-48159EFA858B")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IShellItemArray {
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        HResult BindToHandler([In()] [MarshalAs(UnmanagedType.Interface)] System.IntPtr pbc, [In()] ref System.Guid rbhid, [In()] ref System.Guid riid, out System.IntPtr ppvOut);
        
        /// <summary>
        /// riid names the interface wanted, and ppv receives it as an untyped pointer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        HResult GetPropertyStore([In()] System.Int32 Flags, [In()] ref System.Guid riid, out System.IntPtr ppv);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        HResult GetPropertyDescriptionList([In()] ref PropertyKey keyType, [In()] ref System.Guid riid, out System.IntPtr ppv);
        
        /// <summary>
        /// dwAttribFlags chooses how the attributes of several items are combined, and sfgaoMask
        /// limits which attribute bits are asked for.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        HResult GetAttributes([In()] SFGAOF dwAttribFlags, [In()] SFGAO sfgaoMask, out SFGAO psfgaoAttribs);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        HResult GetCount(out System.UInt32 pdwNumItems);
        
        /// <summary>
        /// dwIndex is zero-based and must be below the count from GetCount; with three items, valid
        /// values are 0 to 2.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        HResult GetItemAt([In()] uint dwIndex, [MarshalAs(UnmanagedType.Interface)] out IShellItem ppsi);
        
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        HResult EnumItems([MarshalAs(UnmanagedType.Interface)] out System.IntPtr ppenumShellItems);
    }
}
