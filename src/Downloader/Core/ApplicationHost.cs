namespace Downloader.Core
{
    using Taskbar;
    using Downloader.Presentation;
    using System;
    using System.Collections.Generic;

    public class ApplicationHost
    {
        /// <summary>
        /// What the main window and its adapter share: the locations, and the selection and
        /// backup-state events that the window raises.
        /// </summary>
        public class Context
        {
            internal List<Location> Locations;
            internal event EventHandler<SelectionEventArgs> SelectionChanged;
            internal event EventHandler<BackupStateEventArgs> BackupStateChanged;

            internal Context(IEnumerable<Location> locations)
            {
                Locations = new List<Location>(locations);
            }

            internal void RaiseSelectionChanged(Object sender, SelectionEventArgs args)
            {
                SelectionChanged?.Invoke(sender, args);
            }

            internal void RaiseBackupStateChanged(Object sender, BackupStateEventArgs args)
            {
                BackupStateChanged?.Invoke(sender, args);
            }
        }
    }

    /// <summary>
    /// A folder that the program manages.
    /// </summary>
    public class Location : IPathItem
    {
        public string Path { get; set; }

        public Location(string path)
        {
            Path = path;
        }
    }

    public class NavigationTarget
    {
        public Location Location;

        public NavigationTarget(Location location)
        {
            Location = location;
        }
    }

    public class LocationEventArgs : EventArgs
    {
        public Location Location;

        public LocationEventArgs(Location location)
        {
            Location = location;
        }
    }

    internal class SelectionEventArgs : EventArgs
    {
        internal LocationListItem Item;

        internal SelectionEventArgs(LocationListItem item)
        {
            Item = item;
        }
    }

    /// <summary>
    /// The backup check box is enabled while a location is selected, and selected while ticked.
    /// </summary>
    public class BackupStateEventArgs : EventArgs
    {
        public bool IsEnabled;
        public bool IsSelected;

        public BackupStateEventArgs(bool isEnabled, bool isSelected)
        {
            IsEnabled = isEnabled;
            IsSelected = isSelected;
        }
    }
}
