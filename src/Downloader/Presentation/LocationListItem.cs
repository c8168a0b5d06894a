/*
 * Pairs a Location with the index it is expected to hold in the adapter's list, so a later
 * selection can check that the list still holds that location there.
 */
namespace Downloader.Presentation
{
    using Downloader.Core;

    internal class LocationListItem
    {
        private Location location;
        private System.Int32 index;

        internal LocationListItem(Location location, System.Int32 index)
            { this.location = location; this.index = index; }

        internal Location Location
            { get { return location; } set { location = value; } }

        internal System.Int32 GetIndex()
            { return index; }
        internal void SetIndex(System.Int32 value)
            { index = value; }
    }
}
