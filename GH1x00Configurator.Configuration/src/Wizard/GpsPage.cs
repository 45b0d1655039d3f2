/*
 * Wizard page for GPS logging and fix settings that binds its numeric boxes and check boxes
 * straight to parameters of the PTS and GPS configuration messages, so edits land in those
 * parameter objects. InitializePage has to run before SetConfigMessages, because the controls
 * exist only after InitializeComponent. The PTS log interval drives an on/off box, where zero
 * means off, and the GPS fix timeout drives an "always" box, where zero means always. Each pair of
 * handlers keeps its box and its value in step without looping. The help icons show the localized
 * help strings of the controls they point to.
 */
using System;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration.Wizard
{
    public class GpsPage : WizardPage
    {
        /// <summary>
        /// The fix timeout range. The upper bound matches the Maximum that InitializeComponent
        /// gives timeoutNumericUpDown.
        /// </summary>
        private const int MIN_FIX_TIMEOUT = 0;
        private const int MAX_FIX_TIMEOUT = 65535;
        /// <summary>
        /// Used by the Parse handler of the logTrackingCheckBox binding.
        /// </summary>
        private const int DEFAULT_FIX_TIMEOUT = 180;

        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Bound to PTS parameter [1], with a Maximum of 2592000. Its ValueChanged keeps
        /// onoffCheckBox in step.
        /// </summary>
        private System.Windows.Forms.NumericUpDown updateIntervalNumericUpDown;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Bound inverted to PTS parameter [3].
        /// </summary>
        private System.Windows.Forms.CheckBox logTrackingCheckBox;
        /// <summary>
        /// Checked exactly when updateIntervalNumericUpDown is above zero. Toggling it sets 60 or
        /// 0.
        /// </summary>
        private System.Windows.Forms.CheckBox onoffCheckBox;

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Bound to GPS parameter [2]. A value of zero shows timeoutAlwaysCheckBox as checked.
        /// </summary>
        private System.Windows.Forms.NumericUpDown timeoutNumericUpDown;
        private System.Windows.Forms.NumericUpDown periodicUpdateNumericUpDown;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox timeoutAlwaysCheckBox;
        /// <summary>
        /// Each icon shows the localizedHelpProvider string of the control InitializeComponent ties
        /// it to. helpIcon3 points at groupBox3 itself.
        /// </summary>
        private GH1x00Configurator.Configuration.ControlsEx.HelpIcon helpIcon1;
        private GH1x00Configurator.Configuration.ControlsEx.HelpIcon helpIcon2;
        private GH1x00Configurator.Configuration.ControlsEx.HelpIcon helpIcon3;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The constructors add no controls, so the page's controls come from InitializePage.
        /// </summary>
        public GpsPage()
            : base()
        {

        }

        public GpsPage(Form owner)
            : base(owner)
        {

        }

        /// <summary>
        /// Runs base.InitializePage first because InitializeComponent adds controls to basePanel
        /// and uses localizedHelpProvider from the base page. The controls exist only after this
        /// call.
        /// </summary>
        protected override void InitializePage()
        {
            base.InitializePage();

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public override void SetConfigMessages(ConfigMessages configMessages)
        {
            // configMessages must not be null, because the lookups below call it directly.
            base.SetConfigMessages(configMessages);

            // get log interval
            ConfigMessage logGpsInterval = configMessages.FindFirstByType(ConfigMessageType.PTS);
            // PTS is one unnumbered section holding the log interval at [1] and the log-while-GPS-off
            // flag at [3]. Binds only when the message has exactly four params. Any other count
            // leaves the earlier binding in place.
            if (logGpsInterval != null && logGpsInterval.Parameters.Count == 4)
            {
                // Clearing before adding lets this method run again for a new set of messages,
                // since a second binding to Value would throw.
                updateIntervalNumericUpDown.DataBindings.Clear();
                updateIntervalNumericUpDown.DataBindings.Add("Value", logGpsInterval.Parameters[1], "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            }

            // get fix parameters: GPS holds the fix timeout at [2] and the period at [4]
            ConfigMessage fixParamsInterval = configMessages.FindFirstByType(ConfigMessageType.GPS);
            // GPS binds only with exactly seven parameters. With any other count both fix boxes
            // keep their earlier bindings and the always box is not resynced.
            if (fixParamsInterval != null && fixParamsInterval.Parameters.Count == 7)
            {
                periodicUpdateNumericUpDown.DataBindings.Clear();
                // Uses the default update mode, so this value is written back on validation, not
                // on every change.
                periodicUpdateNumericUpDown.DataBindings.Add("Value", fixParamsInterval.Parameters[4], "Value");

                timeoutNumericUpDown.DataBindings.Clear();
                // OnPropertyChanged writes each change of the box into the parameter at once.
                timeoutNumericUpDown.DataBindings.Add("Value", fixParamsInterval.Parameters[2], "Value", false, DataSourceUpdateMode.OnPropertyChanged);

                // Syncs the "always" box explicitly, because binding an equal value raises no
                // ValueChanged.
                UpdateTimeoutAlwaysValue();
            }

            // get log gps off param
            ConfigMessage logTrackingParam = configMessages.FindFirstByType(ConfigMessageType.PTS);
            // The same PTS message is looked up again, under the same four-parameter check.
            if (logTrackingParam != null && logTrackingParam.Parameters.Count == 4)
            {
                Binding b = new Binding("Checked", logTrackingParam.Parameters[3], "Value");
                // Format maps parameter to box: 0 gives checked, and any nonzero value such as 180
                // or 5 gives unchecked.
                b.Format += new ConvertEventHandler(delegate(Object sender, ConvertEventArgs e) {
                    int val = Convert.ToInt32(e.Value);
                    e.Value = (val == 0);
                });
                b.Parse += new ConvertEventHandler(delegate(Object sender, ConvertEventArgs e)
                {
                    // The mapping is inverted. A stored 0 shows as checked, and unchecking writes
                    // DEFAULT_FIX_TIMEOUT (180). A stored nonzero value other than 180 shows
                    // unchecked and stays unchanged until the box is toggled.
                    e.Value = (bool)e.Value ? 0 : DEFAULT_FIX_TIMEOUT; // DEFAULT
                });
                // Clear first, because a second binding to "Checked" throws when this method runs
                // again.
                logTrackingCheckBox.DataBindings.Clear();
                logTrackingCheckBox.DataBindings.Add(b);
                // Index 0 is b, since the collection was just cleared.
                logTrackingCheckBox.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            }

            // Check On/Off checkbox value
            CheckOnOffValue();
        }

        /// <summary>
        /// This also fires when a binding pushes a loaded value that differs, so the on/off box
        /// follows data from the message.
        /// </summary>
        private void updateIntervalNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Update On/Off checkbox value
            CheckOnOffValue();
        }

        /// <summary>
        /// Example: with the interval at 0, checking the box makes CheckOnOff set 60, and
        /// CheckOnOffValue then sets Checked to true, which is already its state.
        /// </summary>
        private void onoffCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckOnOff();
        }

        private void CheckOnOff()
        {
            // Value is set only when it disagrees with the Checked state. Setting it raises
            // ValueChanged, which calls CheckOnOffValue. The loop stops because 60 and 0 already
            // agree with the Checked state, so CheckedChanged does not fire again.
            if (onoffCheckBox.Checked != (updateIntervalNumericUpDown.Value > 0))
                updateIntervalNumericUpDown.Value = onoffCheckBox.Checked ? 60 : 0;
            // Off disables the interval box, so the check box is then the only way to turn logging
            // back on.
            updateIntervalNumericUpDown.Enabled = onoffCheckBox.Checked;
        }

        /// <summary>
        /// Runs after every binding and on each change of the interval.
        /// </summary>
        private void CheckOnOffValue()
        {
            // A zero interval means off.
            onoffCheckBox.Checked = (updateIntervalNumericUpDown.Value > 0);
        }

        private void UpdateTimeoutAlways()
        {
            // Same pairing as CheckOnOff: 0 means "always", and unchecking sets 1, only when the
            // value disagrees with the box. Each handler writes a value consistent with the other,
            // so the events do not cycle.
            if (timeoutAlwaysCheckBox.Checked != (timeoutNumericUpDown.Value == 0))
                timeoutNumericUpDown.Value = timeoutAlwaysCheckBox.Checked ? 0 : 1;
            // "Always" disables the timeout box. Example: at 0 with the box checked, the box stays
            // disabled at 0, and unchecking sets 1 and enables it.
            timeoutNumericUpDown.Enabled = !timeoutAlwaysCheckBox.Checked;
        }

        private void UpdateTimeoutAlwaysValue()
        {
            // Setting Checked to its current state raises no CheckedChanged, so
            // UpdateTimeoutAlways runs only on a real switch.
            timeoutAlwaysCheckBox.Checked = timeoutNumericUpDown.Value == 0;
        }

        private void timeoutAlwaysCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // A user toggle also rewrites the bound timeout through the value it sets.
            UpdateTimeoutAlways();
        }

        private void timeoutNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // This also runs when the OnPropertyChanged binding loads a different timeout.
            UpdateTimeoutAlwaysValue();
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, and base.Dispose then disposes
            // the page and its child controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GpsPage));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.helpIcon2 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.logTrackingCheckBox = new System.Windows.Forms.CheckBox();
            this.helpIcon1 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.updateIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.onoffCheckBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.helpIcon3 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.timeoutAlwaysCheckBox = new System.Windows.Forms.CheckBox();
            this.timeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.periodicUpdateNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.basePanel.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateIntervalNumericUpDown)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodicUpdateNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.AccessibleDescription = null;
            this.basePanel.AccessibleName = null;
            resources.ApplyResources(this.basePanel, "basePanel");
            this.basePanel.BackgroundImage = null;
            this.basePanel.Controls.Add(this.groupBox3);
            this.basePanel.Controls.Add(this.groupBox2);
            this.basePanel.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.basePanel, null);
            this.localizedHelpProvider.SetHelpNavigator(this.basePanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("basePanel.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.basePanel, null);
            this.localizedHelpProvider.SetShowHelp(this.basePanel, ((bool)(resources.GetObject("basePanel.ShowHelp"))));
            // 
            // titleLabel
            // 
            this.titleLabel.AccessibleDescription = null;
            this.titleLabel.AccessibleName = null;
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.localizedHelpProvider.SetHelpKeyword(this.titleLabel, null);
            this.localizedHelpProvider.SetHelpNavigator(this.titleLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("titleLabel.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.titleLabel, null);
            this.localizedHelpProvider.SetShowHelp(this.titleLabel, ((bool)(resources.GetObject("titleLabel.ShowHelp"))));
            this.localizedHelpProvider.HelpNamespace = null;
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.helpIcon2);
            this.groupBox2.Controls.Add(this.helpIcon1);
            this.groupBox2.Controls.Add(this.logTrackingCheckBox);
            this.groupBox2.Controls.Add(this.onoffCheckBox);
            this.groupBox2.Controls.Add(this.updateIntervalNumericUpDown);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.groupBox2, null);
            this.localizedHelpProvider.SetHelpNavigator(this.groupBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox2.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.groupBox2, null);
            this.groupBox2.Name = "groupBox2";
            this.localizedHelpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.groupBox2.TabStop = false;
            // 
            // helpIcon2
            // 
            this.helpIcon2.AccessibleDescription = null;
            this.helpIcon2.AccessibleName = null;
            resources.ApplyResources(this.helpIcon2, "helpIcon2");
            this.helpIcon2.AssociatedControl = this.logTrackingCheckBox;
            this.helpIcon2.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon2.BackgroundImage = null;
            this.helpIcon2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpIcon2.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.helpIcon2, null);
            this.localizedHelpProvider.SetHelpNavigator(this.helpIcon2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("helpIcon2.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.helpIcon2, null);
            this.helpIcon2.ImageLocation = null;
            this.helpIcon2.Name = "helpIcon2";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon2, ((bool)(resources.GetObject("helpIcon2.ShowHelp"))));
            this.helpIcon2.TabStop = false;
            // 
            // logTrackingCheckBox
            // 
            this.logTrackingCheckBox.AccessibleDescription = null;
            this.logTrackingCheckBox.AccessibleName = null;
            resources.ApplyResources(this.logTrackingCheckBox, "logTrackingCheckBox");
            this.logTrackingCheckBox.BackgroundImage = null;
            this.logTrackingCheckBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.logTrackingCheckBox, null);
            this.localizedHelpProvider.SetHelpNavigator(this.logTrackingCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("logTrackingCheckBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.logTrackingCheckBox, resources.GetString("logTrackingCheckBox.HelpString"));
            this.logTrackingCheckBox.Name = "logTrackingCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.logTrackingCheckBox, ((bool)(resources.GetObject("logTrackingCheckBox.ShowHelp"))));
            this.logTrackingCheckBox.UseVisualStyleBackColor = true;
            // 
            // helpIcon1
            // 
            this.helpIcon1.AccessibleDescription = null;
            this.helpIcon1.AccessibleName = null;
            resources.ApplyResources(this.helpIcon1, "helpIcon1");
            this.helpIcon1.AssociatedControl = this.updateIntervalNumericUpDown;
            this.helpIcon1.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon1.BackgroundImage = null;
            this.helpIcon1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpIcon1.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.helpIcon1, null);
            this.localizedHelpProvider.SetHelpNavigator(this.helpIcon1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("helpIcon1.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.helpIcon1, null);
            this.helpIcon1.ImageLocation = null;
            this.helpIcon1.Name = "helpIcon1";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon1, ((bool)(resources.GetObject("helpIcon1.ShowHelp"))));
            this.helpIcon1.TabStop = false;
            // 
            // updateIntervalNumericUpDown
            // 
            this.updateIntervalNumericUpDown.AccessibleDescription = null;
            this.updateIntervalNumericUpDown.AccessibleName = null;
            resources.ApplyResources(this.updateIntervalNumericUpDown, "updateIntervalNumericUpDown");
            this.updateIntervalNumericUpDown.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.updateIntervalNumericUpDown, null);
            this.localizedHelpProvider.SetHelpNavigator(this.updateIntervalNumericUpDown, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("updateIntervalNumericUpDown.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.updateIntervalNumericUpDown, resources.GetString("updateIntervalNumericUpDown.HelpString"));
            this.updateIntervalNumericUpDown.Maximum = new decimal(new int[] {
            2592000,
            0,
            0,
            0});
            this.updateIntervalNumericUpDown.Name = "updateIntervalNumericUpDown";
            this.localizedHelpProvider.SetShowHelp(this.updateIntervalNumericUpDown, ((bool)(resources.GetObject("updateIntervalNumericUpDown.ShowHelp"))));
            this.updateIntervalNumericUpDown.ValueChanged += new System.EventHandler(this.updateIntervalNumericUpDown_ValueChanged);
            // 
            // onoffCheckBox
            // 
            this.onoffCheckBox.AccessibleDescription = null;
            this.onoffCheckBox.AccessibleName = null;
            resources.ApplyResources(this.onoffCheckBox, "onoffCheckBox");
            this.onoffCheckBox.BackgroundImage = null;
            this.onoffCheckBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.onoffCheckBox, null);
            this.localizedHelpProvider.SetHelpNavigator(this.onoffCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("onoffCheckBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.onoffCheckBox, null);
            this.onoffCheckBox.Name = "onoffCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.onoffCheckBox, ((bool)(resources.GetObject("onoffCheckBox.ShowHelp"))));
            this.onoffCheckBox.UseVisualStyleBackColor = true;
            this.onoffCheckBox.CheckedChanged += new System.EventHandler(this.onoffCheckBox_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label5, null);
            this.localizedHelpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label5, null);
            this.label5.Name = "label5";
            this.localizedHelpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add(this.helpIcon3);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.timeoutAlwaysCheckBox);
            this.groupBox3.Controls.Add(this.timeoutNumericUpDown);
            this.groupBox3.Controls.Add(this.periodicUpdateNumericUpDown);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.groupBox3, null);
            this.localizedHelpProvider.SetHelpNavigator(this.groupBox3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox3.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.groupBox3, resources.GetString("groupBox3.HelpString"));
            this.groupBox3.Name = "groupBox3";
            this.localizedHelpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.groupBox3.TabStop = false;
            // 
            // helpIcon3
            // 
            this.helpIcon3.AccessibleDescription = null;
            this.helpIcon3.AccessibleName = null;
            resources.ApplyResources(this.helpIcon3, "helpIcon3");
            this.helpIcon3.AssociatedControl = this.groupBox3;
            this.helpIcon3.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon3.BackgroundImage = null;
            this.helpIcon3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpIcon3.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.helpIcon3, null);
            this.localizedHelpProvider.SetHelpNavigator(this.helpIcon3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("helpIcon3.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.helpIcon3, null);
            this.helpIcon3.ImageLocation = null;
            this.helpIcon3.Name = "helpIcon3";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon3, ((bool)(resources.GetObject("helpIcon3.ShowHelp"))));
            this.helpIcon3.TabStop = false;
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label8, null);
            this.localizedHelpProvider.SetHelpNavigator(this.label8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label8.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label8, null);
            this.label8.Name = "label8";
            this.localizedHelpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label7, null);
            this.localizedHelpProvider.SetHelpNavigator(this.label7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label7.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label7, null);
            this.label7.Name = "label7";
            this.localizedHelpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            // 
            // timeoutAlwaysCheckBox
            // 
            this.timeoutAlwaysCheckBox.AccessibleDescription = null;
            this.timeoutAlwaysCheckBox.AccessibleName = null;
            resources.ApplyResources(this.timeoutAlwaysCheckBox, "timeoutAlwaysCheckBox");
            this.timeoutAlwaysCheckBox.BackgroundImage = null;
            this.timeoutAlwaysCheckBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.timeoutAlwaysCheckBox, null);
            this.localizedHelpProvider.SetHelpNavigator(this.timeoutAlwaysCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("timeoutAlwaysCheckBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.timeoutAlwaysCheckBox, null);
            this.timeoutAlwaysCheckBox.Name = "timeoutAlwaysCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.timeoutAlwaysCheckBox, ((bool)(resources.GetObject("timeoutAlwaysCheckBox.ShowHelp"))));
            this.timeoutAlwaysCheckBox.UseVisualStyleBackColor = true;
            this.timeoutAlwaysCheckBox.CheckedChanged += new System.EventHandler(this.timeoutAlwaysCheckBox_CheckedChanged);
            // 
            // timeoutNumericUpDown
            // 
            this.timeoutNumericUpDown.AccessibleDescription = null;
            this.timeoutNumericUpDown.AccessibleName = null;
            resources.ApplyResources(this.timeoutNumericUpDown, "timeoutNumericUpDown");
            this.timeoutNumericUpDown.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.timeoutNumericUpDown, null);
            this.localizedHelpProvider.SetHelpNavigator(this.timeoutNumericUpDown, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("timeoutNumericUpDown.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.timeoutNumericUpDown, null);
            this.timeoutNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.timeoutNumericUpDown.Name = "timeoutNumericUpDown";
            this.localizedHelpProvider.SetShowHelp(this.timeoutNumericUpDown, ((bool)(resources.GetObject("timeoutNumericUpDown.ShowHelp"))));
            this.timeoutNumericUpDown.ValueChanged += new System.EventHandler(this.timeoutNumericUpDown_ValueChanged);
            // 
            // periodicUpdateNumericUpDown
            // 
            this.periodicUpdateNumericUpDown.AccessibleDescription = null;
            this.periodicUpdateNumericUpDown.AccessibleName = null;
            resources.ApplyResources(this.periodicUpdateNumericUpDown, "periodicUpdateNumericUpDown");
            this.periodicUpdateNumericUpDown.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.periodicUpdateNumericUpDown, null);
            this.localizedHelpProvider.SetHelpNavigator(this.periodicUpdateNumericUpDown, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("periodicUpdateNumericUpDown.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.periodicUpdateNumericUpDown, null);
            this.periodicUpdateNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.periodicUpdateNumericUpDown.Name = "periodicUpdateNumericUpDown";
            this.localizedHelpProvider.SetShowHelp(this.periodicUpdateNumericUpDown, ((bool)(resources.GetObject("periodicUpdateNumericUpDown.ShowHelp"))));
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label3, null);
            this.localizedHelpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label3, null);
            this.label3.Name = "label3";
            this.localizedHelpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label2, null);
            this.localizedHelpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label2, null);
            this.label2.Name = "label2";
            this.localizedHelpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // GpsPage
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this, null);
            this.localizedHelpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this, null);
            this.Name = "GpsPage";
            this.localizedHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.basePanel.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateIntervalNumericUpDown)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodicUpdateNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
