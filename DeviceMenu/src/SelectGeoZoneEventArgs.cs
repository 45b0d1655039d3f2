using System;
using System.Data;
using Jalterex.Mapping;

namespace Device
{
    /// <summary>
    /// A zone drawn on the map: its points table (Num, X, Y, Radius) and its kind.
    /// </summary>
    public class SelectGeoZoneEventArgs : EventArgs
    {
        public SelectGeoZoneEventArgs(DataTable zoneTable, GeoFenceZoneType zoneType)
        {
            ZoneTable = zoneTable;
            ZoneType = zoneType;
        }

        public DataTable ZoneTable { get; private set; }

        public GeoFenceZoneType ZoneType { get; private set; }
    }
}
