using System;

namespace Jalterex.Mapping
{
    /// <summary>
    /// An address added on the map.
    /// </summary>
    public class LocationEventArgs : EventArgs
    {
    }
}
