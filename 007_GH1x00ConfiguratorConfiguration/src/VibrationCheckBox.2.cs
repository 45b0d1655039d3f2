using System;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
	public class VibrationCheckBox : CheckBox, IConfigControl
	{
		private bool _changed = false;
		
		public VibrationCheckBox()
		{
		}
		
		private byte outParam = 0x00;
        private byte standbyTimeoutParam = 0x00;

        /// <summary>
        /// Shared instance, created on first access and then reused. It is separate from any
        /// instance built with the public constructor.
        /// </summary>
        private static VibrationCheckBox instance;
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

        #region IConfigControl Members

        public void Initialize(ConfigMessage configMessage)
        {
			if (configMessage != null && configMessage.Params.Count == 2)
            {
				this.outParam = (byte)configMessage.Params[0].ToByte;
				// Bit 0x40 of the OUT parameter carries the vibration flag. Setting Checked here
				// also runs OnCheckedChanged, which sets the change flag.
				this.Checked = ((this.outParam & (byte)0x40) == (byte)0x40);
				
                this.standbyTimeoutParam = (byte)configMessage.Params[1].ToByte;

                // For a non-active copy, the message's own Changed flag replaces the one just set
                // by Checked. For the active copy it stays set.
                if (!configMessage.ActiveConfigCopy) this._changed = configMessage.Changed;
            }
        }

        public ConfigMessage GetMessage()
        {
            // Only bit 0x40 is touched, and the other bits go back as received. Example: 0x05
            // checked becomes 0x45, and 0xC5 unchecked becomes 0x85 (0xBF masks out 0x40).
            if (this.Checked)
				this.outParam = (byte)(this.outParam | (byte)0x40);
			else 
				this.outParam = (byte)(this.outParam & (byte)0xBF);
			
			ConfigMessage msg = ConfigMessageBuilder.Create(ConfigMessageType.ConfigureIOProperty, "OUT",
                new object[]
				{
					this.outParam,
                    this.standbyTimeoutParam					
				});
            msg.Changed = this._changed;
            return msg;
        }

        public void ClearChanges()
        {
            this._changed = false;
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
                return string.Empty;
            }
        }

        #endregion
        protected override void OnCheckedChanged(EventArgs e)
        {
            this._changed = true;
            base.OnCheckedChanged(e);
        }
	}
}
