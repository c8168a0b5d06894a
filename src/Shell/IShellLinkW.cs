/*
 * Declares the COM interface for reading and changing a shell shortcut: its target path or item ID
 * list, description, working directory, arguments, hot key, show command and icon location. No
 * method is marked PreserveSig, so a failing HRESULT is raised as an exception and there is no
 * return value to check. Methods follow native vtable order, and reordering them would call the
 * wrong native function.
 */
namespace Shell {
    using System.Runtime.InteropServices;
    using System.Text;
    
    [ComImportAttribute()]
    [GuidAttribute("000214F9-0000-0000-C000-000000000046")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IShellLinkW {
        
        /// <summary>
        /// The native side fills file and writes at most maxPath characters, so maxPath must not
        /// exceed the builder's capacity; for example, a builder made with capacity 260 is passed
        /// 260.
        /// </summary>
        void GetPath(
                    [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPWStr)] StringBuilder file, 
                    int maxPath, 
                    System.IntPtr findData, 
                    uint flags);
        
        /// <summary>
        /// The returned ID list pointer is owned by the caller and must be freed.
        /// </summary>
        void GetIDList(out System.IntPtr idList);
        
        void SetIDList(System.IntPtr idList);
        
        void GetDescription(
                    [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPWStr)] StringBuilder description, 
                    int maxLength);
        
        void SetDescription([MarshalAsAttribute(UnmanagedType.LPWStr)] string description);
        
        void GetWorkingDirectory(
                    [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPWStr)] StringBuilder directory, 
                    int maxPath);
        
        void SetWorkingDirectory([MarshalAsAttribute(UnmanagedType.LPWStr)] string directory);
        
        void GetArguments(
                    [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPWStr)] StringBuilder arguments, 
                    int maxPath);
        
        void SetArguments([MarshalAsAttribute(UnmanagedType.LPWStr)] string arguments);
        
        void GetHotKey(out short hotKey);
        
        void SetHotKey(short hotKey);
        
        void GetShowCmd(out uint showCmd);
        
        void SetShowCmd(uint showCmd);
        
        /// <summary>
        /// iconIndex picks one icon within the file named by iconPath.
        /// </summary>
        void GetIconLocation(
                    [OutAttribute()] [MarshalAsAttribute(UnmanagedType.LPWStr)] StringBuilder iconPath, 
                    int maxIconPath, 
                    out int iconIndex);
        
        void SetIconLocation([MarshalAsAttribute(UnmanagedType.LPWStr)] string iconPath, int iconIndex);
        
        void SetRelativePath([MarshalAsAttribute(UnmanagedType.LPWStr)] string relativePath, uint reserved);
        
        /// <summary>
        /// windowHandle is the owner for any user interface that resolving may show, depending on
        /// flags.
        /// </summary>
        void Resolve(System.IntPtr windowHandle, uint flags);
        
        void SetPath([MarshalAsAttribute(UnmanagedType.LPWStr)] string file);
    }
}
