namespace Jalterex.Windows.Forms
{
    /// <summary>
    /// Buttons a DetailedMessageBox shows.
    /// </summary>
    public enum DetailedMessageBoxButtons
    {
        OK
    }
}
