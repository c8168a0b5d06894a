/*
 * Mirrors the host context's selection and backup state for the main form. The constructor shares
 * the context's location list and subscribes to its selection and backup events, which update the
 * selected index and the two backup flags. The selected index and the handler list share one lock,
 * and the backup flags use another, so the two flags are always read and written as a consistent
 * pair.
 */
namespace Downloader.Presentation
{
    using Downloader.Core;
    using System;
    using System.Collections.Generic;

    public class MainFormAdapter
    {
        private List<Location> locations;
        private EventHandler<LocationEventArgs> selectedLocationChanged;

        private Object selectionLock;
        private Object stateLock;
        private Int32 selectedIndex;
        private Boolean isBackupEnabled;
        private Boolean isBackupSelected;

        public void Refresh()
        {
            // Selecting the current index again re-raises the change event while it is still in
            // range. An index that is now past the end of a shrunk list, or -1, leaves the
            // selection at -1.
            if (!SelectLocation(GetSelectedLocationIndex()))
                lock (selectionLock) selectedIndex = -1;
        }
        public Boolean GetIsBackupEnabled()
            { lock (stateLock) return isBackupEnabled; }
        public Boolean GetIsBackupSelected()
            { lock (stateLock) return isBackupSelected; }
        public IEnumerable<Location> GetManagedEntries()
            { return locations; }
        public Int32 GetSelectedLocationIndex()
            { lock (selectionLock) return selectedIndex; }
        public Location GetSelectedLocation()
            { lock (selectionLock) return selectedIndex < 0 ? null : locations[selectedIndex]; }
        public void AddSelectedLocationChanged(EventHandler<LocationEventArgs> handler)
            { lock (selectionLock) selectedLocationChanged += handler; }
        public void RemoveSelectedLocationChanged(EventHandler<LocationEventArgs> handler)
            { lock (selectionLock) selectedLocationChanged -= handler; }

        internal MainFormAdapter(ApplicationHost.Context context)
        {
            locations = context.Locations;
            selectionLock = new Object();
            stateLock = new Object();
            selectedIndex = -1;
            context.SelectionChanged += OnSelectionChanged;
            context.BackupStateChanged += OnBackupStateChanged;
        }
        private void OnSelectionChanged(Object sender, SelectionEventArgs args)
            { SelectLocation(args.Item); }
        private void OnBackupStateChanged(Object sender, BackupStateEventArgs args)
        {
            lock (stateLock)
            {
                isBackupEnabled = args.IsEnabled;
                isBackupSelected = args.IsSelected;
            }
        }

        internal Boolean SelectLocation(LocationListItem item)
        {
            EventHandler<LocationEventArgs> handlers;
            lock (selectionLock)
            {
                Int32 index = item.GetIndex();
                // Rejects a stale item: the index must be in range and the list must still hold
                // the same location there, so an item made for index 2 is refused once the entries
                // have shifted.
                if (index < 0 || index >= locations.Count || locations[index] != item.Location)
                    return false;
                selectedIndex = index;
                // The delegate is copied under the lock and invoked after release, so subscriber
                // code never runs while selectionLock is held.
                handlers = selectedLocationChanged;
            }
            handlers?.Invoke(this, new LocationEventArgs(item.Location));
            return true;
        }
        internal Boolean SelectLocation(Int32 index)
        {
            if (index < 0 || index >= locations.Count)
                return false;
            // Pairs the index with the location now at it, so the check in the other overload
            // passes unless the list changes in between.
            return SelectLocation(new LocationListItem(locations[index], index));
        }
    }
}
