/*
 * Shows five phone-number boxes on a wizard page and binds them to the parameters of the SMS
 * configuration message. InitializePage builds the base page and then this page's controls.
 * SetConfigMessages then rebinds the boxes to the first SMS message it is given. Each box
 * validates its text as the user types, and an error icon keeps focus in the box until the text
 * passes.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

#endregion

namespace GH1x00Configurator.Configuration.Wizard
{
    public class SmsPage : WizardPage
    {
        #region Ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="SmsPage"/> class.
        /// </summary>
        public SmsPage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmsPage"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public SmsPage(Form owner) : base(owner)
        {
        }
        #endregion
        #region Overrides
        #region Initialize

        /// <summary>
        /// InitializeComponent uses basePanel, titleLabel and localizedHelpProvider from the base
        /// page, so the base setup runs first.
        /// </summary>
        protected override void InitializePage()
        {
            base.InitializePage();
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// The set is used right after the base call with no null check of its own, so callers must
        /// pass a non-null set or FindFirstByType throws.
        /// </summary>
        public override void SetConfigMessages(ConfigMessages configMessages)
        {
            base.SetConfigMessages(configMessages);

            // Only the first SMS-type message is used, and any later ones are ignored.
            ConfigMessage configMessage = configMessages.FindFirstByType(ConfigMessageType.SMS);

            // The message must carry exactly six parameters. Params[1] to Params[5] feed num1 to
            // num5, and Params[0] is not bound. Otherwise the existing bindings stay in place.
            if (configMessage != null && configMessage.Parameters.Count == 6)
            {
                // A control can hold only one binding per property, so the old "Text" binding is
                // cleared before a new one is added.
                num1TextBox.DataBindings.Clear();
                // Each binding reads Parameters[1].Value into the box. With default binding
                // settings, edits are written back to that Value when the box validates, so the
                // message object itself holds the user's numbers.
                num1TextBox.DataBindings.Add("Text", configMessage.Parameters[1], "Value");

                num2TextBox.DataBindings.Clear();
                num2TextBox.DataBindings.Add("Text", configMessage.Parameters[2], "Value");

                num3TextBox.DataBindings.Clear();
                num3TextBox.DataBindings.Add("Text", configMessage.Parameters[3], "Value");

                num4TextBox.DataBindings.Clear();
                num4TextBox.DataBindings.Add("Text", configMessage.Parameters[4], "Value");

                num5TextBox.DataBindings.Clear();
                num5TextBox.DataBindings.Add("Text", configMessage.Parameters[5], "Value");
            }
        }
        #endregion

        #region EventHandling

        #region Numbers

        private void numTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Assumes the handler is attached only to TextBoxes.
            TextBox textControl = (TextBox)sender;
            if (!PhoneNumberValidator.IsValid(textControl, true))
            {
                // The icon sits at the middle right of the box that failed, not at a shared
                // position, so several failing boxes each show their own icon.
                phoneErrorProvider.SetIconAlignment(textControl, ErrorIconAlignment.MiddleRight);
                // The error text comes from the project's resources, so it follows the resource
                // culture.
                phoneErrorProvider.SetError(textControl, GH1x00Configurator.Configuration.Properties.Resources.InvalidPhoneNumMsg);
                // Cancelling keeps focus in the box until the number passes.
                e.Cancel = true;
            }
        }

        private void numTextBox_Validated(object sender, System.EventArgs e)
        {
            // Runs only after Validating succeeds, and removes the error icon.
            phoneErrorProvider.SetError((Control)sender, string.Empty);
        }

        #endregion
        #endregion

        #region Members
        private Label label3;
        private Label label2;
        private ComboBox muteComboBox;
        private Label label1;
        private TextBox num5TextBox;
        private TextBox num4TextBox;
        private TextBox num3TextBox;
        private TextBox num2TextBox;
        private TextBox num1TextBox;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label8;
        private GroupBox groupBox1;
        private Label label9;
        private ErrorProvider phoneErrorProvider;
        private Label label10;
        /// <summary>
        /// The ErrorProvider is created with this container, which makes it one of the components
        /// Dispose releases.
        /// </summary>
        private IContainer components = null;
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also releases phoneErrorProvider, which was registered with
            // it during InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All five number boxes share one Validating and one Validated handler, which tell the
        /// boxes apart by sender. phoneErrorProvider uses this page as its container control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SmsPage));
            this.label1 = new Label();
            this.muteComboBox = new ComboBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.num1TextBox = new TextBox();
            this.num2TextBox = new TextBox();
            this.num3TextBox = new TextBox();
            this.num4TextBox = new TextBox();
            this.num5TextBox = new TextBox();
            this.label8 = new Label();
            this.groupBox1 = new GroupBox();
            this.label10 = new Label();
            this.label9 = new Label();
            this.phoneErrorProvider = new ErrorProvider(this.components);
            this.basePanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.phoneErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.Controls.Add(this.groupBox1);
            this.localizedHelpProvider.SetShowHelp(this.basePanel, ((bool)(resources.GetObject("basePanel.ShowHelp"))));
            resources.ApplyResources(this.basePanel, "basePanel");
            // 
            // titleLabel
            // 
            this.localizedHelpProvider.SetShowHelp(this.titleLabel, ((bool)(resources.GetObject("titleLabel.ShowHelp"))));
            resources.ApplyResources(this.titleLabel, "titleLabel");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.localizedHelpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // muteComboBox
            // 
            this.muteComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.muteComboBox.FormattingEnabled = true;
            this.localizedHelpProvider.SetHelpKeyword(this.muteComboBox, resources.GetString("muteComboBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.muteComboBox, ((HelpNavigator)(resources.GetObject("muteComboBox.HelpNavigator"))));
            resources.ApplyResources(this.muteComboBox, "muteComboBox");
            this.muteComboBox.Name = "muteComboBox";
            this.localizedHelpProvider.SetShowHelp(this.muteComboBox, ((bool)(resources.GetObject("muteComboBox.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.localizedHelpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // label3
            // 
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
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.localizedHelpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.localizedHelpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.localizedHelpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            // 
            // num1TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.num1TextBox, resources.GetString("num1TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.num1TextBox, ((HelpNavigator)(resources.GetObject("num1TextBox.HelpNavigator"))));
            resources.ApplyResources(this.num1TextBox, "num1TextBox");
            this.num1TextBox.Name = "num1TextBox";
            this.localizedHelpProvider.SetShowHelp(this.num1TextBox, ((bool)(resources.GetObject("num1TextBox.ShowHelp"))));
            this.num1TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.num1TextBox.Validating += new CancelEventHandler(this.numTextBox_Validating);
            // 
            // num2TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.num2TextBox, resources.GetString("num2TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.num2TextBox, ((HelpNavigator)(resources.GetObject("num2TextBox.HelpNavigator"))));
            resources.ApplyResources(this.num2TextBox, "num2TextBox");
            this.num2TextBox.Name = "num2TextBox";
            this.localizedHelpProvider.SetShowHelp(this.num2TextBox, ((bool)(resources.GetObject("num2TextBox.ShowHelp"))));
            this.num2TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.num2TextBox.Validating += new CancelEventHandler(this.numTextBox_Validating);
            // 
            // num3TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.num3TextBox, resources.GetString("num3TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.num3TextBox, ((HelpNavigator)(resources.GetObject("num3TextBox.HelpNavigator"))));
            resources.ApplyResources(this.num3TextBox, "num3TextBox");
            this.num3TextBox.Name = "num3TextBox";
            this.localizedHelpProvider.SetShowHelp(this.num3TextBox, ((bool)(resources.GetObject("num3TextBox.ShowHelp"))));
            this.num3TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.num3TextBox.Validating += new CancelEventHandler(this.numTextBox_Validating);
            // 
            // num4TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.num4TextBox, resources.GetString("num4TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.num4TextBox, ((HelpNavigator)(resources.GetObject("num4TextBox.HelpNavigator"))));
            resources.ApplyResources(this.num4TextBox, "num4TextBox");
            this.num4TextBox.Name = "num4TextBox";
            this.localizedHelpProvider.SetShowHelp(this.num4TextBox, ((bool)(resources.GetObject("num4TextBox.ShowHelp"))));
            this.num4TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.num4TextBox.Validating += new CancelEventHandler(this.numTextBox_Validating);
            // 
            // num5TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.num5TextBox, resources.GetString("num5TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.num5TextBox, ((HelpNavigator)(resources.GetObject("num5TextBox.HelpNavigator"))));
            resources.ApplyResources(this.num5TextBox, "num5TextBox");
            this.num5TextBox.Name = "num5TextBox";
            this.localizedHelpProvider.SetShowHelp(this.num5TextBox, ((bool)(resources.GetObject("num5TextBox.ShowHelp"))));
            this.num5TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.num5TextBox.Validating += new CancelEventHandler(this.numTextBox_Validating);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = Color.FromArgb(64, 64, 64);
            this.label8.Name = "label8";
            this.localizedHelpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.num5TextBox);
            this.groupBox1.Controls.Add(this.muteComboBox);
            this.groupBox1.Controls.Add(this.num4TextBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.num3TextBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.num2TextBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.num1TextBox);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.localizedHelpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            // 
            // label10
            // 
            this.label10.ForeColor = Color.FromArgb(64, 64, 64);
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.localizedHelpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            // 
            // label9
            // 
            this.label9.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.localizedHelpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            // 
            // phoneErrorProvider
            // 
            this.phoneErrorProvider.ContainerControl = this;
            // 
            // SmsPage
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "SmsPage";
            this.localizedHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.basePanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.phoneErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
