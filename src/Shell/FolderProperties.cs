/*
 * Holds, as one plain value record, the data gathered about a shell known folder: its names,
 * parent link, resource identifiers, loaded icon, options, attributes, resolved path and
 * redirection abilities.
 */
namespace Shell {
    using System;
    using System.IO;
    using System.Windows.Media.Imaging;
    
    
    /// <summary>
    /// As a struct it is copied on assignment, so setting a field on a copy leaves the original
    /// unchanged.
    /// </summary>
    internal struct FolderProperties {
        internal string name;
        internal FolderCategory category;
        internal string canonicalName;
        internal string description;
        internal System.Guid parentId;
        internal string parent;
        internal string relativePath;
        internal string parsingName;
        internal string tooltipResourceId;
        internal string tooltip;
        internal string localizedName;
        internal string localizedNameResourceId;
        internal string iconResourceId;
        internal System.Windows.Media.Imaging.BitmapSource icon;
        internal DefinitionOptions definitionOptions;
        internal System.IO.FileAttributes fileAttributes;
        internal System.Guid folderTypeId;
        internal string folderType;
        internal System.Guid folderId;
        internal string path;
        /// <summary>
        /// Kept apart from path, so a path can be known while the folder itself is absent on disk.
        /// </summary>
        internal bool pathExists;
        internal RedirectionCapability redirection;
        internal string security;
    }
}
