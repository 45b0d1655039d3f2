namespace Jalterex.Mapping
{
    /// <summary>
    /// What a pushpin stands for.
    /// </summary>
    public enum PushpinType
    {
        Unit
    }
}
