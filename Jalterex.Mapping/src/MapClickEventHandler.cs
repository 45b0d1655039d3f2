namespace Jalterex.Mapping
{
    public delegate void MapClickEventHandler(object sender, MapClickEventArgs e);
}
