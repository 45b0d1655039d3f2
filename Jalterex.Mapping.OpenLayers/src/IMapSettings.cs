/*
 * Exposes two read-only string settings, which Map leaves abstract for subclasses to supply.
 */
namespace Jalterex.Mapping.OpenLayers
{
    public interface IMapSettings
    {
        string MapOptions { get; }
        string Layer { get; }
    }
}
