namespace Jalterex.TachoData
{
    /// <summary>
    /// A titled block of tachograph data.
    /// </summary>
    public interface IBlock
    {
        string TitleName { get; }
    }
}
