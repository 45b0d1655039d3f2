using System.Windows.Forms;

namespace Jalterex.Windows.Forms
{
    /// <summary>
    /// A push button placed on a status strip.
    /// </summary>
    public class StatusStripButton : ToolStripButton
    {
    }
}
