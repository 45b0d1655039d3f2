/*
 * Wizard page for alarm settings. SetConfigMessages looks up the first ALM and GPS messages and,
 * when their parameter counts match, binds the duration and delay spinners and the keypad-lock box
 * to their string parameters. Format handlers turn the stored strings into decimal or bool for
 * display, and Parse handlers turn control values back into strings; the delay is clamped to its
 * spinner's range on the way in. The duration spinner, its TextChanged handler and the "always"
 * box keep each other in step, with 0 meaning the box is checked and the spinner locked. The six
 * phone-number boxes are checked by PhoneNumberValidator and flagged through the error provider.
 * InitializePage has to run before SetConfigMessages, because the bindings go onto controls that
 * InitializeComponent creates.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.Events;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration.Wizard
{
    /// <summary>
    /// Wizard page that binds alarm settings to parameters of the ALM message and keypad lock
    /// to the GPS message. Every binding uses OnPropertyChanged, so edits reach the message
    /// parameters at once, not when the page is left.
    /// </summary>
    public class AlarmPage2 : WizardPage
    {
        static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private ConfigMessages _configMessages;

        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private TextBox call1TextBox;
        private TextBox sms1TextBox;
        private TextBox sms2TextBox;
        private TextBox sms3TextBox;
        private TextBox sms4TextBox;
        private TextBox sms5TextBox;
        private GroupBox groupBox2;
        private NumericUpDown smsPeriodNumericUpDown;
        private GH1x00Configurator.Configuration.ControlsEx.HelpIcon helpIcon3;
        private GroupBox groupBox3;
        private NumericUpDown maxAlarmTimeNumericUpDown;
        private GH1x00Configurator.Configuration.ControlsEx.HelpIcon helpIcon2;
        private CheckBox alarmTimeAlwaysCheckBox;
        private CheckBox keyboardLockCheckBox;
        private ErrorProvider phoneErrorProvider;
        private GroupBox groupBox4;
        private CheckBox soundCheckBox;
        private Label label8;
        private NumericUpDown delayNumericUpDown;
        private GH1x00Configurator.Configuration.ControlsEx.HelpIcon helpIconDelay;
        private Panel panel;
        private RadioButton radioButton;
        private GH1x00Configurator.Configuration.ControlsEx.HelpIcon helpIcon1;
        private CheckBox vibrationCheckBox;

        /// <summary>
        /// Passes no owner form to the base class, unlike the overload below.
        /// </summary>
        public AlarmPage2()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmPage2"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public AlarmPage2(Form owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Initializes the page.
        /// </summary>
        protected override void InitializePage()
        {
            // The base must run first: InitializeComponent uses basePanel, titleLabel and
            // localizedHelpProvider, which the base class supplies.
            base.InitializePage();
            InitializeComponent();
        }

        /// <summary>
        /// Sets the config messages.
        /// </summary>
        /// <param name="configMessages">The config messages.</param>
        public override void SetConfigMessages(ConfigMessages configMessages)
        {

            base.SetConfigMessages(configMessages);
            this._configMessages = configMessages;
            // Only the first message of type Alarm is used. If there is none, the ALM controls
            // stay unbound.
            ConfigMessage alarmSendMassage = configMessages.FindFirstByType(ConfigMessageType.Alarm);
            // ALM holds duration, delay, saving period and method. Any other count binds nothing
            // here, and those controls keep their designer defaults. The SMS repeat period, the
            // vibration and sound flags and the recipients have no place in ALM and stay unbound.
            if (alarmSendMassage != null && alarmSendMassage.Parameters.Count == 4)
            {                
                Binding maxAlarmTimeBinding = new Binding("Value", alarmSendMassage.Parameters[0], "Value");
                // The handlers and update mode are set before the binding is added, so the first
                // transfer of the parameter into the control already passes through Format.
                maxAlarmTimeBinding.Format += new ConvertEventHandler(maxAlarmTimeBinding_Format);
                maxAlarmTimeBinding.Parse += new ConvertEventHandler(maxAlarmTimeBinding_Parse);
                maxAlarmTimeBinding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                // Clearing first lets this method run again. Adding a second binding to the same
                // property throws ArgumentException.
                this.maxAlarmTimeNumericUpDown.DataBindings.Clear();
                this.maxAlarmTimeNumericUpDown.DataBindings.Add(maxAlarmTimeBinding);
                // TextChanged fires on typed text before Value is committed, so the "always" box
                // follows the user's typing and not only committed values.
                this.maxAlarmTimeNumericUpDown.TextChanged += new EventHandler(maxAlarmTimeNumericUpDown_TextChanged);

                // The delay converters are written inline because Format needs this page's
                // delayNumericUpDown limits.
                Binding delayBinding = new Binding("Value", alarmSendMassage.Parameters[1], "Value");
                delayBinding.Format += delegate(object sender, ConvertEventArgs e)
                                        {
                                            // NumericUpDown throws if Value is set outside
                                            // Minimum..Maximum, so the stored value is clamped
                                            // first. For example, "-5" with Minimum 0 shows as 0.
                                            // decimal.Parse throws on a non-numeric string.
                                            if (e.DesiredType == typeof(decimal) && e.Value.GetType() == typeof(string))
                                            {
                                                decimal value;
                                                value = decimal.Parse(e.Value.ToString());
                                                if (value < this.delayNumericUpDown.Minimum)
                                                {
                                                    value = this.delayNumericUpDown.Minimum;
                                                }
                                                if (value > this.delayNumericUpDown.Maximum)
                                                {
                                                    value = this.delayNumericUpDown.Maximum;
                                                }
                                                e.Value = value;
                                            }
                                        };
                delayBinding.Parse += delegate(object sender, ConvertEventArgs e)
                                        {
                                            // Converts back with the current culture, so 2.5 is
                                            // stored as "2.5" or "2,5" depending on the decimal
                                            // separator. decimal.Parse in Format reads it with the
                                            // same culture.
                                            if (e.DesiredType == typeof(string) && e.Value.GetType() == typeof(decimal))
                                            {
                                                e.Value = e.Value.ToString();
                                            }
                                        };
                delayBinding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                this.delayNumericUpDown.DataBindings.Clear();
                this.delayNumericUpDown.DataBindings.Add(delayBinding);
            }

            ConfigMessage gpsMessage = configMessages.FindFirstByType(ConfigMessageType.GPS);
            // This check does not depend on the ALM check. Keypad lock binds only when GPS
            // has exactly 23 parameters.
            if (gpsMessage != null && gpsMessage.Parameters.Count == 23)
            {
                this.keyboardLockCheckBox.DataBindings.Clear();
                // Parameters[1] of GPS holds the keypad-lock flag as an integer string, read and
                // written by the OnOff handlers.
                Binding keyboardBinding = new Binding("Checked", gpsMessage.Parameters[1], "Value");
                keyboardBinding.Format += new ConvertEventHandler(OnOffBinding_Format);
                keyboardBinding.Parse += new ConvertEventHandler(OnOffBinding_Parse);
                keyboardBinding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                this.keyboardLockCheckBox.DataBindings.Add(keyboardBinding);
            }
            
        }

        /// <summary>
        /// Turns the spinner's decimal back into the parameter string, so 300 becomes "300". Values
        /// of any other type pass through unchanged.
        /// </summary>
        void maxAlarmTimeBinding_Parse(object sender, ConvertEventArgs e)
        {
            if (e.DesiredType == typeof(string) && e.Value.GetType() == typeof(decimal))
            {
                e.Value = ((decimal)e.Value).ToString();
            }
        }

        /// <summary>
        /// A string that does not parse is passed through unchanged. A parsed 0 checks the "always"
        /// box and locks the spinner.
        /// </summary>
        void maxAlarmTimeBinding_Format(object sender, ConvertEventArgs e)
        {
            if (e.DesiredType == typeof(decimal) && e.Value.GetType() == typeof(string))
            {
                decimal d;
                if (Decimal.TryParse(e.Value.ToString(), out d))
                {
                    e.Value = d;
                    // Setting Checked raises alarmTimeAlwaysCheckBox_CheckedChanged. That sets
                    // Value to 0, which matches d only because d is 0 whenever the box becomes
                    // checked.
                    this.alarmTimeAlwaysCheckBox.Checked = this.maxAlarmTimeNumericUpDown.ReadOnly = (d == 0);
                }
            }
        }

        /// <summary>
        /// A checked box writes "1" into the parameter and an unchecked box writes "0".
        /// </summary>
        private void OnOffBinding_Parse(object sender, ConvertEventArgs e)
        {
            if (e.DesiredType == typeof(string) && e.Value.GetType() == typeof(bool))
            {
                e.Value = ((bool)e.Value) ? "1" : "0";
            }
        }

        /// <summary>
        /// Any non-zero integer reads as checked, so "2" shows a ticked box. A later toggle then
        /// writes "1" or "0".
        /// </summary>
        private void OnOffBinding_Format(object sender, ConvertEventArgs e)
        {
            if (e.DesiredType == typeof(bool) && e.Value.GetType() == typeof(string))
            {
                // int.Parse throws on an empty or non-numeric parameter.
                e.Value = (int.Parse(e.Value.ToString()) == 0) ? false : true;
            }
        }

        /// <summary>
        /// Any other send method leaves the current enabled states as they are.
        /// </summary>
        private void OnSendMethodChanged(AlarmSendMethod sendMethod)
        {
            // Each named method sets the SMS and call controls together, so switching from SMS to
            // Call turns SMS editing off.
            switch (sendMethod)
            {
                case AlarmSendMethod.SMS:
                    this.EnableSms(true);
                    this.EnableCall(false);
                    break;
                case AlarmSendMethod.Call:
                    this.EnableSms(false);
                    this.EnableCall(true);
                    break;
                case AlarmSendMethod.SMSAndCall:
                    this.EnableSms(true);
                    this.EnableCall(true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The number boxes are made read-only rather than disabled, so they still show their
        /// values while SMS is off.
        /// </summary>
        private void EnableSms(bool enable)
        {
            // The period spinner is disabled outright, unlike the number boxes.
            this.smsPeriodNumericUpDown.Enabled = enable;
            this.sms1TextBox.ReadOnly = this.sms2TextBox.ReadOnly = this.sms3TextBox.ReadOnly = 
                this.sms4TextBox.ReadOnly = this.sms5TextBox.ReadOnly = !enable;
        }

        private void EnableCall(bool enable)
        {
        }

        /// <summary>
        /// Shared by call1TextBox and the five SMS boxes, which are wired in InitializeComponent.
        /// The sender is the box that is losing focus.
        /// </summary>
        private void numTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!PhoneNumberValidator.IsValid(sender as TextBox, true))
            {
                // Middle-right alignment is set on each failure, which overrides the alignment
                // loaded from resources for that control.
                phoneErrorProvider.SetIconAlignment((Control)sender, ErrorIconAlignment.MiddleRight);
                this.phoneErrorProvider.SetError((Control)sender, "Invalid phone number");
                // Cancelling keeps focus in the box until the number passes PhoneNumberValidator.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs only when Validating did not cancel, so the icon is cleared once the number passes.
        /// </summary>
        private void numTextBox_Validated(object sender, EventArgs e)
        {
            // An empty string removes the error icon set during Validating.
            this.phoneErrorProvider.SetError((Control)sender, string.Empty);
        }

        /// <summary>
        /// This keeps the checkbox in step with text typed into the control. Partial or non-numeric
        /// text leaves the checkbox as it is. Typing 0 checks the box and makes the spinner
        /// read-only.
        /// </summary>
        private void maxAlarmTimeNumericUpDown_TextChanged(object sender, EventArgs e)
        {
            decimal d;
            if (Decimal.TryParse(this.maxAlarmTimeNumericUpDown.Text, out d))
            {
                this.alarmTimeAlwaysCheckBox.Checked = this.maxAlarmTimeNumericUpDown.ReadOnly = (d == 0);
            }
        }

        /// <summary>
        /// Fired by clicks and also by the Format and TextChanged handlers when they set Checked.
        /// </summary>
        private void alarmTimeAlwaysCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.alarmTimeAlwaysCheckBox.Checked)
            {
                // Through the OnPropertyChanged binding, this also writes "0" into the ALM
                // duration. Unchecking the box keeps the value at 0 and only unlocks the
                // spinner.
                this.maxAlarmTimeNumericUpDown.Value = 0;
                this.maxAlarmTimeNumericUpDown.ReadOnly = true;
            }
            else
                this.maxAlarmTimeNumericUpDown.ReadOnly = false;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns phoneErrorProvider, so disposing it releases the error icons.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stays null until InitializeComponent runs, which is why Dispose tests it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Builds the controls, then loads text, layout and help settings from localized resources
        /// through ComponentResourceManager. It sets the spinner maxima of 65535 for the SMS period
        /// and 2592000 for the alarm duration. It wires Validating and Validated on the six phone
        /// boxes and CheckedChanged on the "always" box. The delay spinner's limits are not set in
        /// code, so the Format clamp uses whatever the resources or defaults give.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmPage2));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.call1TextBox = new System.Windows.Forms.TextBox();
            this.sms1TextBox = new System.Windows.Forms.TextBox();
            this.sms2TextBox = new System.Windows.Forms.TextBox();
            this.sms3TextBox = new System.Windows.Forms.TextBox();
            this.sms4TextBox = new System.Windows.Forms.TextBox();
            this.sms5TextBox = new System.Windows.Forms.TextBox();
            this.panel = new System.Windows.Forms.Panel();
            this.helpIcon1 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.radioButton = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.helpIcon3 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.smsPeriodNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.maxAlarmTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.helpIcon2 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.alarmTimeAlwaysCheckBox = new System.Windows.Forms.CheckBox();
            this.keyboardLockCheckBox = new System.Windows.Forms.CheckBox();
            this.phoneErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.helpIconDelay = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.delayNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.soundCheckBox = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.vibrationCheckBox = new System.Windows.Forms.CheckBox();
            this.basePanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon1)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smsPeriodNumericUpDown)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxAlarmTimeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneErrorProvider)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIconDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delayNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.AccessibleDescription = null;
            this.basePanel.AccessibleName = null;
            resources.ApplyResources(this.basePanel, "basePanel");
            this.basePanel.BackgroundImage = null;
            this.basePanel.Controls.Add(this.vibrationCheckBox);
            this.basePanel.Controls.Add(this.groupBox4);
            this.basePanel.Controls.Add(this.keyboardLockCheckBox);
            this.basePanel.Controls.Add(this.groupBox3);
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
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.phoneErrorProvider.SetError(this.groupBox1, resources.GetString("groupBox1.Error"));
            this.groupBox1.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.groupBox1, null);
            this.localizedHelpProvider.SetHelpNavigator(this.groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.groupBox1, null);
            this.phoneErrorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
            this.groupBox1.Name = "groupBox1";
            this.localizedHelpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AccessibleDescription = null;
            this.tableLayoutPanel1.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackgroundImage = null;
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.call1TextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.sms1TextBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.sms2TextBox, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.sms3TextBox, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.sms4TextBox, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.sms5TextBox, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.panel, 0, 0);
            this.phoneErrorProvider.SetError(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.Error"));
            this.tableLayoutPanel1.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.tableLayoutPanel1, null);
            this.localizedHelpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.tableLayoutPanel1, null);
            this.phoneErrorProvider.SetIconAlignment(this.tableLayoutPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel1.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.tableLayoutPanel1, ((int)(resources.GetObject("tableLayoutPanel1.IconPadding"))));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.localizedHelpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.phoneErrorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.label1.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label1, null);
            this.localizedHelpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label1, null);
            this.phoneErrorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.localizedHelpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.phoneErrorProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.label3.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label3, null);
            this.localizedHelpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label3, null);
            this.phoneErrorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            this.localizedHelpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.phoneErrorProvider.SetError(this.label4, resources.GetString("label4.Error"));
            this.label4.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label4, null);
            this.localizedHelpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label4, null);
            this.phoneErrorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            this.localizedHelpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.phoneErrorProvider.SetError(this.label5, resources.GetString("label5.Error"));
            this.label5.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label5, null);
            this.localizedHelpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label5, null);
            this.phoneErrorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.label5.Name = "label5";
            this.localizedHelpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.phoneErrorProvider.SetError(this.label6, resources.GetString("label6.Error"));
            this.label6.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label6, null);
            this.localizedHelpProvider.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label6, null);
            this.phoneErrorProvider.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
            this.label6.Name = "label6";
            this.localizedHelpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.phoneErrorProvider.SetError(this.label7, resources.GetString("label7.Error"));
            this.label7.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label7, null);
            this.localizedHelpProvider.SetHelpNavigator(this.label7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label7.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label7, null);
            this.phoneErrorProvider.SetIconAlignment(this.label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.label7, ((int)(resources.GetObject("label7.IconPadding"))));
            this.label7.Name = "label7";
            this.localizedHelpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            // 
            // call1TextBox
            // 
            this.call1TextBox.AccessibleDescription = null;
            this.call1TextBox.AccessibleName = null;
            resources.ApplyResources(this.call1TextBox, "call1TextBox");
            this.call1TextBox.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.call1TextBox, resources.GetString("call1TextBox.Error"));
            this.call1TextBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.call1TextBox, null);
            this.localizedHelpProvider.SetHelpNavigator(this.call1TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("call1TextBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.call1TextBox, null);
            this.phoneErrorProvider.SetIconAlignment(this.call1TextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("call1TextBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.call1TextBox, ((int)(resources.GetObject("call1TextBox.IconPadding"))));
            this.call1TextBox.Name = "call1TextBox";
            this.localizedHelpProvider.SetShowHelp(this.call1TextBox, ((bool)(resources.GetObject("call1TextBox.ShowHelp"))));
            this.call1TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.call1TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // sms1TextBox
            // 
            this.sms1TextBox.AccessibleDescription = null;
            this.sms1TextBox.AccessibleName = null;
            resources.ApplyResources(this.sms1TextBox, "sms1TextBox");
            this.sms1TextBox.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.sms1TextBox, resources.GetString("sms1TextBox.Error"));
            this.sms1TextBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.sms1TextBox, null);
            this.localizedHelpProvider.SetHelpNavigator(this.sms1TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sms1TextBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.sms1TextBox, null);
            this.phoneErrorProvider.SetIconAlignment(this.sms1TextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("sms1TextBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.sms1TextBox, ((int)(resources.GetObject("sms1TextBox.IconPadding"))));
            this.sms1TextBox.Name = "sms1TextBox";
            this.localizedHelpProvider.SetShowHelp(this.sms1TextBox, ((bool)(resources.GetObject("sms1TextBox.ShowHelp"))));
            this.sms1TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.sms1TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // sms2TextBox
            // 
            this.sms2TextBox.AccessibleDescription = null;
            this.sms2TextBox.AccessibleName = null;
            resources.ApplyResources(this.sms2TextBox, "sms2TextBox");
            this.sms2TextBox.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.sms2TextBox, resources.GetString("sms2TextBox.Error"));
            this.sms2TextBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.sms2TextBox, null);
            this.localizedHelpProvider.SetHelpNavigator(this.sms2TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sms2TextBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.sms2TextBox, null);
            this.phoneErrorProvider.SetIconAlignment(this.sms2TextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("sms2TextBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.sms2TextBox, ((int)(resources.GetObject("sms2TextBox.IconPadding"))));
            this.sms2TextBox.Name = "sms2TextBox";
            this.localizedHelpProvider.SetShowHelp(this.sms2TextBox, ((bool)(resources.GetObject("sms2TextBox.ShowHelp"))));
            this.sms2TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.sms2TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // sms3TextBox
            // 
            this.sms3TextBox.AccessibleDescription = null;
            this.sms3TextBox.AccessibleName = null;
            resources.ApplyResources(this.sms3TextBox, "sms3TextBox");
            this.sms3TextBox.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.sms3TextBox, resources.GetString("sms3TextBox.Error"));
            this.sms3TextBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.sms3TextBox, null);
            this.localizedHelpProvider.SetHelpNavigator(this.sms3TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sms3TextBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.sms3TextBox, null);
            this.phoneErrorProvider.SetIconAlignment(this.sms3TextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("sms3TextBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.sms3TextBox, ((int)(resources.GetObject("sms3TextBox.IconPadding"))));
            this.sms3TextBox.Name = "sms3TextBox";
            this.localizedHelpProvider.SetShowHelp(this.sms3TextBox, ((bool)(resources.GetObject("sms3TextBox.ShowHelp"))));
            this.sms3TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.sms3TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // sms4TextBox
            // 
            this.sms4TextBox.AccessibleDescription = null;
            this.sms4TextBox.AccessibleName = null;
            resources.ApplyResources(this.sms4TextBox, "sms4TextBox");
            this.sms4TextBox.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.sms4TextBox, resources.GetString("sms4TextBox.Error"));
            this.sms4TextBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.sms4TextBox, null);
            this.localizedHelpProvider.SetHelpNavigator(this.sms4TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sms4TextBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.sms4TextBox, null);
            this.phoneErrorProvider.SetIconAlignment(this.sms4TextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("sms4TextBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.sms4TextBox, ((int)(resources.GetObject("sms4TextBox.IconPadding"))));
            this.sms4TextBox.Name = "sms4TextBox";
            this.localizedHelpProvider.SetShowHelp(this.sms4TextBox, ((bool)(resources.GetObject("sms4TextBox.ShowHelp"))));
            this.sms4TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.sms4TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // sms5TextBox
            // 
            this.sms5TextBox.AccessibleDescription = null;
            this.sms5TextBox.AccessibleName = null;
            resources.ApplyResources(this.sms5TextBox, "sms5TextBox");
            this.sms5TextBox.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.sms5TextBox, resources.GetString("sms5TextBox.Error"));
            this.sms5TextBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.sms5TextBox, null);
            this.localizedHelpProvider.SetHelpNavigator(this.sms5TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sms5TextBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.sms5TextBox, null);
            this.phoneErrorProvider.SetIconAlignment(this.sms5TextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("sms5TextBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.sms5TextBox, ((int)(resources.GetObject("sms5TextBox.IconPadding"))));
            this.sms5TextBox.Name = "sms5TextBox";
            this.localizedHelpProvider.SetShowHelp(this.sms5TextBox, ((bool)(resources.GetObject("sms5TextBox.ShowHelp"))));
            this.sms5TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.sms5TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // panel
            // 
            this.panel.AccessibleDescription = null;
            this.panel.AccessibleName = null;
            resources.ApplyResources(this.panel, "panel");
            this.panel.BackgroundImage = null;
            this.tableLayoutPanel1.SetColumnSpan(this.panel, 2);
            this.panel.Controls.Add(this.helpIcon1);
            this.panel.Controls.Add(this.radioButton);
            this.phoneErrorProvider.SetError(this.panel, resources.GetString("panel.Error"));
            this.panel.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.panel, null);
            this.localizedHelpProvider.SetHelpNavigator(this.panel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.panel, null);
            this.phoneErrorProvider.SetIconAlignment(this.panel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.panel, ((int)(resources.GetObject("panel.IconPadding"))));
            this.panel.Name = "panel";
            this.localizedHelpProvider.SetShowHelp(this.panel, ((bool)(resources.GetObject("panel.ShowHelp"))));
            // 
            // helpIcon1
            // 
            this.helpIcon1.AccessibleDescription = null;
            this.helpIcon1.AccessibleName = null;
            resources.ApplyResources(this.helpIcon1, "helpIcon1");
            this.helpIcon1.AssociatedControl = this.radioButton;
            this.helpIcon1.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon1.BackgroundImage = null;
            this.helpIcon1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.phoneErrorProvider.SetError(this.helpIcon1, resources.GetString("helpIcon1.Error"));
            this.helpIcon1.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.helpIcon1, null);
            this.localizedHelpProvider.SetHelpNavigator(this.helpIcon1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("helpIcon1.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.helpIcon1, null);
            this.phoneErrorProvider.SetIconAlignment(this.helpIcon1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("helpIcon1.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.helpIcon1, ((int)(resources.GetObject("helpIcon1.IconPadding"))));
            this.helpIcon1.ImageLocation = null;
            this.helpIcon1.Name = "helpIcon1";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon1, ((bool)(resources.GetObject("helpIcon1.ShowHelp"))));
            this.helpIcon1.TabStop = false;
            // 
            // radioButton
            // 
            this.radioButton.AccessibleDescription = null;
            this.radioButton.AccessibleName = null;
            resources.ApplyResources(this.radioButton, "radioButton");
            this.radioButton.BackgroundImage = null;
            this.radioButton.Checked = true;
            this.phoneErrorProvider.SetError(this.radioButton, resources.GetString("radioButton.Error"));
            this.radioButton.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.radioButton, null);
            this.localizedHelpProvider.SetHelpNavigator(this.radioButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.radioButton, resources.GetString("radioButton.HelpString"));
            this.phoneErrorProvider.SetIconAlignment(this.radioButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.radioButton, ((int)(resources.GetObject("radioButton.IconPadding"))));
            this.radioButton.Name = "radioButton";
            this.localizedHelpProvider.SetShowHelp(this.radioButton, ((bool)(resources.GetObject("radioButton.ShowHelp"))));
            this.radioButton.TabStop = true;
            this.radioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.helpIcon3);
            this.groupBox2.Controls.Add(this.smsPeriodNumericUpDown);
            this.phoneErrorProvider.SetError(this.groupBox2, resources.GetString("groupBox2.Error"));
            this.groupBox2.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.groupBox2, null);
            this.localizedHelpProvider.SetHelpNavigator(this.groupBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox2.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.groupBox2, null);
            this.phoneErrorProvider.SetIconAlignment(this.groupBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox2.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.groupBox2, ((int)(resources.GetObject("groupBox2.IconPadding"))));
            this.groupBox2.Name = "groupBox2";
            this.localizedHelpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.groupBox2.TabStop = false;
            // 
            // helpIcon3
            // 
            this.helpIcon3.AccessibleDescription = null;
            this.helpIcon3.AccessibleName = null;
            resources.ApplyResources(this.helpIcon3, "helpIcon3");
            this.helpIcon3.AssociatedControl = this.smsPeriodNumericUpDown;
            this.helpIcon3.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon3.BackgroundImage = null;
            this.helpIcon3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.phoneErrorProvider.SetError(this.helpIcon3, resources.GetString("helpIcon3.Error"));
            this.helpIcon3.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.helpIcon3, null);
            this.localizedHelpProvider.SetHelpNavigator(this.helpIcon3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("helpIcon3.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.helpIcon3, null);
            this.phoneErrorProvider.SetIconAlignment(this.helpIcon3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("helpIcon3.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.helpIcon3, ((int)(resources.GetObject("helpIcon3.IconPadding"))));
            this.helpIcon3.ImageLocation = null;
            this.helpIcon3.Name = "helpIcon3";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon3, ((bool)(resources.GetObject("helpIcon3.ShowHelp"))));
            this.helpIcon3.TabStop = false;
            // 
            // smsPeriodNumericUpDown
            // 
            this.smsPeriodNumericUpDown.AccessibleDescription = null;
            this.smsPeriodNumericUpDown.AccessibleName = null;
            resources.ApplyResources(this.smsPeriodNumericUpDown, "smsPeriodNumericUpDown");
            this.phoneErrorProvider.SetError(this.smsPeriodNumericUpDown, resources.GetString("smsPeriodNumericUpDown.Error"));
            this.smsPeriodNumericUpDown.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.smsPeriodNumericUpDown, resources.GetString("smsPeriodNumericUpDown.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.smsPeriodNumericUpDown, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("smsPeriodNumericUpDown.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.smsPeriodNumericUpDown, resources.GetString("smsPeriodNumericUpDown.HelpString"));
            this.phoneErrorProvider.SetIconAlignment(this.smsPeriodNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("smsPeriodNumericUpDown.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.smsPeriodNumericUpDown, ((int)(resources.GetObject("smsPeriodNumericUpDown.IconPadding"))));
            this.smsPeriodNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.smsPeriodNumericUpDown.Name = "smsPeriodNumericUpDown";
            this.localizedHelpProvider.SetShowHelp(this.smsPeriodNumericUpDown, ((bool)(resources.GetObject("smsPeriodNumericUpDown.ShowHelp"))));
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add(this.maxAlarmTimeNumericUpDown);
            this.groupBox3.Controls.Add(this.helpIcon2);
            this.groupBox3.Controls.Add(this.alarmTimeAlwaysCheckBox);
            this.phoneErrorProvider.SetError(this.groupBox3, resources.GetString("groupBox3.Error"));
            this.groupBox3.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.groupBox3, null);
            this.localizedHelpProvider.SetHelpNavigator(this.groupBox3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox3.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.groupBox3, null);
            this.phoneErrorProvider.SetIconAlignment(this.groupBox3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox3.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.groupBox3, ((int)(resources.GetObject("groupBox3.IconPadding"))));
            this.groupBox3.Name = "groupBox3";
            this.localizedHelpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.groupBox3.TabStop = false;
            // 
            // maxAlarmTimeNumericUpDown
            // 
            this.maxAlarmTimeNumericUpDown.AccessibleDescription = null;
            this.maxAlarmTimeNumericUpDown.AccessibleName = null;
            resources.ApplyResources(this.maxAlarmTimeNumericUpDown, "maxAlarmTimeNumericUpDown");
            this.phoneErrorProvider.SetError(this.maxAlarmTimeNumericUpDown, resources.GetString("maxAlarmTimeNumericUpDown.Error"));
            this.maxAlarmTimeNumericUpDown.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.maxAlarmTimeNumericUpDown, resources.GetString("maxAlarmTimeNumericUpDown.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.maxAlarmTimeNumericUpDown, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("maxAlarmTimeNumericUpDown.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.maxAlarmTimeNumericUpDown, resources.GetString("maxAlarmTimeNumericUpDown.HelpString"));
            this.phoneErrorProvider.SetIconAlignment(this.maxAlarmTimeNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("maxAlarmTimeNumericUpDown.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.maxAlarmTimeNumericUpDown, ((int)(resources.GetObject("maxAlarmTimeNumericUpDown.IconPadding"))));
            this.maxAlarmTimeNumericUpDown.Maximum = new decimal(new int[] {
            2592000,
            0,
            0,
            0});
            this.maxAlarmTimeNumericUpDown.Name = "maxAlarmTimeNumericUpDown";
            this.localizedHelpProvider.SetShowHelp(this.maxAlarmTimeNumericUpDown, ((bool)(resources.GetObject("maxAlarmTimeNumericUpDown.ShowHelp"))));
            // 
            // helpIcon2
            // 
            this.helpIcon2.AccessibleDescription = null;
            this.helpIcon2.AccessibleName = null;
            resources.ApplyResources(this.helpIcon2, "helpIcon2");
            this.helpIcon2.AssociatedControl = this.maxAlarmTimeNumericUpDown;
            this.helpIcon2.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon2.BackgroundImage = null;
            this.helpIcon2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.phoneErrorProvider.SetError(this.helpIcon2, resources.GetString("helpIcon2.Error"));
            this.helpIcon2.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.helpIcon2, null);
            this.localizedHelpProvider.SetHelpNavigator(this.helpIcon2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("helpIcon2.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.helpIcon2, null);
            this.phoneErrorProvider.SetIconAlignment(this.helpIcon2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("helpIcon2.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.helpIcon2, ((int)(resources.GetObject("helpIcon2.IconPadding"))));
            this.helpIcon2.ImageLocation = null;
            this.helpIcon2.Name = "helpIcon2";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon2, ((bool)(resources.GetObject("helpIcon2.ShowHelp"))));
            this.helpIcon2.TabStop = false;
            // 
            // alarmTimeAlwaysCheckBox
            // 
            this.alarmTimeAlwaysCheckBox.AccessibleDescription = null;
            this.alarmTimeAlwaysCheckBox.AccessibleName = null;
            resources.ApplyResources(this.alarmTimeAlwaysCheckBox, "alarmTimeAlwaysCheckBox");
            this.alarmTimeAlwaysCheckBox.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.alarmTimeAlwaysCheckBox, resources.GetString("alarmTimeAlwaysCheckBox.Error"));
            this.alarmTimeAlwaysCheckBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.alarmTimeAlwaysCheckBox, null);
            this.localizedHelpProvider.SetHelpNavigator(this.alarmTimeAlwaysCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("alarmTimeAlwaysCheckBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.alarmTimeAlwaysCheckBox, null);
            this.phoneErrorProvider.SetIconAlignment(this.alarmTimeAlwaysCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("alarmTimeAlwaysCheckBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.alarmTimeAlwaysCheckBox, ((int)(resources.GetObject("alarmTimeAlwaysCheckBox.IconPadding"))));
            this.alarmTimeAlwaysCheckBox.Name = "alarmTimeAlwaysCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.alarmTimeAlwaysCheckBox, ((bool)(resources.GetObject("alarmTimeAlwaysCheckBox.ShowHelp"))));
            this.alarmTimeAlwaysCheckBox.UseVisualStyleBackColor = true;
            this.alarmTimeAlwaysCheckBox.CheckedChanged += new System.EventHandler(this.alarmTimeAlwaysCheckBox_CheckedChanged);
            // 
            // keyboardLockCheckBox
            // 
            this.keyboardLockCheckBox.AccessibleDescription = null;
            this.keyboardLockCheckBox.AccessibleName = null;
            resources.ApplyResources(this.keyboardLockCheckBox, "keyboardLockCheckBox");
            this.keyboardLockCheckBox.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.keyboardLockCheckBox, resources.GetString("keyboardLockCheckBox.Error"));
            this.keyboardLockCheckBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.keyboardLockCheckBox, null);
            this.localizedHelpProvider.SetHelpNavigator(this.keyboardLockCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("keyboardLockCheckBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.keyboardLockCheckBox, null);
            this.phoneErrorProvider.SetIconAlignment(this.keyboardLockCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("keyboardLockCheckBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.keyboardLockCheckBox, ((int)(resources.GetObject("keyboardLockCheckBox.IconPadding"))));
            this.keyboardLockCheckBox.Name = "keyboardLockCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.keyboardLockCheckBox, ((bool)(resources.GetObject("keyboardLockCheckBox.ShowHelp"))));
            this.keyboardLockCheckBox.UseVisualStyleBackColor = true;
            // 
            // phoneErrorProvider
            // 
            this.phoneErrorProvider.ContainerControl = this;
            resources.ApplyResources(this.phoneErrorProvider, "phoneErrorProvider");
            // 
            // groupBox4
            // 
            this.groupBox4.AccessibleDescription = null;
            this.groupBox4.AccessibleName = null;
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.BackgroundImage = null;
            this.groupBox4.Controls.Add(this.helpIconDelay);
            this.groupBox4.Controls.Add(this.soundCheckBox);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.delayNumericUpDown);
            this.phoneErrorProvider.SetError(this.groupBox4, resources.GetString("groupBox4.Error"));
            this.groupBox4.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.groupBox4, null);
            this.localizedHelpProvider.SetHelpNavigator(this.groupBox4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox4.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.groupBox4, null);
            this.phoneErrorProvider.SetIconAlignment(this.groupBox4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox4.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.groupBox4, ((int)(resources.GetObject("groupBox4.IconPadding"))));
            this.groupBox4.Name = "groupBox4";
            this.localizedHelpProvider.SetShowHelp(this.groupBox4, ((bool)(resources.GetObject("groupBox4.ShowHelp"))));
            this.groupBox4.TabStop = false;
            // 
            // helpIconDelay
            // 
            this.helpIconDelay.AccessibleDescription = null;
            this.helpIconDelay.AccessibleName = null;
            resources.ApplyResources(this.helpIconDelay, "helpIconDelay");
            this.helpIconDelay.AssociatedControl = this.delayNumericUpDown;
            this.helpIconDelay.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIconDelay.BackgroundImage = null;
            this.helpIconDelay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.phoneErrorProvider.SetError(this.helpIconDelay, resources.GetString("helpIconDelay.Error"));
            this.helpIconDelay.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.helpIconDelay, null);
            this.localizedHelpProvider.SetHelpNavigator(this.helpIconDelay, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("helpIconDelay.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.helpIconDelay, null);
            this.phoneErrorProvider.SetIconAlignment(this.helpIconDelay, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("helpIconDelay.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.helpIconDelay, ((int)(resources.GetObject("helpIconDelay.IconPadding"))));
            this.helpIconDelay.ImageLocation = null;
            this.helpIconDelay.Name = "helpIconDelay";
            this.localizedHelpProvider.SetShowHelp(this.helpIconDelay, ((bool)(resources.GetObject("helpIconDelay.ShowHelp"))));
            this.helpIconDelay.TabStop = false;
            // 
            // delayNumericUpDown
            // 
            this.delayNumericUpDown.AccessibleDescription = null;
            this.delayNumericUpDown.AccessibleName = null;
            resources.ApplyResources(this.delayNumericUpDown, "delayNumericUpDown");
            this.phoneErrorProvider.SetError(this.delayNumericUpDown, resources.GetString("delayNumericUpDown.Error"));
            this.delayNumericUpDown.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.delayNumericUpDown, null);
            this.localizedHelpProvider.SetHelpNavigator(this.delayNumericUpDown, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("delayNumericUpDown.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.delayNumericUpDown, resources.GetString("delayNumericUpDown.HelpString"));
            this.phoneErrorProvider.SetIconAlignment(this.delayNumericUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("delayNumericUpDown.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.delayNumericUpDown, ((int)(resources.GetObject("delayNumericUpDown.IconPadding"))));
            this.delayNumericUpDown.Name = "delayNumericUpDown";
            this.localizedHelpProvider.SetShowHelp(this.delayNumericUpDown, ((bool)(resources.GetObject("delayNumericUpDown.ShowHelp"))));
            // 
            // soundCheckBox
            // 
            this.soundCheckBox.AccessibleDescription = null;
            this.soundCheckBox.AccessibleName = null;
            resources.ApplyResources(this.soundCheckBox, "soundCheckBox");
            this.soundCheckBox.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.soundCheckBox, resources.GetString("soundCheckBox.Error"));
            this.soundCheckBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.soundCheckBox, null);
            this.localizedHelpProvider.SetHelpNavigator(this.soundCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("soundCheckBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.soundCheckBox, null);
            this.phoneErrorProvider.SetIconAlignment(this.soundCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("soundCheckBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.soundCheckBox, ((int)(resources.GetObject("soundCheckBox.IconPadding"))));
            this.soundCheckBox.Name = "soundCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.soundCheckBox, ((bool)(resources.GetObject("soundCheckBox.ShowHelp"))));
            this.soundCheckBox.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.phoneErrorProvider.SetError(this.label8, resources.GetString("label8.Error"));
            this.label8.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.label8, null);
            this.localizedHelpProvider.SetHelpNavigator(this.label8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label8.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label8, null);
            this.phoneErrorProvider.SetIconAlignment(this.label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.label8, ((int)(resources.GetObject("label8.IconPadding"))));
            this.label8.Name = "label8";
            this.localizedHelpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            // 
            // vibrationCheckBox
            // 
            this.vibrationCheckBox.AccessibleDescription = null;
            this.vibrationCheckBox.AccessibleName = null;
            resources.ApplyResources(this.vibrationCheckBox, "vibrationCheckBox");
            this.vibrationCheckBox.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this.vibrationCheckBox, resources.GetString("vibrationCheckBox.Error"));
            this.vibrationCheckBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.vibrationCheckBox, null);
            this.localizedHelpProvider.SetHelpNavigator(this.vibrationCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("vibrationCheckBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.vibrationCheckBox, null);
            this.phoneErrorProvider.SetIconAlignment(this.vibrationCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("vibrationCheckBox.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this.vibrationCheckBox, ((int)(resources.GetObject("vibrationCheckBox.IconPadding"))));
            this.vibrationCheckBox.Name = "vibrationCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.vibrationCheckBox, ((bool)(resources.GetObject("vibrationCheckBox.ShowHelp"))));
            this.vibrationCheckBox.UseVisualStyleBackColor = true;
            // 
            // AlarmPage2
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.phoneErrorProvider.SetError(this, resources.GetString("$this.Error"));
            this.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this, null);
            this.localizedHelpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this, null);
            this.phoneErrorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.phoneErrorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "AlarmPage2";
            this.localizedHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.basePanel.ResumeLayout(false);
            this.basePanel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smsPeriodNumericUpDown)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.maxAlarmTimeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneErrorProvider)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIconDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delayNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
