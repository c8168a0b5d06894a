/*
 * Declares a COM interface for a span of query text, passed to MakeLeaf; GetData is declared with
 * no arguments.
 */
namespace Shell {
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("4FDEF69C-DBC9-454e-9910-B34F3C64B510")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IRichChunk {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        Interop.HResult GetData();
    }
}
