namespace Jalterex.Mapping.OpenLayers
{
    /// <summary>
    /// Image format of the pushpin symbols handed to the map page.
    /// </summary>
    public enum CompatibleSymbolFormat
    {
        Png
    }
}
