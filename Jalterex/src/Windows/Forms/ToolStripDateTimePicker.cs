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
            : base(new ClampedDateTimePicker())
        {
        }

        public ClampedDateTimePicker DateTimePickerControl
        {
            get { return (ClampedDateTimePicker)Control; }
        }

        public DateTime Value
        {
            get { return DateTimePickerControl.Value; }
            set { DateTimePickerControl.Value = value; }
        }
    }

    /// <summary>
    /// A DateTimePicker whose MinDate and MaxDate take any date (DateTime.MinValue and MaxValue
    /// included), kept inside the range the control supports.
    /// </summary>
    public class ClampedDateTimePicker : DateTimePicker
    {
        public new DateTime MinDate
        {
            get { return base.MinDate; }
            set { base.MinDate = value < MinimumDateTime ? MinimumDateTime : value; }
        }

        public new DateTime MaxDate
        {
            get { return base.MaxDate; }
            set { base.MaxDate = value > MaximumDateTime ? MaximumDateTime : value; }
        }
    }
}
