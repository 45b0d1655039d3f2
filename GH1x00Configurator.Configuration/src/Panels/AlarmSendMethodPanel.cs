using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration.Panels
{
    /// <summary>
    /// One radio button per alarm send method; choosing one raises AlarmSendMethodChanged.
    /// </summary>
    public class AlarmSendMethodPanel : UserControl
    {
        private readonly Dictionary<AlarmSendMethod, RadioButton> _buttons = new Dictionary<AlarmSendMethod, RadioButton>();
        /// <summary>
        /// Starts at the enum's default value, with no button checked until a value is set.
        /// </summary>
        private AlarmSendMethod _value;

        public AlarmSendMethodPanel()
        {
            FlowLayoutPanel flow = new FlowLayoutPanel();
            flow.Dock = DockStyle.Fill;
            Controls.Add(flow);
            foreach (AlarmSendMethod method in Enum.GetValues(typeof(AlarmSendMethod)))
            {
                RadioButton button = new RadioButton();
                button.AutoSize = true;
                button.Text = method.ToString();
                // Own copy per loop pass, so each handler keeps its own method.
                AlarmSendMethod buttonMethod = method;
                button.CheckedChanged += delegate
                                             {
                                                 // Switching fires CheckedChanged on both buttons;
                                                 // only the newly checked one sets the value.
                                                 if (button.Checked)
                                                     AlarmSendMethodValue = buttonMethod;
                                             };
                flow.Controls.Add(button);
                _buttons.Add(method, button);
            }
        }

        public event EventHandler<AlarmSendMethodChangedEventArgs> AlarmSendMethodChanged;

        public AlarmSendMethod AlarmSendMethodValue
        {
            get { return _value; }
            set
            {
                RadioButton button;
                // Checking the button re-enters this setter through CheckedChanged. The inner call
                // stores the value and raises the event; the outer call then finds it equal, so
                // the event fires once.
                if (_buttons.TryGetValue(value, out button))
                    button.Checked = true;
                // Setting the current value again raises nothing.
                if (_value != value)
                {
                    _value = value;
                    if (AlarmSendMethodChanged != null)
                        AlarmSendMethodChanged(this, new AlarmSendMethodChangedEventArgs(value));
                }
            }
        }
    }
}
