using System;

namespace Jalterex.Mapping
{
    /// <summary>
    /// A geo-fencing zone created directly on the map.
    /// </summary>
    public class GeoFenceZoneDirectCreateEventArgs : EventArgs
    {
    }
}
