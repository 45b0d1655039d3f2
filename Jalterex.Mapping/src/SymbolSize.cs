namespace Jalterex.Mapping
{
    /// <summary>
    /// Size of a pushpin symbol.
    /// </summary>
    public enum SymbolSize
    {
        Normal,
        Small
    }
}
