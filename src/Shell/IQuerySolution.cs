/*
 * Declares the COM interface for a parsed search query. It builds condition trees from negations,
 * AND/OR groups and leaf comparisons, and it exposes the resolved query, its parse errors and the
 * lexical data of the input text. The methods are listed in native vtable order, and each one
 * returns its HRESULT for the caller to check.
 */
namespace Shell {
    using System;
    using System.Security;
    using System.Security.Permissions;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;
    using Interop;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D6EBC66B-8921-4193-AFDD-A1789FB7FF57")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IQuerySolution : IConditionFactory {
        
        /// <summary>
        /// simplify lets the factory reduce the result, so result need not be a plain negation
        /// node.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        HResult MakeNot([System.Runtime.InteropServices.InAttribute()] ICondition conditionToNegate, [System.Runtime.InteropServices.InAttribute()] bool simplify, out ICondition result);
        
        /// <summary>
        /// The children must be wrapped in an IEnumUnknown; conditionType chooses how they are
        /// joined.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        HResult MakeAndOr([System.Runtime.InteropServices.InAttribute()] SearchConditionType conditionType, [System.Runtime.InteropServices.InAttribute()] IEnumUnknown conditions, [System.Runtime.InteropServices.InAttribute()] bool simplify, out ICondition result);
        
        /// <summary>
        /// propertyName and valueType are marshaled as null-terminated UTF-16 strings; the three
        /// IRichChunk arguments carry the spans of source text that the leaf came from.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        HResult MakeLeaf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string propertyName, [System.Runtime.InteropServices.InAttribute()] SearchConditionOperation operation, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string valueType, [System.Runtime.InteropServices.InAttribute()] PropVariant value, IRichChunk propertyNameTerm, IRichChunk operationTerm, IRichChunk valueTerm, [System.Runtime.InteropServices.InAttribute()] bool expand, out ICondition result);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        HResult Resolve();
        
        /// <summary>
        /// Returns the root condition and the main entity type together, both as COM interfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        HResult GetQuery([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out ICondition queryNode, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IEntity mainType);
        
        /// <summary>
        /// parseErrors comes back as a raw pointer to the interface named by riid, so the caller
        /// has to cast it and release it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        HResult GetErrors([System.Runtime.InteropServices.InAttribute()] ref System.Guid riid, out nint parseErrors);
        
        /// <summary>
        /// tokens and wordBreaker are raw interface pointers that the caller owns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        HResult GetLexicalData([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)] out string inputString, out nint tokens, out uint localeId, out nint wordBreaker);
    }
}
