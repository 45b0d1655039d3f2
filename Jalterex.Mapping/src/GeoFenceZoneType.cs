/*
 * Geofence zone shapes; None comes last, so default(GeoFenceZoneType) is Square.
 */
namespace Jalterex.Mapping
{
    public enum GeoFenceZoneType
    {
        Square,
        Circle,
        Polygon,
        Road,
        None
    }
}
