/*
 * Binds a PIN and up to five call-in phone numbers from configuration messages to the controls of
 * one wizard page. InitializePage builds the controls, and it must run before SetConfigMessages,
 * which binds the Main and GSM message parameters to those controls and replaces earlier bindings.
 * After binding, the numbers are checked on Validating and their error icons are cleared on
 * Validated. The checkbox's CheckedChanged event and the end of SetConfigMessages both make the
 * number boxes read-only or editable to match the checkbox.
 */
using System;
using System.Windows.Forms;

using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration.Wizard
{
    public class SecurityPage : WizardPage
    {
        public SecurityPage()
            : base()
        {
        }

        /// <summary>
        /// Passes the owner form to the base page; the parameterless overload passes nothing.
        /// </summary>
        public SecurityPage(Form owner)
            : base(owner)
        {
        }

        protected override void InitializePage()
        {
            // InitializeComponent adds controls to basePanel and sets up titleLabel and
            // localizedHelpProvider, none of which this class creates, so the base setup runs
            // first.
            base.InitializePage();
            InitializeComponent();
        }

        public override void SetConfigMessages(ConfigMessages configMessages)
        {
            base.SetConfigMessages(configMessages);

            // FindFirstByType can return null, so each message is null-checked before any binding;
            // with neither message present no control is bound.
            ConfigMessage passwordMessage = configMessages.FindFirstByType(ConfigMessageType.Main);
            // The PIN is bound only when the message has exactly 9 parameters, taken from
            // Params[4]. With any other count the box keeps whatever binding it had before.
            if (passwordMessage != null && passwordMessage.Parameters.Count == 9)
            {
                // SetConfigMessages can be called again. Windows Forms throws if two bindings
                // target the same property, so each control's bindings are cleared before
                // rebinding.
                pinMaskedTextBox.DataBindings.Clear();
                pinMaskedTextBox.DataBindings.Add("Text", passwordMessage.Parameters[4], "Value", false, DataSourceUpdateMode.OnPropertyChanged);

                // Moving focus here raises the box's Enter handler, which places the caret after
                // the trimmed PIN.
                pinMaskedTextBox.Focus();
            }

            ConfigMessage configMessage = configMessages.FindFirstByType(ConfigMessageType.GSM);
            // The GSM message must have exactly 16 parameters: Params[1] is the call authorization
            // flag and Params[6] to Params[10] are call-in numbers 1 to 5. With any other count
            // nothing here is rebound.
            if (configMessage != null && configMessage.Parameters.Count == 16)
            {
                enableSecurityCheckBox.DataBindings.Clear();
                // The parameter holds the flag as a string, so Format and Parse convert between it
                // and Checked. For example, "0" shows unchecked, "1" or "2" shows checked, and a
                // checked box writes back "1".
                Binding binding = new Binding("Checked", configMessage.Parameters[1], "Value");
                binding.Format += new ConvertEventHandler(Boolean_Format);
                binding.Parse += new ConvertEventHandler(Boolean_Parse);
                binding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                enableSecurityCheckBox.DataBindings.Add(binding);

                num1TextBox.DataBindings.Clear();
                // The numbers use the default update mode, so the parameter changes when the box
                // validates. The PIN and the flag update on every change.
                num1TextBox.DataBindings.Add("Text", configMessage.Parameters[6], "Value");

                num2TextBox.DataBindings.Clear();
                num2TextBox.DataBindings.Add("Text", configMessage.Parameters[7], "Value");

                num3TextBox.DataBindings.Clear();
                num3TextBox.DataBindings.Add("Text", configMessage.Parameters[8], "Value");

                num4TextBox.DataBindings.Clear();
                num4TextBox.DataBindings.Add("Text", configMessage.Parameters[9], "Value");

                num5TextBox.DataBindings.Clear();
                num5TextBox.DataBindings.Add("Text", configMessage.Parameters[10], "Value");

                // Passes the Validating handler and the five number boxes to the base class, after
                // all their bindings exist.
                CheckAfterBindings(numTextBox_Validating, num1TextBox, num2TextBox, num3TextBox, num4TextBox, num5TextBox);

                // Setting Checked to the value it already has raises no CheckedChanged, so the
                // read-only state is refreshed explicitly.
                UpdateSMSBoxState();
            }
        }

        #region Phone validating
        
        private void numTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            if (!PhoneNumberValidator.IsValid(textBox, true))
            {
                // The icon is placed to the right of the box being checked, not of the whole page.
                phoneErrorProvider.SetIconAlignment(textBox, ErrorIconAlignment.MiddleRight);
                phoneErrorProvider.SetError(textBox, Properties.Resources.InvalidPhoneNumMsg);
                // Cancelling keeps focus in the box until the number passes the check.
                e.Cancel = true;
            }
        }

        private void numTextBox_Validated(object sender, EventArgs e)
        {
            // An empty error string removes the icon that the Validating handler set on this box.
            phoneErrorProvider.SetError((Control)sender, String.Empty);
        }

        #endregion

        #region MaskedTextBox like behaviour
        /// <summary>
        /// Puts the caret after the trimmed text, so typing continues the PIN. For example, "12  "
        /// puts the caret at 2.
        /// </summary>
        private void pinMaskedTextBox_Enter(object sender, EventArgs e)
        {
            pinMaskedTextBox.SelectionStart = pinMaskedTextBox.Text.Trim().Length;
            pinMaskedTextBox.SelectionLength = 0;
        }
        #endregion

        /// <summary>
        /// Unchecking the flag makes all five number boxes read-only but leaves them visible.
        /// </summary>
        private void UpdateSMSBoxState()
        {
            // Holds the same five boxes that are bound to GSM Params[6] to Params[10], in order.
            TextBox[] numTextBoxes = { 
                                         num1TextBox, 
                                         num2TextBox,
                                         num3TextBox,
                                         num4TextBox,
                                         num5TextBox
                                     };

            bool enable;
            foreach (TextBox textBox in numTextBoxes)
            {
                // The read-only state is the inverse of Checked, so a checked box, for example,
                // makes all five boxes editable.
                textBox.ReadOnly = !(enable = enableSecurityCheckBox.Checked);
            }
        }

        #region enableSecurityCheckBox handlers

        private void enableSecurityCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every user or binding change of Checked, so the number boxes follow the flag
            // at once.
            UpdateSMSBoxState();
        }

        private void Boolean_Parse(object sender, ConvertEventArgs e)
        {
            // Converts only bool to string. Any other pair passes through unchanged.
            if (e.DesiredType != typeof(string) || e.Value.GetType() != typeof(bool))
                return;

            // For example, true writes "1" and false writes "0", so any nonzero value read from
            // the device is saved back as "1".
            e.Value = (bool)e.Value ? "1" : "0";
        }

        private void Boolean_Format(object sender, ConvertEventArgs e)
        {
            // Converts only string to bool, and only when the control asks for bool; any other
            // pair passes through unchanged.
            if (e.DesiredType != typeof(bool) || e.Value.GetType() != typeof(string))
                return;

            // Any integer string other than zero shows as checked, so "-1" gives true. A string
            // that is not an integer makes int.Parse throw instead of returning a value.
            e.Value = int.Parse(e.Value.ToString()) == 0 ? false : true;

        }

        #endregion

        #region Designer part
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds phoneErrorProvider, so disposing it releases the error provider
            // along with the page.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityPage));
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.num5TextBox = new System.Windows.Forms.TextBox();
            this.num4TextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.num3TextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.num2TextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.num1TextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.helpIconPin = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.pinMaskedTextBox = new System.Windows.Forms.MaskedTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.helpIconEnable = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.enableSecurityCheckBox = new System.Windows.Forms.CheckBox();
            this.phoneErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.basePanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIconPin)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIconEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.AccessibleDescription = null;
            this.basePanel.AccessibleName = null;
            resources.ApplyResources(this.basePanel, "basePanel");
            this.basePanel.BackgroundImage = null;
            this.basePanel.Controls.Add(this.groupBox2);
            this.basePanel.Controls.Add(this.groupBox1);
            this.phoneErrorProvider.SetError(this.basePanel, resources.GetString("basePanel.Error"));
            this.basePanel.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.basePanel, null);
            this.localizedHelpProvider.SetHelpNavigator(this.basePanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("basePanel.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.basePanel, null);
            this.phoneErrorProvider.SetIconAlignment(this.basePanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("basePanel.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.basePanel, ((int)(resources.GetObject("basePanel.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.basePanel, ((bool)(resources.GetObject("basePanel.ShowHelp"))));
            // 
            // titleLabel
            // 
            this.titleLabel.AccessibleDescription = null;
            this.titleLabel.AccessibleName = null;
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.phoneErrorProvider.SetError(this.titleLabel, resources.GetString("titleLabel.Error"));
            this.localizedHelpProvider.SetHelpKeyword(this.titleLabel, null);
            this.localizedHelpProvider.SetHelpNavigator(this.titleLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("titleLabel.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.titleLabel, null);
            this.phoneErrorProvider.SetIconAlignment(this.titleLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("titleLabel.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.titleLabel, ((int)(resources.GetObject("titleLabel.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.titleLabel, ((bool)(resources.GetObject("titleLabel.ShowHelp"))));
            // 
            // localizedHelpProvider
            // 
            this.localizedHelpProvider.HelpNamespace = null;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.phoneErrorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.label1.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label1, null);
            this.label1.Name = "label1";
            this.localizedHelpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label1, null);
            this.phoneErrorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.phoneErrorProvider.SetError(this.label8, resources.GetString("label8.Error"));
            this.label8.Font = null;
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.localizedHelpProvider.SetHelpKeyword(this.label8, null);
            this.label8.Name = "label8";
            this.localizedHelpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.localizedHelpProvider.SetHelpNavigator(this.label8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label8.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label8, null);
            this.phoneErrorProvider.SetIconAlignment(this.label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.label8, ((int)(resources.GetObject("label8.IconPadding"))));
            // 
            // num5TextBox
            // 
            this.num5TextBox.AccessibleDescription = null;
            this.num5TextBox.AccessibleName = null;
            resources.ApplyResources(this.num5TextBox, "num5TextBox");
            this.num5TextBox.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.num5TextBox, resources.GetString("num5TextBox.Error"));
            this.num5TextBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.num5TextBox, resources.GetString("num5TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.num5TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("num5TextBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.num5TextBox, null);
            this.phoneErrorProvider.SetIconAlignment(this.num5TextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("num5TextBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.num5TextBox, ((int)(resources.GetObject("num5TextBox.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.num5TextBox, ((bool)(resources.GetObject("num5TextBox.ShowHelp"))));
            this.num5TextBox.Name = "num5TextBox";
            this.num5TextBox.Validated += new EventHandler(this.numTextBox_Validated);
            this.num5TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // num4TextBox
            // 
            this.num4TextBox.AccessibleDescription = null;
            this.num4TextBox.AccessibleName = null;
            resources.ApplyResources(this.num4TextBox, "num4TextBox");
            this.num4TextBox.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.num4TextBox, resources.GetString("num4TextBox.Error"));
            this.num4TextBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.num4TextBox, resources.GetString("num4TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.num4TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("num4TextBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.num4TextBox, null);
            this.phoneErrorProvider.SetIconAlignment(this.num4TextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("num4TextBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.num4TextBox, ((int)(resources.GetObject("num4TextBox.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.num4TextBox, ((bool)(resources.GetObject("num4TextBox.ShowHelp"))));
            this.num4TextBox.Name = "num4TextBox";
            this.num4TextBox.Validated += new EventHandler(this.numTextBox_Validated);
            this.num4TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.phoneErrorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.label2.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label2, null);
            this.label2.Name = "label2";
            this.localizedHelpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label2, null);
            this.phoneErrorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // num3TextBox
            // 
            this.num3TextBox.AccessibleDescription = null;
            this.num3TextBox.AccessibleName = null;
            resources.ApplyResources(this.num3TextBox, "num3TextBox");
            this.num3TextBox.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.num3TextBox, resources.GetString("num3TextBox.Error"));
            this.num3TextBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.num3TextBox, resources.GetString("num3TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.num3TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("num3TextBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.num3TextBox, null);
            this.phoneErrorProvider.SetIconAlignment(this.num3TextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("num3TextBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.num3TextBox, ((int)(resources.GetObject("num3TextBox.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.num3TextBox, ((bool)(resources.GetObject("num3TextBox.ShowHelp"))));
            this.num3TextBox.Name = "num3TextBox";
            this.num3TextBox.Validated += new EventHandler(this.numTextBox_Validated);
            this.num3TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.phoneErrorProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.label3.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label3, null);
            this.label3.Name = "label3";
            this.localizedHelpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label3, null);
            this.phoneErrorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // num2TextBox
            // 
            this.num2TextBox.AccessibleDescription = null;
            this.num2TextBox.AccessibleName = null;
            resources.ApplyResources(this.num2TextBox, "num2TextBox");
            this.num2TextBox.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.num2TextBox, resources.GetString("num2TextBox.Error"));
            this.num2TextBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.num2TextBox, resources.GetString("num2TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.num2TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("num2TextBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.num2TextBox, null);
            this.phoneErrorProvider.SetIconAlignment(this.num2TextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("num2TextBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.num2TextBox, ((int)(resources.GetObject("num2TextBox.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.num2TextBox, ((bool)(resources.GetObject("num2TextBox.ShowHelp"))));
            this.num2TextBox.Name = "num2TextBox";
            this.num2TextBox.Validated += new EventHandler(this.numTextBox_Validated);
            this.num2TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.phoneErrorProvider.SetError(this.label4, resources.GetString("label4.Error"));
            this.label4.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label4, null);
            this.label4.Name = "label4";
            this.localizedHelpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label4, null);
            this.phoneErrorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // num1TextBox
            // 
            this.num1TextBox.AccessibleDescription = null;
            this.num1TextBox.AccessibleName = null;
            resources.ApplyResources(this.num1TextBox, "num1TextBox");
            this.num1TextBox.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.num1TextBox, resources.GetString("num1TextBox.Error"));
            this.num1TextBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.num1TextBox, resources.GetString("num1TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.num1TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("num1TextBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.num1TextBox, null);
            this.phoneErrorProvider.SetIconAlignment(this.num1TextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("num1TextBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.num1TextBox, ((int)(resources.GetObject("num1TextBox.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.num1TextBox, ((bool)(resources.GetObject("num1TextBox.ShowHelp"))));
            this.num1TextBox.Name = "num1TextBox";
            this.num1TextBox.Validated += new EventHandler(this.numTextBox_Validated);
            this.num1TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.phoneErrorProvider.SetError(this.label5, resources.GetString("label5.Error"));
            this.label5.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label5, null);
            this.label5.Name = "label5";
            this.localizedHelpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label5, null);
            this.phoneErrorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.phoneErrorProvider.SetError(this.label7, resources.GetString("label7.Error"));
            this.label7.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label7, null);
            this.label7.Name = "label7";
            this.localizedHelpProvider.SetHelpNavigator(this.label7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label7.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label7, null);
            this.phoneErrorProvider.SetIconAlignment(this.label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.label7, ((int)(resources.GetObject("label7.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.phoneErrorProvider.SetError(this.label6, resources.GetString("label6.Error"));
            this.label6.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label6, null);
            this.label6.Name = "label6";
            this.localizedHelpProvider.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label6, null);
            this.phoneErrorProvider.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.groupBox1, resources.GetString("groupBox1.Error"));
            this.groupBox1.Controls.Add(this.helpIconPin);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.pinMaskedTextBox);
            this.groupBox1.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.groupBox1, null);
            this.localizedHelpProvider.SetHelpNavigator(this.groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.groupBox1, null);
            this.phoneErrorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // helpIconPin
            // 
            this.helpIconPin.AccessibleDescription = null;
            this.helpIconPin.AccessibleName = null;
            resources.ApplyResources(this.helpIconPin, "helpIconPin");
            this.helpIconPin.AssociatedControl = this.pinMaskedTextBox;
            this.helpIconPin.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIconPin.BackgroundImage = null;
            this.helpIconPin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.phoneErrorProvider.SetError(this.helpIconPin, resources.GetString("helpIconPin.Error"));
            this.helpIconPin.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.helpIconPin, null);
            this.localizedHelpProvider.SetHelpNavigator(this.helpIconPin, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("helpIconPin.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.helpIconPin, null);
            this.phoneErrorProvider.SetIconAlignment(this.helpIconPin, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("helpIconPin.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.helpIconPin, ((int)(resources.GetObject("helpIconPin.IconPadding"))));
            this.helpIconPin.ImageLocation = null;
            this.helpIconPin.Name = "helpIconPin";
            this.localizedHelpProvider.SetShowHelp(this.helpIconPin, ((bool)(resources.GetObject("helpIconPin.ShowHelp"))));
            this.helpIconPin.TabStop = false;
            // 
            // pinMaskedTextBox
            // 
            this.pinMaskedTextBox.AccessibleDescription = null;
            this.pinMaskedTextBox.AccessibleName = null;
            resources.ApplyResources(this.pinMaskedTextBox, "pinMaskedTextBox");
            this.pinMaskedTextBox.BackgroundImage = null;
            this.pinMaskedTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.phoneErrorProvider.SetError(this.pinMaskedTextBox, resources.GetString("pinMaskedTextBox.Error"));
            this.pinMaskedTextBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.pinMaskedTextBox, null);
            this.localizedHelpProvider.SetHelpNavigator(this.pinMaskedTextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pinMaskedTextBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.pinMaskedTextBox, resources.GetString("pinMaskedTextBox.HelpString"));
            this.phoneErrorProvider.SetIconAlignment(this.pinMaskedTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pinMaskedTextBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.pinMaskedTextBox, ((int)(resources.GetObject("pinMaskedTextBox.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.pinMaskedTextBox, ((bool)(resources.GetObject("pinMaskedTextBox.ShowHelp"))));
            this.pinMaskedTextBox.UseSystemPasswordChar = true;
            this.pinMaskedTextBox.Name = "pinMaskedTextBox";
            this.pinMaskedTextBox.Enter += new EventHandler(this.pinMaskedTextBox_Enter);
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.groupBox2, resources.GetString("groupBox2.Error"));
            this.groupBox2.Controls.Add(this.helpIconEnable);
            this.groupBox2.Controls.Add(this.enableSecurityCheckBox);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.num5TextBox);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.num4TextBox);
            this.groupBox2.Controls.Add(this.num1TextBox);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.num3TextBox);
            this.groupBox2.Controls.Add(this.num2TextBox);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.groupBox2, null);
            this.localizedHelpProvider.SetHelpNavigator(this.groupBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox2.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.groupBox2, null);
            this.phoneErrorProvider.SetIconAlignment(this.groupBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox2.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.groupBox2, ((int)(resources.GetObject("groupBox2.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // helpIconEnable
            // 
            this.helpIconEnable.AccessibleDescription = null;
            this.helpIconEnable.AccessibleName = null;
            resources.ApplyResources(this.helpIconEnable, "helpIconEnable");
            this.helpIconEnable.AssociatedControl = this.enableSecurityCheckBox;
            this.helpIconEnable.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIconEnable.BackgroundImage = null;
            this.helpIconEnable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.phoneErrorProvider.SetError(this.helpIconEnable, resources.GetString("helpIconEnable.Error"));
            this.helpIconEnable.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.helpIconEnable, null);
            this.localizedHelpProvider.SetHelpNavigator(this.helpIconEnable, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("helpIconEnable.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.helpIconEnable, null);
            this.phoneErrorProvider.SetIconAlignment(this.helpIconEnable, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("helpIconEnable.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.helpIconEnable, ((int)(resources.GetObject("helpIconEnable.IconPadding"))));
            this.helpIconEnable.ImageLocation = null;
            this.helpIconEnable.Name = "helpIconEnable";
            this.localizedHelpProvider.SetShowHelp(this.helpIconEnable, ((bool)(resources.GetObject("helpIconEnable.ShowHelp"))));
            this.helpIconEnable.TabStop = false;
            // 
            // enableSecurityCheckBox
            // 
            this.enableSecurityCheckBox.AccessibleDescription = null;
            this.enableSecurityCheckBox.AccessibleName = null;
            resources.ApplyResources(this.enableSecurityCheckBox, "enableSecurityCheckBox");
            this.enableSecurityCheckBox.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.enableSecurityCheckBox, resources.GetString("enableSecurityCheckBox.Error"));
            this.enableSecurityCheckBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.enableSecurityCheckBox, null);
            this.localizedHelpProvider.SetHelpNavigator(this.enableSecurityCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("enableSecurityCheckBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.enableSecurityCheckBox, resources.GetString("enableSecurityCheckBox.HelpString"));
            this.phoneErrorProvider.SetIconAlignment(this.enableSecurityCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("enableSecurityCheckBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.enableSecurityCheckBox, ((int)(resources.GetObject("enableSecurityCheckBox.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this.enableSecurityCheckBox, ((bool)(resources.GetObject("enableSecurityCheckBox.ShowHelp"))));
            this.enableSecurityCheckBox.Name = "enableSecurityCheckBox";
            this.enableSecurityCheckBox.UseVisualStyleBackColor = true;
            this.enableSecurityCheckBox.CheckedChanged += new EventHandler(this.enableSecurityCheckBox_CheckedChanged);
            // 
            // phoneErrorProvider
            // 
            this.phoneErrorProvider.ContainerControl = this;
            resources.ApplyResources(this.phoneErrorProvider, "phoneErrorProvider");
            // 
            // SecurityPage
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this, null);
            this.localizedHelpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this, null);
            this.phoneErrorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.localizedHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Name = "SecurityPage";
            this.phoneErrorProvider.SetError(this, resources.GetString("$this.Error"));
            this.basePanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIconPin)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIconEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox num5TextBox;
        private System.Windows.Forms.TextBox num4TextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox num3TextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox num2TextBox;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// First call-in number box; it and boxes 2 to 5 share one pair of Validating and Validated
        /// handlers, which read the box from sender.
        /// </summary>
        private System.Windows.Forms.TextBox num1TextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Shows the PIN with the system password character and binds to Main Params[4].
        /// </summary>
        private System.Windows.Forms.MaskedTextBox pinMaskedTextBox;
        /// <summary>
        /// Created in the components container and placed on this page; it shows errors only for
        /// the number boxes whose check fails.
        /// </summary>
        private System.Windows.Forms.ErrorProvider phoneErrorProvider;
        /// <summary>
        /// Bound to GSM Params[1] through Boolean_Format and Boolean_Parse; its Checked value also
        /// sets the read-only state of the number boxes.
        /// </summary>
        private System.Windows.Forms.CheckBox enableSecurityCheckBox;
        private ControlsEx.HelpIcon helpIconPin;
        private ControlsEx.HelpIcon helpIconEnable;

        #endregion
    }
}
