using System;
using System.Drawing;
using Jalterex.Gps;

namespace Jalterex.Mapping
{
    /// <summary>
    /// An item of the map context menu clicked at a location.
    /// </summary>
    public class MapContextMenuItemClickEventArgs : EventArgs
    {
        public MapContextMenuItemClickEventArgs(string itemName, IGpsLocation location, Point point)
        {
            ItemName = itemName;
            Location = location;
            Point = point;
        }

        public string ItemName { get; private set; }
        public IGpsLocation Location { get; private set; }
        public Point Point { get; private set; }
    }
}
