/*
 * Declares the Log/GeoFence map kind and the track point selection handler signature.
 */
namespace GH1x00Configurator.Common.Mapping
{
    public enum TypeMap
    {
        Log,
        GeoFence
    }
    public delegate void TrackPointSelectedHandler(object sender, TrackPointSelectedEventArgs e);
    
}
