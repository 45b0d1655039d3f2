/*
 * Edits a device's GPS settings through check boxes and numeric inputs, loading them from a
 * seven-parameter ConfigMessage in Initialize and writing them back in the same order in
 * GetMessage. The start value and the coordinates lifetime have no inputs and pass through in
 * fields. Input handlers and the GeofencingEnabled setter set a shared change flag. GetMessage
 * copies that flag onto the message, and ClearChanges resets it. The off boxes for timeout and
 * period force their inputs to 0 and lock them, and the GPS box decides through EnableControls
 * which dependent inputs can be edited.
 */
using System;
using System.Windows.Forms;

using GH1x00Configurator.Common;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    public class GpsGroupUserControl : UserControl, IConfigControl, IConfigBase
    {
        private Panel contentPanel;
        private Label separatorLabel;
        private Label configGroupLabel;
        private TableLayoutPanel tableLayoutPanel;
        private Label label1;
        private Label label2;
        private Label powerModeNameLabel;
        private Label label4;
        private Label label10;
        private Label label11;
        private Label label17;
        private Label label9;
        private Label label13;
        private Label label12;
        private NumericUpDown timeoutNumericUpDown;
        private Label label18;
        private NumericUpDown periodNumericUpDown;
        private Label label19;
        private Label label5;
        private CheckBox enableAtStartCheckBox;
        private CheckBox enableGPSCheckBox;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckBox timeoutOffCheckBox;
        private TableLayoutPanel tableLayoutPanel2;
        private CheckBox periodOffCheckBox;
        private Configuration.ControlsEx.LocalizedHelpIcon trackLocalizedHelpIcon;
        private Configuration.ControlsEx.LocalizedHelpIcon loggingIntervalLocalizedHelpIcon;

        private static readonly DateTime InitStartDateTime = new DateTime(2007, 1, 1, 0, 0, 0);
        private static readonly double[] GpsTimeout = { 0, 999 };
        private static readonly double[] Start = { 0, 5.2594876e+07 };
        private static readonly double[] TimeFix = { 0, 99 };
        private static readonly double[] TimeFixValid = { 0, 999 };
        private static readonly double[] Period = { 0, 65535 };

        private double _start;

        /// <summary>
        /// Set by the input handlers and the GeofencingEnabled setter, read only by GetMessage,
        /// cleared by ClearChanges, and overwritten by Initialize for a non-active copy.
        /// </summary>
        private bool _changed;

        private bool _geofencingEnabled;
        private int _coordinatesLifeTime;
        /// <summary>
        /// Keeps the designer minimum of the timeout, because CheckTimeoutIsOff lowers Minimum to 0
        /// while the timeout is off and must put the original back.
        /// </summary>
        private decimal _timeoutMinimum;
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit dispose; base.Dispose then
            // handles the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds a content panel that holds the help icons, the header labels and a main table.
        /// Two of the table's cells hold nested tables that pair a numeric input with its off box.
        /// Text and placement come from resources. The period allows 0 to 2592000 and the timeout
        /// 30 to 9999, starting at 30.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GpsGroupUserControl));
            this.contentPanel = new System.Windows.Forms.Panel();
            this.loggingIntervalLocalizedHelpIcon = new GH1x00Configurator.Configuration.ControlsEx.LocalizedHelpIcon();
            this.trackLocalizedHelpIcon = new GH1x00Configurator.Configuration.ControlsEx.LocalizedHelpIcon();
            this.separatorLabel = new System.Windows.Forms.Label();
            this.configGroupLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.periodNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.periodOffCheckBox = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.timeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.timeoutOffCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.powerModeNameLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.enableAtStartCheckBox = new System.Windows.Forms.CheckBox();
            this.enableGPSCheckBox = new System.Windows.Forms.CheckBox();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loggingIntervalLocalizedHelpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackLocalizedHelpIcon)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.periodNumericUpDown)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            resources.ApplyResources(this.contentPanel, "contentPanel");
            this.contentPanel.Controls.Add(this.loggingIntervalLocalizedHelpIcon);
            this.contentPanel.Controls.Add(this.trackLocalizedHelpIcon);
            this.contentPanel.Controls.Add(this.separatorLabel);
            this.contentPanel.Controls.Add(this.configGroupLabel);
            this.contentPanel.Controls.Add(this.tableLayoutPanel);
            this.contentPanel.Name = "contentPanel";
            // 
            // loggingIntervalLocalizedHelpIcon
            // 
            resources.ApplyResources(this.loggingIntervalLocalizedHelpIcon, "loggingIntervalLocalizedHelpIcon");
            this.loggingIntervalLocalizedHelpIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.loggingIntervalLocalizedHelpIcon.ImageLocation = null;
            this.loggingIntervalLocalizedHelpIcon.Name = "loggingIntervalLocalizedHelpIcon";
            this.loggingIntervalLocalizedHelpIcon.ResourceStringName = "LoggingIntervalHelpText";
            this.loggingIntervalLocalizedHelpIcon.TabStop = false;
            // 
            // trackLocalizedHelpIcon
            // 
            resources.ApplyResources(this.trackLocalizedHelpIcon, "trackLocalizedHelpIcon");
            this.trackLocalizedHelpIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trackLocalizedHelpIcon.ImageLocation = null;
            this.trackLocalizedHelpIcon.Name = "trackLocalizedHelpIcon";
            this.trackLocalizedHelpIcon.ResourceStringName = "TrackHelpText";
            this.trackLocalizedHelpIcon.TabStop = false;
            // 
            // separatorLabel
            // 
            resources.ApplyResources(this.separatorLabel, "separatorLabel");
            this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.separatorLabel.Name = "separatorLabel";
            // 
            // configGroupLabel
            // 
            resources.ApplyResources(this.configGroupLabel, "configGroupLabel");
            this.configGroupLabel.Name = "configGroupLabel";
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel2, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.label9, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.label5, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.powerModeNameLabel, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.label4, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.label10, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.label17, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.label18, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.label19, 3, 4);
            this.tableLayoutPanel.Controls.Add(this.label11, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.label13, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.label12, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.enableAtStartCheckBox, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.enableGPSCheckBox, 2, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.periodNumericUpDown, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.periodOffCheckBox, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // periodNumericUpDown
            // 
            resources.ApplyResources(this.periodNumericUpDown, "periodNumericUpDown");
            this.periodNumericUpDown.Maximum = new decimal(new int[] {
            2592000,
            0,
            0,
            0});
            this.periodNumericUpDown.Name = "periodNumericUpDown";
            this.periodNumericUpDown.ValueChanged += new System.EventHandler(this.periodNumericUpDown_ValueChanged);
            // 
            // periodOffCheckBox
            // 
            resources.ApplyResources(this.periodOffCheckBox, "periodOffCheckBox");
            this.periodOffCheckBox.Name = "periodOffCheckBox";
            this.periodOffCheckBox.UseVisualStyleBackColor = true;
            this.periodOffCheckBox.CheckedChanged += new System.EventHandler(this.periodOffCheckBox_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.timeoutNumericUpDown, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.timeoutOffCheckBox, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // timeoutNumericUpDown
            // 
            resources.ApplyResources(this.timeoutNumericUpDown, "timeoutNumericUpDown");
            this.timeoutNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.timeoutNumericUpDown.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.timeoutNumericUpDown.Name = "timeoutNumericUpDown";
            this.timeoutNumericUpDown.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.timeoutNumericUpDown.ValueChanged += new System.EventHandler(this.timeoutNumericUpDown_ValueChanged);
            // 
            // timeoutOffCheckBox
            // 
            resources.ApplyResources(this.timeoutOffCheckBox, "timeoutOffCheckBox");
            this.timeoutOffCheckBox.Name = "timeoutOffCheckBox";
            this.timeoutOffCheckBox.UseVisualStyleBackColor = true;
            this.timeoutOffCheckBox.CheckedChanged += new System.EventHandler(this.timeoutOffCheckBox_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // powerModeNameLabel
            // 
            resources.ApplyResources(this.powerModeNameLabel, "powerModeNameLabel");
            this.powerModeNameLabel.Name = "powerModeNameLabel";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // enableAtStartCheckBox
            // 
            resources.ApplyResources(this.enableAtStartCheckBox, "enableAtStartCheckBox");
            this.enableAtStartCheckBox.Name = "enableAtStartCheckBox";
            this.enableAtStartCheckBox.UseVisualStyleBackColor = true;
            this.enableAtStartCheckBox.CheckedChanged += new System.EventHandler(this.enableAtStartCheckBox_CheckedChanged);
            // 
            // enableGPSCheckBox
            // 
            resources.ApplyResources(this.enableGPSCheckBox, "enableGPSCheckBox");
            this.enableGPSCheckBox.Name = "enableGPSCheckBox";
            this.enableGPSCheckBox.UseVisualStyleBackColor = true;
            this.enableGPSCheckBox.CheckedChanged += new System.EventHandler(this.enableGPSCheckBox_CheckedChanged);
            // 
            // GpsGroupUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contentPanel);
            this.Name = "GpsGroupUserControl";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loggingIntervalLocalizedHelpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackLocalizedHelpIcon)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.periodNumericUpDown)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Singleton implementation
        private static GpsGroupUserControl _instance;

        /// <summary>
        /// Created on first access and shared afterwards, so every caller sees the same control and
        /// its state.
        /// </summary>
        public static GpsGroupUserControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GpsGroupUserControl();
                }
                return _instance;
            }
        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        #region Constructors

        public GpsGroupUserControl()
        {
            InitializeComponent();
            // Read right after InitializeComponent so it holds the designer value, 30, before any
            // off-box handling changes Minimum.
            _timeoutMinimum = timeoutNumericUpDown.Minimum;
            // Makes the initial enabled state match the GPS check box before any message is
            // loaded.
            EnableControls(this.enableGPSCheckBox.Checked);

        }
        #endregion

        #region Implementation of IConfigControl

        /// <summary>
        /// The parameters are read by index: 0 GPS on, 1 enable at start, 2 timeout, 3 start, 4
        /// period, 5 coordinates lifetime, 6 geofencing. Assigning to the controls fires their
        /// change handlers, so loading itself sets _changed.
        /// </summary>
        public void Initialize(ConfigMessage configMessage)
        {
            // Only a message with exactly seven parameters is applied; any other count, or null,
            // leaves the controls and the change flag as they are.
            if (configMessage != null && configMessage.Parameters.Count == 7)
            {
                enableGPSCheckBox.Checked = configMessage.Parameters[0].ToBool;
                enableAtStartCheckBox.Checked = configMessage.Parameters[1].ToBool;
                decimal timeOutValue = configMessage.Parameters[2].ToDecimal;
                // The off box is set from the raw value, so a timeout of 0 from the device shows
                // as switched off.
                timeoutOffCheckBox.Checked = (timeOutValue == 0);
                // Example: with a timeout of 0 the box is ticked, Minimum drops to 0, and 0 is
                // then in range and assigned. With a timeout of 20 the box is unticked, Minimum
                // stays 30, and the value becomes 30.
                CheckTimeoutIsOff();
                // Values outside the control's range are not assigned directly, because
                // NumericUpDown rejects values beyond Minimum and Maximum.
                if (timeOutValue <= timeoutNumericUpDown.Maximum && timeOutValue >= timeoutNumericUpDown.Minimum)
                {
                    timeoutNumericUpDown.Value = timeOutValue;
                }
                else
                {
                    timeoutNumericUpDown.Value = timeoutNumericUpDown.Minimum;
                }
                // The start value has no control on this page; it is kept so that GetMessage sends
                // it back unchanged.
                this._start = configMessage.Parameters[3].ToDouble;
                decimal periodValue = configMessage.Parameters[4].ToDecimal;
                // The period is assigned before the off box. Its ValueChanged handler already
                // ticks the off box when the value is 0, so the line below only confirms that
                // state.
                if (periodNumericUpDown.Minimum <= periodValue && periodValue <= periodNumericUpDown.Maximum)
                {
                    periodNumericUpDown.Value = periodValue;
                }
                else
                {
                    // Example: a period of 3000000 is out of range, so 0 is written and the box
                    // gets ticked. The next line unticks the box, because the raw value is not 0.
                    // CheckPeriodIfOff then raises 0 to 60, so the period ends at 60 and the box
                    // stays unticked.
                    periodNumericUpDown.Value = 0;
                }
                periodOffCheckBox.Checked = (periodValue == 0);
                // Enabled is set here as well as in CheckPeriodIfOff, and EnableControls later
                // overrides it when GPS is switched off.
                periodNumericUpDown.Enabled = !periodOffCheckBox.Checked;
                CheckPeriodIfOff();
                // The coordinates lifetime has no control on this page and is passed straight
                // through to GetMessage.
                _coordinatesLifeTime = configMessage.Parameters[5].ToInt32;
                // The setter raises GeofenceEnabledChanged and sets _changed to true. The next
                // step must stay after it so that, for a non-active copy, the message's own flag
                // replaces the one set here.
                GeofencingEnabled = configMessage.Parameters[6].ToBool;
                // For an active copy, _changed stays true after loading, because the
                // GeofencingEnabled setter above always sets it.
                if (!configMessage.ActiveConfigCopy) 
                    _changed = configMessage.Changed;
                // Run last so the enabled state reflects the loaded GPS switch rather than the
                // events fired while loading.
                EnableControls(enableGPSCheckBox.Checked);
            }
        }

        /// <summary>
        /// Check boxes are sent as the ints 1 or 0 and the numeric inputs as decimals, while _start
        /// stays a double. All of them go to ConfigMessageBuilder.Create as objects.
        /// </summary>
        public ConfigMessage GetMessage()
        {
            // The order must match the indices read in Initialize (0 to 6), because the same
            // seven-item layout is read back.
            object[] parameters = 
               {
                   (enableGPSCheckBox.Checked ? 1 : 0),
                   (enableAtStartCheckBox.Checked ? 1 : 0),  
                   timeoutNumericUpDown.Value, 
                    _start,
                   periodNumericUpDown.Value, 
                   _coordinatesLifeTime,
                   (GeofencingEnabled ? 1 : 0)
               };
            var configMessage = ConfigMessageBuilder.Create(ConfigMessageType.GPS, "GPS", parameters);
            // Building the message does not reset the flag; only ClearChanges does.
            configMessage.Changed = _changed;
            return configMessage;
        }

        public void ClearChanges()
        {
            _changed = false;
        }

        /// <summary>
        /// Read-only disables the whole settings table; the help icons sit outside it and stay
        /// usable.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return !this.tableLayoutPanel.Enabled;
            }
            set
            {
                this.tableLayoutPanel.Enabled = !value;
            }
        }
        #endregion

        #region Implementation of IConfigBase
        /// <summary>
        /// Does nothing, because InitializeComponent in the constructor already creates all of the
        /// controls.
        /// </summary>
        public void BuildControls()
        {
        }
        #endregion

        #region Implementation of IHelpKeyword

        public string HelpKeyword
        {
            get { return "GPS"; }
        }

        #endregion

        #region Event Handlers

        private void enableGpsComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void startDayTimeUserControl_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void callForFixMaskedTextBox_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void callForFix2MaskedTextBox_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void startDateTimeUserControl_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }



        private void timeoutNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void periodNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;

            // Setting the period to 0 ticks the off box, and that box's handler then disables the
            // period input.
            periodOffCheckBox.Checked = (periodNumericUpDown.Value == 0);
        }

        private void fixKeepTimeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }
        #endregion

        /// <summary>
        /// Any assignment, even of the same value, marks the page as changed and notifies
        /// subscribers.
        /// </summary>
        public bool GeofencingEnabled
        {
            get { return _geofencingEnabled; }
            set
            {
                _geofencingEnabled = value;
                _changed = true;
                OnGeofenceEnableChanged();
            }
        }
        #region Events
        private event EventHandler<GeofenceEnableChangedEventArgs> _geofenceEnableChanged;

        public event EventHandler<GeofenceEnableChangedEventArgs> GeofenceEnabledChanged
        {
            add { _geofenceEnableChanged += value; }
            remove { _geofenceEnableChanged -= value; }
        }

        /// <summary>
        /// Passes the value just stored, so subscribers get the new state, and nothing is raised
        /// when there are no subscribers.
        /// </summary>
        private void OnGeofenceEnableChanged()
        {
            if (_geofenceEnableChanged != null)
            {
                _geofenceEnableChanged(this, new GeofenceEnableChangedEventArgs(_geofencingEnabled));
            }
        }
        #endregion

        private void coordsLiveTimeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void enableGPSCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _changed = true;
            // Runs on every toggle, so both a user click and a load through Initialize update
            // which inputs are enabled.
            EnableControls(enableGPSCheckBox.Checked);
        }

        private void EnableControls(bool enable)
        {
            // Switching GPS off disables every dependent input. Turning it back on re-enables
            // them, except the period input, which stays disabled while its off box is ticked.
            periodOffCheckBox.Enabled = enableAtStartCheckBox.Enabled = timeoutNumericUpDown.Enabled = timeoutOffCheckBox.Enabled = enable;
            periodNumericUpDown.Enabled = enable && !periodOffCheckBox.Checked;
        }

        private void enableAtStartCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void timeoutOffCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Writing 0 here fires timeoutNumericUpDown_ValueChanged whenever the value changes,
            // so the flag can be set before the next line sets it again.
            CheckTimeoutIsOff();
            _changed = true;
        }

        /// <summary>
        /// Ticking the off box forces the timeout to 0 and locks the input. Unticking it unlocks
        /// the input and restores the normal minimum, raising a value of 0 to that minimum.
        /// </summary>
        private void CheckTimeoutIsOff()
        {
            if (timeoutOffCheckBox.Checked)
            {
                // Minimum has to drop to 0 before Value is set to 0, since NumericUpDown rejects a
                // value below its minimum.
                timeoutNumericUpDown.Minimum = 0;
                if (timeoutNumericUpDown.Value != 0)
                {
                    timeoutNumericUpDown.Value = 0;
                }
                timeoutNumericUpDown.Enabled = false;
            }
            else
            {
                // Restores the saved designer minimum rather than a literal, so the designer's
                // minimum is kept in a single place.
                timeoutNumericUpDown.Minimum = _timeoutMinimum;
                timeoutNumericUpDown.Enabled = true;
            }
        }

        private void periodOffCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // This can loop back through periodNumericUpDown_ValueChanged, which sets the box
            // again. The chain stops because CheckedChanged fires only when the state actually
            // differs.
            CheckPeriodIfOff();
            _changed = true;
        }

        /// <summary>
        /// Unticking the off box while the period is 0 sets it to 60, so the period does not stay
        /// at 0, a value that would immediately re-tick the box through
        /// periodNumericUpDown_ValueChanged.
        /// </summary>
        private void CheckPeriodIfOff()
        {
            periodNumericUpDown.Enabled = !periodOffCheckBox.Checked;
            // With the box ticked, 0 is written. If the value changes, ValueChanged ticks the box,
            // which is already ticked, so no further event follows.
            if (periodOffCheckBox.Checked)
                periodNumericUpDown.Value = 0;
            else if (periodNumericUpDown.Value == 0)
                periodNumericUpDown.Value = 60;
        }

    }
}
