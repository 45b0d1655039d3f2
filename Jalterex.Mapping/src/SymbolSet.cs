namespace Jalterex.Mapping
{
    /// <summary>
    /// Set of symbol images, by state and size.
    /// </summary>
    public enum SymbolSet
    {
        Default,
        DefaultSmall,
        Active,
        ActiveSmall,
        Pasive,
        PasiveSmall
    }
}
