using System;
using System.Windows.Forms;

namespace Jalterex.Windows.Forms
{
    /// <summary>
    /// A DateTimePicker hosted on a tool strip.
    /// </summary>
    public class ToolStripDateTimePicker : ToolStripControlHost
    {
        public ToolStripDateTimePicker()
            : base(new DateTimePicker())
        {
        }

        public DateTimePicker DateTimePickerControl
        {
            get { return (DateTimePicker)Control; }
        }

        public DateTime Value
        {
            get { return DateTimePickerControl.Value; }
            set { DateTimePickerControl.Value = value; }
        }
    }
}
