namespace Jalterex.Windows.Forms
{
    /// <summary>
    /// Icon a DetailedMessageBox shows.
    /// </summary>
    public enum DetailedMessageBoxIcon
    {
        Warning
    }
}
