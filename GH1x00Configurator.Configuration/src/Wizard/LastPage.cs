using System;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS;
using GH1x00Configurator.GSM;

namespace GH1x00Configurator.Configuration.Wizard
{
    /// <summary>
    /// Wizard last page.
    /// </summary>
    public class LastPage : WizardPage 
	{
		private System.Windows.Forms.CheckBox writeToDeviceCheckBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox saveToFileCheckBox;
        private System.Windows.Forms.CheckBox sendThroughSMSCheckBox;
        private System.ComponentModel.IContainer components = null;
        #region constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="LastPage"/> class.
		/// </summary>
		public LastPage()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LastPage"/> class.
		/// </summary>
		/// <param name="owner">The owner.</param>
		public LastPage(Form owner) : base(owner)
		{
		}

        /// <summary>
        /// Initialize page.
        /// </summary>
        protected override void InitializePage()
        {
            // InitializeComponent must run before the availability check, because the checkboxes
            // are only created there.
            base.InitializePage();
            InitializeComponent();
            CheckSerialPortAndModemAvailable();
        }
        #endregion

        #region public properties
        /// <summary>
        /// Gets a value indicating whether save configuration commands to file.
        /// </summary>
        /// <value>
        ///     true if save to file; otherwise, false.
        /// </value>
        public bool SaveConfigurationToFile
        {
            get
            {
                return saveToFileCheckBox.Checked;
            }
        }

        /// <summary>
        /// Gets a value indicating whether write configuration to device.
        /// </summary>
        /// <value>
        ///     true if write to device; otherwise, false.
        /// </value>
        public bool WriteConfigurationToDevice
        {
            get
            {
                return writeToDeviceCheckBox.Checked;
            }
        }

        /// <summary>
        /// Gets a value indicating whether send configuration as SMS to device.
        /// </summary>
        /// <value>
        ///     true if send as SMS; otherwise, false.
        /// </value>
        public bool SendConfigurationThroughSMS
        {
            get
            {
                return sendThroughSMSCheckBox.Checked;
            }
        }
        #endregion

		#region methods
        /// <summary>
        /// Clear all checkboxes.
        /// </summary>
        public void ClearCheckBoxes()
        {
			// Each checkbox whose value actually changes raises CheckedChanged, so this can
			// refresh the wizard buttons up to three times.
			saveToFileCheckBox.Checked = writeToDeviceCheckBox.Checked = sendThroughSMSCheckBox.Checked = false;
        }

        /// <summary>
        /// Check is connection via selected serial port available.
        /// </summary>
        public void CheckSerialPortAndModemAvailable() 
        {
            // Availability is read each time this runs, so a port that dropped since the last call
            // disables the option here.
            if (GpsSerialPort.Instance.IsConnected)
            {
                writeToDeviceCheckBox.Enabled = true;
            }
            else 
            {
                // Unchecking as well as disabling keeps a stale choice from being reported by
                // WriteConfigurationToDevice once the port is gone. If it was checked, this also
                // raises CheckedChanged and refreshes the buttons.
                writeToDeviceCheckBox.Enabled = false;
                writeToDeviceCheckBox.Checked = false;
            }

            if (SMS.Default.IsValidGsmModem)
            {
                sendThroughSMSCheckBox.Enabled = true;
            }
            else
            {
                // Same rule for SMS: SendConfigurationThroughSMS can't stay true without a valid
                // GSM modem.
                sendThroughSMSCheckBox.Enabled = false;
                sendThroughSMSCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Local new configuration update.
        /// </summary>
        /// <param name="configMessages">configuration commands</param>
        public override void SetConfigMessages(Common.Messages.ConfigMessages configMessages)
        {
            // The messages are ignored. This override only re-runs the port and modem check
            // whenever new configuration reaches the page.
            CheckSerialPortAndModemAvailable();
        }
        #endregion

		#region event handling
        /// <summary>
        /// Save to file checkbox clicked.
        /// </summary>
        /// <param name="sender">Sender reference.</param>
        /// <param name="e">Event arguments.</param>
		private void saveToFileCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Owner must be a WizardForm; the cast in UpdateButtons throws otherwise, for example
			// when the parameterless constructor was used.
			UpdateButtons();
		}

        /// <summary>
        /// Write to device checkbox clicked.
        /// </summary>
        /// <param name="sender">Sender reference.</param>
        /// <param name="e">Event arguments.</param>
		private void writeToDeviceCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateButtons();
		}

        /// <summary>
        /// Same as the other handlers: any change in the selection may change which wizard buttons
        /// apply.
        /// </summary>
        private void sendThroughSMSCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// Update wizard buttons.
        /// </summary>
		private void UpdateButtons()
		{
			(((WizardForm)Owner)).UpdateButtons();
		}
		#endregion

        #region component designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LastPage));
            this.label1 = new System.Windows.Forms.Label();
            this.saveToFileCheckBox = new System.Windows.Forms.CheckBox();
            this.writeToDeviceCheckBox = new System.Windows.Forms.CheckBox();
            this.sendThroughSMSCheckBox = new System.Windows.Forms.CheckBox();
            this.basePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.Controls.Add(this.sendThroughSMSCheckBox);
            this.basePanel.Controls.Add(this.writeToDeviceCheckBox);
            this.basePanel.Controls.Add(this.saveToFileCheckBox);
            this.basePanel.Controls.Add(this.label1);
            this.localizedHelpProvider.SetShowHelp(this.basePanel, ((bool)(resources.GetObject("basePanel.ShowHelp"))));
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.localizedHelpProvider.SetShowHelp(this.titleLabel, ((bool)(resources.GetObject("titleLabel.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.localizedHelpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // saveToFileCheckBox
            // 
            resources.ApplyResources(this.saveToFileCheckBox, "saveToFileCheckBox");
            this.saveToFileCheckBox.Name = "saveToFileCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.saveToFileCheckBox, ((bool)(resources.GetObject("saveToFileCheckBox.ShowHelp"))));
            this.saveToFileCheckBox.UseVisualStyleBackColor = true;
            this.saveToFileCheckBox.CheckedChanged += new System.EventHandler(this.saveToFileCheckBox_CheckedChanged);
            // 
            // writeToDeviceCheckBox
            // 
            resources.ApplyResources(this.writeToDeviceCheckBox, "writeToDeviceCheckBox");
            this.writeToDeviceCheckBox.Name = "writeToDeviceCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.writeToDeviceCheckBox, ((bool)(resources.GetObject("writeToDeviceCheckBox.ShowHelp"))));
            this.writeToDeviceCheckBox.UseVisualStyleBackColor = true;
            this.writeToDeviceCheckBox.CheckedChanged += new System.EventHandler(this.writeToDeviceCheckBox_CheckedChanged);
            // 
            // sendThroughSMSCheckBox
            // 
            resources.ApplyResources(this.sendThroughSMSCheckBox, "sendThroughSMSCheckBox");
            this.sendThroughSMSCheckBox.Name = "sendThroughSMSCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.sendThroughSMSCheckBox, ((bool)(resources.GetObject("sendThroughSMSCheckBox.ShowHelp"))));
            this.sendThroughSMSCheckBox.UseVisualStyleBackColor = true;
            this.sendThroughSMSCheckBox.CheckedChanged += new System.EventHandler(this.sendThroughSMSCheckBox_CheckedChanged);
            // 
            // LastPage
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "LastPage";
            this.localizedHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.basePanel.ResumeLayout(false);
            this.basePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
