/*
 * Declares the COM interface through which an object writes its state to an IStream and reads it
 * back. Every method is marked PreserveSig, so failures come back as HRESULT values that the
 * caller must inspect. The methods must stay in this order because COM calls them by vtable
 * position.
 */
namespace Shell {
    using System;
    using System.Security;
    using System.Security.Permissions;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;
    using Interop;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00000109-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IPersistStream {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        void GetClassID(out System.Guid classId);
        
        /// <summary>
        /// Reports through the HRESULT itself whether the object has changed since it was last
        /// saved, with no out value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        HResult IsDirty();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        HResult Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IStream stm);
        
        /// <summary>
        /// clearDirty tells the object whether to reset its changed state after writing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        HResult Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] System.Runtime.InteropServices.ComTypes.IStream stm, bool clearDirty);
        
        /// <summary>
        /// Gives an upper bound on the bytes Save would write, so the caller can size the stream
        /// before saving.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        HResult GetSizeMax(out ulong size);
    }
}
