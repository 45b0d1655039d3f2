/*
 * Presents bit 0x40 of the first byte of an "OUT" configuration message as a checkbox. Initialize
 * stores both parameter bytes and sets Checked from that bit; GetMessage writes the bit back and
 * rebuilds the message, passing the second byte through unchanged. Any checked-state change sets a
 * flag that is copied into the outgoing message until ClearChanges resets it.
 */
using System;
using System.Windows.Forms;

using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    public class VibrationCheckBox : CheckBox, IConfigControl, IConfigBase
    {
        private bool _changed;

        #region Constructors

        public VibrationCheckBox()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Created lazily on first read, with no locking around the null check.
        /// </summary>
        public static VibrationCheckBox Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new VibrationCheckBox();
                }

                return instance;
            }
        }

        #endregion

        #region Overrides

        protected override void OnCheckedChanged(EventArgs e)
        {
            _changed = true;
            base.OnCheckedChanged(e);
        }

        #endregion

        #region IConfigControl Members

        public void Initialize(ConfigMessage configMessage)
        {
            // Messages without exactly two parameters are ignored, keeping the previous bytes and
            // checked state.
            if (configMessage != null && configMessage.Parameters.Count == 2)
            {
                outParam = configMessage.Parameters[0].ToByte;
                Checked = ((outParam & 0x40) == 0x40);
                standbyTimeoutParam = configMessage.Parameters[1].ToByte;

                // Setting Checked above may already have raised the flag through OnCheckedChanged;
                // for non-active copies it is replaced by the message's own Changed value.
                if (!configMessage.ActiveConfigCopy)
                    _changed = configMessage.Changed;
            }
        }

        public ConfigMessage GetMessage()
        {
            // 0xBF clears only bit 0x40, so when unchecked a stored 0x45 becomes 0x05, while
            // checked it stays 0x45.
            if (Checked)
                outParam |= 0x40;
            else
                outParam &= 0xBF;

            ConfigMessage configMessage = ConfigMessageBuilder.Create(ConfigMessageType.OutConfig, "OUT",
                new object[] { outParam, standbyTimeoutParam });
            configMessage.Changed = _changed;

            return configMessage;
        }

        public void ClearChanges()
        {
            _changed = false;
        }

        public bool ReadOnly
        {
            get
            {
                return false;
            }

            set
            {
            }
        }

        public void BuildControls()
        {
        }

        public string HelpKeyword
        {
            get
            {
                return String.Empty;
            }
        }

        #endregion

        #region Data
        private byte outParam;
        private byte standbyTimeoutParam;
        private static VibrationCheckBox instance;

        #endregion
    }
}
