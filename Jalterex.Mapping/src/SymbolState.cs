namespace Jalterex.Mapping
{
    /// <summary>
    /// State of a pushpin symbol; with the size it picks the pushpin's SymbolSet.
    /// </summary>
    public enum SymbolState
    {
        None,
        Active,
        Pasive
    }
}
