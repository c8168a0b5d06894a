/*
 * Declares the COM enumerator that hands out IUnknown pointers one batch at a time;
 * IQuerySolution.MakeAndOr takes its child conditions in this form.
 */
namespace Shell {
    using System;
    using System.Security;
    using System.Security.Permissions;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;
    using Interop;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00000100-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IEnumUnknown {
        
        /// <summary>
        /// PreserveSig keeps the native HRESULT as the return value instead of turning failures
        /// into exceptions, so callers must check it; fetchedCount reports how many of
        /// requestedCount were actually placed in buffer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        HResult Next(uint requestedCount, ref nint buffer, ref uint fetchedCount);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        HResult Skip(uint count);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        HResult Reset();
        
        /// <summary>
        /// Clone gives a second enumerator over the same sequence.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        HResult Clone(out IEnumUnknown result);
    }
}
