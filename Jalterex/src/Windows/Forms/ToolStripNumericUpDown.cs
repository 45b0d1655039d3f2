using System.Windows.Forms;

namespace Jalterex.Windows.Forms
{
    /// <summary>
    /// A NumericUpDown hosted on a tool strip.
    /// </summary>
    public class ToolStripNumericUpDown : ToolStripControlHost
    {
        public ToolStripNumericUpDown()
            : base(new NumericUpDown())
        {
        }

        public NumericUpDown NumericUpDownControl
        {
            get { return (NumericUpDown)Control; }
        }

        public decimal Value
        {
            get { return NumericUpDownControl.Value; }
            set { NumericUpDownControl.Value = value; }
        }
    }
}
