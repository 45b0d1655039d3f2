/*
 * Shows and edits two battery alarm settings: a critical level from 0 to 99 and a repeat interval
 * from 0 to 60. Initialize copies a two-parameter config message into the spin boxes. The spin box
 * handlers mark the control as edited, and GetMessage packs the current values into an "ABAT"
 * message that carries that edited flag. ClearChanges resets the flag, and ReadOnly turns editing
 * off for the table and both spin boxes.
 */
using System;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    public partial class BatteryAlarmGroupUserControl : UserControl, IConfigControl
    {
        /// <summary>
        /// Each array holds the lower and upper bound, in that order; the constructor applies them
        /// to the spin boxes, and Initialize then checks incoming values against them.
        /// </summary>
        static readonly decimal[] CriticalLevelRanges = {0, 99};
        static readonly decimal[] RepeatIntervalRanges = {0, 60};

        /// <summary>
        /// Set by either ValueChanged handler, copied into every message GetMessage builds, and
        /// reset by ClearChanges.
        /// </summary>
        private bool _changed;
        
        private static BatteryAlarmGroupUserControl instance;

        #region Constructors

        public BatteryAlarmGroupUserControl()
        {
            this.InitializeComponent();
        	
            this.criticalLevelNumericUpDown.Minimum = CriticalLevelRanges[0];
            this.criticalLevelNumericUpDown.Maximum = CriticalLevelRanges[1];

            this.repeatIntervalNumericUpDown.Minimum = RepeatIntervalRanges[0];
            this.repeatIntervalNumericUpDown.Maximum = RepeatIntervalRanges[1];
        }

        #endregion


        #region Public members

        /// <summary>
        /// Creates the control on first read and returns the same object afterwards, so all callers
        /// share its values and edited flag.
        /// </summary>
        public static BatteryAlarmGroupUserControl Instance
        {
            get
            {
                if (instance == null)
                    instance = new BatteryAlarmGroupUserControl();

                return instance;
            }
        }

        #endregion


        #region IConfigControl members

        public void Initialize(ConfigMessage configMessage)
        {
            if (configMessage != null)
            {
                // A message with any other parameter count is ignored and leaves the controls and
                // the flag as they were.
                if (configMessage.Parameters.Count == 2)
                {
                    int criticalLevel = configMessage.Parameters[0].ToInt32;
                    // Out-of-range values are skipped, not clamped: a critical level of 120 leaves
                    // the spin box at its previous value.
                    if (this.criticalLevelNumericUpDown.Minimum <= criticalLevel && criticalLevel <= this.criticalLevelNumericUpDown.Maximum)
                    {
                        this.criticalLevelNumericUpDown.Value = criticalLevel;
                    }

                    decimal repeatInterval = configMessage.Parameters[1].ToDecimal;
                    if (this.repeatIntervalNumericUpDown.Minimum <= repeatInterval && repeatInterval <= this.repeatIntervalNumericUpDown.Maximum)
                    {
                        this.repeatIntervalNumericUpDown.Value = repeatInterval;
                    }

                    // Assigning Value above raises ValueChanged when the value differs, which sets
                    // the flag. Unless the message is the active config copy, the flag is then
                    // replaced with the message's own Changed value.
                    if (!configMessage.ActiveConfigCopy)
                        this._changed = configMessage.Changed;
                }
            }
        }

        public ConfigMessage GetMessage()
        {
            var param = new object[2];
            param[0] = this.criticalLevelNumericUpDown.Value;
            param[1] = this.repeatIntervalNumericUpDown.Value;

            var message = ConfigMessageBuilder.Create(ConfigMessageType.BatteryAlarm, "ABAT", param);
            message.Changed = this._changed;
            return message;
        }

        public void ClearChanges()
        {
            this._changed = false;
        }

        public bool ReadOnly
        {
            get
            {
                // Reports read-only only when all three controls are disabled.
                return !this.tableLayoutPanel.Enabled &&
                    !this.criticalLevelNumericUpDown.Enabled &&
                    !this.repeatIntervalNumericUpDown.Enabled;
            }
            set
            {
                this.tableLayoutPanel.Enabled =
                    this.criticalLevelNumericUpDown.Enabled =
                    this.repeatIntervalNumericUpDown.Enabled = !value;
            }
        }

        public void BuildControls()
        {
            
        }

        public string HelpKeyword
        {
            get
            {
                return "ABAT";
            }
        }
        #endregion


        #region Event handlers

        private void criticalLevelNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            this._changed = true;
        }

        private void repeatIntervalNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            this._changed = true;
        }

        #endregion
    }
}
