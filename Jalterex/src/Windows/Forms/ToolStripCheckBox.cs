using System;
using System.Windows.Forms;

namespace Jalterex.Windows.Forms
{
    /// <summary>
    /// A CheckBox hosted on a tool strip.
    /// </summary>
    public class ToolStripCheckBox : ToolStripControlHost
    {
        public ToolStripCheckBox()
            : base(new CheckBox())
        {
            CheckBoxControl.CheckedChanged += (sender, e) => OnCheckedChanged(e);
        }

        public CheckBox CheckBoxControl
        {
            get { return (CheckBox)Control; }
        }

        public bool Checked
        {
            get { return CheckBoxControl.Checked; }
            set { CheckBoxControl.Checked = value; }
        }

        public event EventHandler CheckedChanged;

        protected virtual void OnCheckedChanged(EventArgs e)
        {
            EventHandler handler = CheckedChanged;
            if (handler != null)
                handler(this, e);
        }
    }
}
