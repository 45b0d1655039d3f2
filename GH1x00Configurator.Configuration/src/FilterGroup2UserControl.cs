/*
 * Edits a 15-parameter "FLTR" filter message and shows four of its parameters as controls: the
 * enable flag (index 0), maximum speed (index 5), and minimum and maximum altitude (indexes 12 and
 * 13). Initialize fills those controls and stores the other parameters in private fields.
 * GetMessage writes the fields back at their original indexes, so those values pass through
 * unchanged. Control events set an edited flag. CheckFilterEnabled enables the three spin boxes
 * only when the filter is enabled and the control is not read-only.
 */
using System;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    public partial class FilterGroup2UserControl : UserControl, IConfigControl
    {
        private bool _changed;

        /// <summary>
        /// Stored by the ReadOnly setter so that a later CheckFilterEnabled call, for example after
        /// the enable box is toggled, does not re-enable the spin boxes.
        /// </summary>
        private bool _readOnly;

        /// <summary>
        /// These fields hold the parameters that have no control, each named after its message
        /// index; indexes 5, 12 and 13 are absent because spin boxes hold them.
        /// </summary>
        private byte param1;
        private byte param2;
        private ushort param3;
        private ushort param4;
        private byte param6;
        private ushort param7;
        private ushort param8;
        private ushort param9;
        private ushort param10;
        private ushort param11;
        private ushort param14;

        private static FilterGroup2UserControl instance;
        
        public FilterGroup2UserControl()
        {
            InitializeComponent();
            // Brings the spin boxes' enabled state in line with the enable box before any message
            // arrives.
            CheckFilterEnabled();
            
            // Events
            this.minAltitudeNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            this.maxAltitudeNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
            this.maxSpeedNumericUpDown.ValueChanged += new System.EventHandler(this.NumericUpDown_ValueChanged);
        }

        public static FilterGroup2UserControl Instance
        {
            get
            {
                if (instance == null)
                    instance = new FilterGroup2UserControl();
                return instance;
            }
        }

        #region IConfigControl members

        public void Initialize(ConfigMessage configMessage)
        {
            // A null message or a parameter count other than 15 changes nothing here, but
            // CheckFilterEnabled below still runs.
            if (configMessage != null && configMessage.Parameters.Count == 15)
            {
                // Setting Checked raises CheckedChanged when the state differs, which marks the
                // control edited and updates which spin boxes are enabled.
                this.enableCheckBox.Checked = configMessage.Parameters[0].ToBool;
                this.param1 = configMessage.Parameters[1].ToByte;
                this.param2 = configMessage.Parameters[2].ToByte;
                this.param3 = configMessage.Parameters[3].ToUInt16;
                this.param4 = configMessage.Parameters[4].ToUInt16;
                this.param6 = configMessage.Parameters[6].ToByte;
                this.param7 = configMessage.Parameters[7].ToUInt16;
                this.param8 = configMessage.Parameters[8].ToUInt16;
                this.param9 = configMessage.Parameters[9].ToUInt16;
                this.param10 = configMessage.Parameters[10].ToUInt16;
                this.param11 = configMessage.Parameters[11].ToUInt16;
                this.param14 = configMessage.Parameters[14].ToUInt16;

                decimal maxSpeed = configMessage.Parameters[5].ToDecimal;
                // Values outside the spin box limits are skipped, not clamped: a speed of 5 is
                // below the minimum of 10, so the box keeps its current value.
                if (this.maxSpeedNumericUpDown.Minimum <= maxSpeed && maxSpeed <= this.maxSpeedNumericUpDown.Maximum)
                    this.maxSpeedNumericUpDown.Value = maxSpeed;

                decimal minAlt = configMessage.Parameters[12].ToDecimal;
                if (this.minAltitudeNumericUpDown.Minimum <= minAlt && minAlt <= this.minAltitudeNumericUpDown.Maximum)
                    this.minAltitudeNumericUpDown.Value = minAlt;

                decimal maxAlt = configMessage.Parameters[13].ToDecimal;
                if (this.maxAltitudeNumericUpDown.Minimum <= maxAlt && maxAlt <= this.maxAltitudeNumericUpDown.Maximum)
                    this.maxAltitudeNumericUpDown.Value = maxAlt;

                // The value changes above may already have set the flag; for a message that is not
                // the active config copy, the flag is overwritten with the message's Changed
                // value.
                if (!configMessage.ActiveConfigCopy)
                    this._changed = configMessage.Changed;
            }

            this.CheckFilterEnabled();
        }

        public ConfigMessage GetMessage()
        {
            var param = new object[15];
            // The enable state goes out as the integer 1 or 0, and the spin box values go out as
            // decimals.
            param[0] = this.enableCheckBox.Checked ? 1 : 0;
            param[1] = this.param1;
            param[2] = this.param2;
            param[3] = this.param3;
            param[4] = this.param4;
            param[5] = this.maxSpeedNumericUpDown.Value;
            param[6] = this.param6;
            param[7] = this.param7;
            param[8] = this.param8;
            param[9] = this.param9;
            param[10] = this.param10;
            param[11] = this.param11;
            param[12] = this.minAltitudeNumericUpDown.Value;
            param[13] = this.maxAltitudeNumericUpDown.Value;
            param[14] = this.param14;

            var message = ConfigMessageBuilder.Create(ConfigMessageType.Filter, "FLTR", param);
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
                // True only when all four controls are disabled. After ReadOnly is set to false
                // with the box unchecked, the spin boxes are still disabled, but this returns
                // false because the check box is enabled.
                return !this.enableCheckBox.Enabled &&
                    !this.minAltitudeNumericUpDown.Enabled &&
                    !this.maxAltitudeNumericUpDown.Enabled &&
                    !this.maxSpeedNumericUpDown.Enabled;
            }
            set
            {
                this._readOnly = value;
                this.enableCheckBox.Enabled = !value;
                this.maxSpeedNumericUpDown.Enabled = this.maxAltitudeNumericUpDown.Enabled = this.minAltitudeNumericUpDown.Enabled =
                    !value && this.enableCheckBox.Checked;
            }
        }

        public void BuildControls()
        {
            
        }

        public string HelpKeyword
        {
            get
            {
                return "FLTR";
            }
        }
        #endregion


        private void CheckFilterEnabled()
        {
            this.maxSpeedNumericUpDown.Enabled = this.maxAltitudeNumericUpDown.Enabled = this.minAltitudeNumericUpDown.Enabled = 
                !this._readOnly && this.enableCheckBox.Checked;
        }

        private void NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            this._changed = true;
            
        }

        private void enableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this._changed = true;
            this.CheckFilterEnabled();
        }
    }
}
