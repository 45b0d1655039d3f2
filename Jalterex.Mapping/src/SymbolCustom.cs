namespace Jalterex.Mapping
{
    /// <summary>
    /// Custom symbol of a pushpin.
    /// </summary>
    public enum SymbolCustom
    {
        None
    }
}
