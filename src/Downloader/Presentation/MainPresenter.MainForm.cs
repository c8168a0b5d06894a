namespace Downloader.Presentation
{
    using Downloader.Core;
    using System;
    using System.Collections.Generic;

    public class MainFormAdapter
    {
        private List<Location> locations;
        private EventHandler<LocationEventArgs> selectedLocationChanged;

        /// <summary>
        /// Selection and backup state have separate locks, so a change to one does not wait on the
        /// other.
        /// </summary>
        private Object selectionLock;
        private Object stateLock;
        /// <summary>
        /// Position of the selected entry within locations.
        /// </summary>
        private Int32 selectedIndex;

        public void Refresh()
            { }
        public Boolean GetIsBackupEnabled()
            { return true; }
        public Boolean GetIsBackupSelected()
            { return true; }
        public IEnumerable<Location> GetManagedEntries()
            { return null; }
        public Int32 GetSelectedLocationIndex()
            { return 0; }
        public Location GetSelectedLocation()
            { return null; }
        /// <summary>
        /// The subscription is exposed as add and remove methods, which combine handlers into
        /// selectedLocationChanged.
        /// </summary>
        public void AddSelectedLocationChanged(EventHandler<LocationEventArgs> handler)
            { }
        public void RemoveSelectedLocationChanged(EventHandler<LocationEventArgs> handler)
            { }

        internal MainFormAdapter(ApplicationHost.Context context)
            { }
        private void OnSelectionChanged(Object sender, SelectionEventArgs args)
            { }
        private void OnBackupStateChanged(Object sender, BackupStateEventArgs args)
            { }

        /// <summary>
        /// Selects by a list item or by a numeric position, and reports success as a Boolean.
        /// </summary>
        internal Boolean SelectLocation(LocationItem item)
            { return true; }
        internal Boolean SelectLocation(Int32 index)
            { return true; }
    }
}
