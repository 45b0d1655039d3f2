/*
 * Edits a DATA configuration record of five values, a global mask and four sub-masks, each held in
 * a NumericUpDown limited to 0–255. Initialize loads the five parameters of a ConfigMessage into
 * the controls, and GetMessage packs them back in the same order. A shared _changed flag is set by
 * every ValueChanged handler and reset by ClearChanges. The low four bits of the global mask
 * decide which sub-mask controls are enabled.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    public partial class DataGroupUserControl : UserControl, IConfigControl
    {
        /// <summary>
        /// Also set by value changes made by Initialize itself; GetMessage copies it into the
        /// outgoing message's Changed property.
        /// </summary>
        private bool _changed = false;

        [System.ComponentModel.Category("Number")]
        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        [System.ComponentModel.Category("InternalNumber")]
        public int InternalNumber
        {
            get { return _internalNumber; }
            set { _internalNumber = value; }
        }

        private int _number;
        private int _internalNumber;

        /// <summary>
        /// Each array holds the minimum then the maximum, applied by the constructor to the global
        /// mask and first sub-mask controls.
        /// </summary>
        private static readonly decimal[] MaskGlobal = {0, 255};
        private static readonly decimal[] MaskGps = {0, 255};

        public DataGroupUserControl()
        {
            InitializeComponent();
            maskGlobalNumericUpDown.Minimum = MaskGlobal[0];
            maskGlobalNumericUpDown.Maximum = MaskGlobal[1];
            subMask1NumericUpDown.Minimum = MaskGps[0];
            subMask1NumericUpDown.Maximum = MaskGps[1];
            // Runs once here so the sub-masks' enabled state matches the starting global mask.
            UpdateSubmasks();
        }


        public void Initialize(ConfigMessage configMessage)
        {
            // A message without exactly five parameters is ignored, leaving every control
            // unchanged.
            if (configMessage != null &&
                configMessage.Parameters != null &&
                configMessage.Parameters.Count == 5)
            {
                var format = CultureInfo.InvariantCulture;

                // An out-of-range value is skipped rather than clamped, so that control keeps its
                // previous value.
                decimal maskGlobal = configMessage.Parameters[0].ToDecimal;
                if (maskGlobal >= maskGlobalNumericUpDown.Minimum && maskGlobal <= maskGlobalNumericUpDown.Maximum)
                {
                    maskGlobalNumericUpDown.Value = maskGlobal;
                }
                decimal subMask1 = configMessage.Parameters[1].ToDecimal;
                if (subMask1 >= subMask1NumericUpDown.Minimum && subMask1 <= subMask1NumericUpDown.Maximum)
                {
                    subMask1NumericUpDown.Value = subMask1;
                }
                decimal subMask2 = configMessage.Parameters[2].ToDecimal;
                if (subMask2 >= subMask2NumericUpDown.Minimum && subMask2 <= subMask2NumericUpDown.Maximum)
                {
                    subMask2NumericUpDown.Value = subMask2;
                }
                decimal subMask3 = configMessage.Parameters[3].ToDecimal;
                if (subMask3 >= subMask3NumericUpDown.Minimum && subMask3 <= subMask3NumericUpDown.Maximum)
                {
                    subMask3NumericUpDown.Value = subMask3;
                }
                decimal subMask4 = configMessage.Parameters[4].ToDecimal;
                if (subMask4 >= subMask4NumericUpDown.Minimum && subMask4 <= subMask4NumericUpDown.Maximum)
                {
                    subMask4NumericUpDown.Value = subMask4;
                }
                // Assigning new values above raises ValueChanged and sets _changed, so the flag is
                // reset here unless the message is an ActiveConfigCopy, in which case the loaded
                // values still count as changes.
                if (!configMessage.ActiveConfigCopy) ClearChanges();
            }
        }

        public ConfigMessage GetMessage()
        {
            // Order must match the indexes read in Initialize: global mask, then sub-masks 1 to 4.
            object[] parms = new object[]
            {
                maskGlobalNumericUpDown.Value,
                subMask1NumericUpDown.Value,
                subMask2NumericUpDown.Value,
                subMask3NumericUpDown.Value,
                subMask4NumericUpDown.Value
            };
            var retMassage = ConfigMessageBuilder.Create(InternalNumber, ConfigMessageType.DataConfig, "DATA", parms);
            retMassage.Changed = _changed;

            return retMassage;
        }

        public void ClearChanges()
        {
            _changed = false;
        }

        public bool ReadOnly
        {
            // Disabling the table panel disables every input at once.
            get { return !tableLayoutPanel1.Enabled; }
            set { tableLayoutPanel1.Enabled = !value; }
        }

        public void BuildControls()
        {
        }

        public string HelpKeyword
        {
            get { return "Data"; }
        }

        private void maskGlobalNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            UpdateSubmasks();
            _changed = true;
        }

        private void maskGpsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void subMask2NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void subMask3NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void subMask4NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }
        private void UpdateSubmasks()
        {
            // Bits 0 to 3 enable sub-masks 1 to 4; for example a mask of 5 (binary 0101) enables
            // sub-masks 1 and 3 only. Disabled sub-masks keep their values and GetMessage still
            // sends them.
            byte mask = (Byte)maskGlobalNumericUpDown.Value;
            subMask1NumericUpDown.Enabled = ((mask & 0x01) == 0x01);
            subMask2NumericUpDown.Enabled = ((mask & 0x02) == 0x02);
            subMask3NumericUpDown.Enabled = ((mask & 0x04) == 0x04);
            subMask4NumericUpDown.Enabled = ((mask & 0x08) == 0x08);
        }
    }
}
