/*
 * Wizard page for position fix settings: a checkbox turns two phone-number boxes on or off, and a
 * numeric box edits an update interval taken from the configuration. InitializePage builds the
 * controls and then ticks the checkbox, whose CheckedChanged handler sets the boxes' enabled
 * state. SetConfigMessages binds the numeric box to the first GPS message when that message has
 * seven parameters. Each phone box is checked by a Validating handler that shows an error icon,
 * and a Validated handler that removes it.
 */
using System;
using System.Windows.Forms;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration.Wizard
{
    /// <summary>
    /// Position fix page. The update interval is bound to the fifth GpsStatus parameter, and the
    /// two phone numbers are checked on leaving each box.
    /// </summary>
    public class FixPage : WizardPage
    {
        private Label label1;
        private CheckBox fixCheckBox;
        private Label label3;
        private Label label2;
        private TextBox num2TextBox;
        private TextBox num1TextBox;
        private Label label6;
        private Label label5;
        private NumericUpDown updateIntervalNumericUpDown;
        private Label label4;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        /// <summary>
        /// Created with the components container, so Dispose releases it with that container.
        /// </summary>
        private System.Windows.Forms.ErrorProvider phoneErrorProvider;
        private Configuration.ControlsEx.HelpIcon helpIcon1;

        /// <summary>
        /// Disposes only the designer container here; everything else is left to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixPage));
            this.fixCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.num1TextBox = new System.Windows.Forms.TextBox();
            this.num2TextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.updateIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.helpIcon1 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.phoneErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.basePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateIntervalNumericUpDown)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon1)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phoneErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.Controls.Add(this.groupBox2);
            this.basePanel.Controls.Add(this.groupBox1);
            this.localizedHelpProvider.SetShowHelp(this.basePanel, ((bool)(resources.GetObject("basePanel.ShowHelp"))));
            resources.ApplyResources(this.basePanel, "basePanel");
            // 
            // titleLabel
            // 
            this.localizedHelpProvider.SetShowHelp(this.titleLabel, ((bool)(resources.GetObject("titleLabel.ShowHelp"))));
            resources.ApplyResources(this.titleLabel, "titleLabel");
            // 
            // fixCheckBox
            // 
            resources.ApplyResources(this.fixCheckBox, "fixCheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.fixCheckBox, resources.GetString("fixCheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.fixCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("fixCheckBox.HelpNavigator"))));
            this.fixCheckBox.Name = "fixCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.fixCheckBox, ((bool)(resources.GetObject("fixCheckBox.ShowHelp"))));
            this.fixCheckBox.UseVisualStyleBackColor = true;
            this.fixCheckBox.CheckedChanged += new System.EventHandler(this.fixCheckBox_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.localizedHelpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.label1.Name = "label1";
            this.localizedHelpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // num1TextBox
            // 
            resources.ApplyResources(this.num1TextBox, "num1TextBox");
            this.num1TextBox.Name = "num1TextBox";
            this.localizedHelpProvider.SetShowHelp(this.num1TextBox, ((bool)(resources.GetObject("num1TextBox.ShowHelp"))));
            this.num1TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.num1TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // num2TextBox
            // 
            resources.ApplyResources(this.num2TextBox, "num2TextBox");
            this.num2TextBox.Name = "num2TextBox";
            this.localizedHelpProvider.SetShowHelp(this.num2TextBox, ((bool)(resources.GetObject("num2TextBox.ShowHelp"))));
            this.num2TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.num2TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label2.Name = "label2";
            this.localizedHelpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.localizedHelpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.localizedHelpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // updateIntervalNumericUpDown
            // 
            resources.ApplyResources(this.updateIntervalNumericUpDown, "updateIntervalNumericUpDown");
            this.updateIntervalNumericUpDown.Maximum = new decimal(new int[] {
            2592000,
            0,
            0,
            0});
            this.updateIntervalNumericUpDown.Name = "updateIntervalNumericUpDown";
            this.localizedHelpProvider.SetShowHelp(this.updateIntervalNumericUpDown, ((bool)(resources.GetObject("updateIntervalNumericUpDown.ShowHelp"))));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.localizedHelpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.localizedHelpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.helpIcon1);
            this.groupBox1.Controls.Add(this.fixCheckBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.num1TextBox);
            this.groupBox1.Controls.Add(this.num2TextBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.localizedHelpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            // 
            // helpIcon1
            // 
            this.helpIcon1.AssociatedControl = this.label1;
            this.helpIcon1.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.helpIcon1, "helpIcon1");
            this.helpIcon1.Name = "helpIcon1";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon1, ((bool)(resources.GetObject("helpIcon1.ShowHelp"))));
            this.helpIcon1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.updateIntervalNumericUpDown);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.localizedHelpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.groupBox2.TabStop = false;
            // 
            // phoneErrorProvider
            // 
            this.phoneErrorProvider.ContainerControl = this;
            // 
            // FixPage
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "FixPage";
            this.localizedHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.basePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.updateIntervalNumericUpDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phoneErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds no controls; they are created in InitializePage.
        /// </summary>
        public FixPage()
        {
        }

        public FixPage(Form owner) : base(owner)
        {
        }

        protected override void InitializePage()
        {
            base.InitializePage();
            // InitializeComponent adds controls to basePanel and sets help on
            // localizedHelpProvider, both from the base class, so it runs after
            // base.InitializePage.
            InitializeComponent();

            // A change in Checked raises CheckedChanged, which sets the boxes' enabled state
            // through CheckFixEnabled.
            fixCheckBox.Checked = true;
        }

        public override void SetConfigMessages(ConfigMessages configMessages)
        {
            base.SetConfigMessages(configMessages);

            // If no GPS message is found, any binding from an earlier call stays in place.
            ConfigMessage fixMessage = configMessages.FindFirstByType(ConfigMessageType.GPS);

            // Uses the same seven-parameter GpsStatus check as the GPS page. Index 4 holds the
            // update interval.
            if ((fixMessage != null) && (fixMessage.Parameters.Count == 7))
            {
                // Cleared first so repeated calls do not bind "Value" twice.
                updateIntervalNumericUpDown.DataBindings.Clear();
                // With Parameters[4].Value at 60 the box shows 60, and edits in the box are
                // written back to that parameter.
                updateIntervalNumericUpDown.DataBindings.Add("Value", fixMessage.Parameters[4], "Value");
            }
        }

        private void fixCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckFixEnabled();
        }

        private void CheckFixEnabled()
        {
            if (fixCheckBox.Checked)
            {
                num1TextBox.Enabled = true;
                num2TextBox.Enabled = true;
            }
            else
            {
                // Both numbers are cleared before the boxes are disabled, so a switched-off fix
                // keeps no numbers.
                num1TextBox.Text = string.Empty;
                num1TextBox.Enabled = false;
                num2TextBox.Text = string.Empty;
                num2TextBox.Enabled = false;
            }
        }

        private void numTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both phone boxes share this handler, so the sender is whichever box is losing focus.
            if (!PhoneNumberValidator.IsValid(sender as TextBox, true))
            {
                phoneErrorProvider.SetIconAlignment((Control)sender, ErrorIconAlignment.MiddleRight);
                phoneErrorProvider.SetError((Control)sender, "Invalid phone number");
                // Cancelling keeps focus in the box until the number passes the check.
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Both phone boxes share this handler, so each clears only its own icon.
        /// </summary>
        private void numTextBox_Validated(object sender, EventArgs e)
        {
            // Runs only when Validating was not cancelled, so this removes any earlier error icon.
            phoneErrorProvider.SetError((Control)sender, string.Empty);
        }
    }
}
