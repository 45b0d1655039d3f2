/*
 * Binds the alarm controls of a wizard page to parameters of the SMS and KS configuration
 * messages, and keeps those controls consistent with each other. InitializePage builds the
 * controls and listens to the send-method panel. SetConfigMessages then attaches the bindings and
 * applies the current send method. Format/Parse handlers convert between the string parameter
 * values and the enum or bool control properties. Event handlers switch the SMS and call fields on
 * or off, check phone numbers, and keep the "always" checkbox in step with a zero max alarm time.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;

using GH1x00Configurator.Common.Messages;
using log4net;
using GH1x00Configurator.Configuration.Panels;

namespace GH1x00Configurator.Configuration.Wizard
{
    public partial class AlarmPage : WizardPage
    {
        private static readonly ILog log = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );
        /// <summary>
        /// Kept from SetConfigMessages so the GPRS dialog can edit the same message set.
        /// </summary>
        private ConfigMessages _configMessages;

        public AlarmPage ()
        {
        }

        public AlarmPage ( System.Windows.Forms.Form owner )
            : base ( owner )
        {
        }

        protected override void InitializePage ()
        {
            // The base runs first because the designer code configures basePanel and
            // localizedHelpProvider without creating them.
            base.InitializePage();
            InitializeComponent();
            // Subscribed only after InitializeComponent, since that is where alarmSendMethodPanel
            // is created.
            alarmSendMethodPanel.AlarmSendMethodChanged += new EventHandler<AlarmSendMethodChangedEventArgs>(alarmSendMethodPanel_AlarmSendMethodChanged);
        }

        public override void SetConfigMessages ( ConfigMessages configMessages )
        {
            base.SetConfigMessages(configMessages);
            _configMessages = configMessages;

            ConfigMessage selectedMessage = configMessages.FindFirstByType(ConfigMessageType.SMS);
            // At least 23 parameters guarantees index 22, the highest one read below, exists.
            if (selectedMessage != null && selectedMessage.Parameters.Count >= 23)
            {
                Binding alarmSendMethodPanelBinding = new Binding("AlarmSendMethodValue", selectedMessage.Parameters[7], "Value");
                alarmSendMethodPanelBinding.Format += new ConvertEventHandler(alarmBinding_Format);
                alarmSendMethodPanelBinding.Parse += new ConvertEventHandler(alarmBinding_Parse);
                alarmSendMethodPanelBinding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                // Each control's bindings are cleared before adding, so a repeated call does not
                // try to bind the same property twice, which WinForms rejects.
                alarmSendMethodPanel.DataBindings.Clear();
                alarmSendMethodPanel.DataBindings.Add(alarmSendMethodPanelBinding);

                // Reacts to typed text before the NumericUpDown commits it to Value.
                maxAlarmTimeNumericUpDown.TextChanged+=new EventHandler(maxAlarmTimeNumericUpDown_TextChanged);
                maxAlarmTimeNumericUpDown.DataBindings.Clear();
                maxAlarmTimeNumericUpDown.DataBindings.Add("Value", selectedMessage.Parameters[8], "Value");

                smsPeriodNumericUpDown.DataBindings.Clear();
                smsPeriodNumericUpDown.DataBindings.Add("Value", selectedMessage.Parameters[10], "Value");

                num1TextBox.DataBindings.Clear();
                num1TextBox.DataBindings.Add("Text", selectedMessage.Parameters[16], "Value");

                num2TextBox.DataBindings.Clear();
                num2TextBox.DataBindings.Add("Text", selectedMessage.Parameters[17], "Value");

                num3TextBox.DataBindings.Clear();
                num3TextBox.DataBindings.Add("Text", selectedMessage.Parameters[18], "Value");

                num4TextBox.DataBindings.Clear();
                num4TextBox.DataBindings.Add("Text", selectedMessage.Parameters[19], "Value");

                num5TextBox.DataBindings.Clear();
                num5TextBox.DataBindings.Add("Text", selectedMessage.Parameters[20], "Value");

                callNumber1TextBox.DataBindings.Clear();
                callNumber1TextBox.DataBindings.Add("Text", selectedMessage.Parameters[21], "Value");

                callNumber2TextBox.DataBindings.Clear();
                callNumber2TextBox.DataBindings.Add("Text", selectedMessage.Parameters[22], "Value");

                // Applies the enabled and read-only state for the bound initial send method, since
                // the panel event only fires on later changes.
                OnSendMethodChanged(alarmSendMethodPanel.AlarmSendMethodValue);
            }

            selectedMessage = configMessages.FindFirstByType(ConfigMessageType.KS);
            // Unlike the SMS branch, this needs exactly 23 parameters before binding parameter 1.
            if (selectedMessage != null && selectedMessage.Parameters.Count == 23)
            {
                keyboardLockCheckBox.DataBindings.Clear();
                Binding keyboardLockCheckBoxBinding = new Binding("Checked", selectedMessage.Parameters[1], "Value");
                keyboardLockCheckBoxBinding.Format += new ConvertEventHandler(OnOffBinding_Format);
                keyboardLockCheckBoxBinding.Parse += new ConvertEventHandler(OnOffBinding_Parse);
                keyboardLockCheckBoxBinding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                keyboardLockCheckBox.DataBindings.Add(keyboardLockCheckBoxBinding);
            }
        }

        private void alarmBinding_Parse ( object sender, ConvertEventArgs e )
        {
            // Control to source: an enum member whose underlying value is 2 is stored as "2".
            if (e.DesiredType != typeof(string) || e.Value.GetType() != typeof(AlarmSendMethod))
                return;
            e.Value = ((int)e.Value).ToString();
        }

        private void alarmBinding_Format ( object sender, ConvertEventArgs e )
        {
            if (e.DesiredType != typeof(AlarmSendMethod) || e.Value.GetType() != typeof(string))
                return;
            // Source to control: "2" is parsed to 2, then turned into the enum member with that
            // value; non-numeric text makes int.Parse throw.
            e.Value = (AlarmSendMethod)Enum.ToObject(typeof(AlarmSendMethod), int.Parse(e.Value.ToString()));
        }


        private void OnOffBinding_Parse ( object sender, ConvertEventArgs e )
        {
            if (e.DesiredType != typeof(string) || e.Value.GetType() != typeof(bool))
                return;
            // Checked is stored as "1" and unchecked as "0".
            e.Value = ((bool)e.Value) ? "1" : "0";
        }

        private void OnOffBinding_Format ( object sender, ConvertEventArgs e )
        {
            if (e.DesiredType != typeof(bool) || e.Value.GetType() != typeof(string))
                return;
            // "0" gives false; any other integer, such as "5", gives true.
            e.Value = (int.Parse(e.Value.ToString()) == 0) ? false : true;
        }

        private void OnSendMethodChanged ( AlarmSendMethod sendMethod )
        {
            // A value matching none of the three cases leaves every field's state as it was.
            switch (sendMethod)
            {
                case AlarmSendMethod.SMS:
                    EnableSms(true);
                    EnableCall(false);
                    break;
                case AlarmSendMethod.Call:
                    EnableSms(false);
                    EnableCall(true);
                    break;
                case AlarmSendMethod.SMSAndCall:
                    EnableSms(true);
                    EnableCall(true);
                    break;
            }
        }

        private void EnableSms ( bool enable )
        {
            smsPeriodLabel.Enabled = enable;
            smsPeriodNumericUpDown.Enabled = enable;
            // The SMS number boxes are made read-only rather than disabled, so they stay visible
            // and selectable.
            num5TextBox.ReadOnly = num4TextBox.ReadOnly = num3TextBox.ReadOnly = num2TextBox.ReadOnly = num1TextBox.ReadOnly = !enable;
        }

        private void EnableCall ( bool enable )
        {
            callNumber1TextBox.ReadOnly = !enable;
            callNumber2TextBox.ReadOnly = !enable;
        }

        private void gprsSettingsButton_Click ( object sender, EventArgs e )
        {
            // The dialog gets the shared message set; an OK result triggers nothing here, and the
            // using block disposes the form either way.
            using (GprsSettings GprsSettingsForm = new GprsSettings(_configMessages))
            {
                if (GprsSettingsForm.ShowDialog(this) == DialogResult.OK)
                {
                }
            }
        }

        private void alarmSendMethodPanel_AlarmSendMethodChanged ( object sender, AlarmSendMethodChangedEventArgs e )
        {
            OnSendMethodChanged(e.SendMethod);
        }

        private void numTextBox_Validating ( object sender, CancelEventArgs e )
        {
            if (!PhoneNumberValidator.IsValid(sender as TextBox, true))
            {
                phoneErrorProvider.SetIconAlignment((Control)sender, ErrorIconAlignment.MiddleRight);
                phoneErrorProvider.SetError((Control)sender, "Invalid phone number");
                // Cancelling keeps focus in the box until the number passes, so Validated runs
                // only after a successful check.
                e.Cancel = true;
            }
        }

        private void numTextBox_Validated ( object sender, EventArgs e )
        {
            // Clears any message left by an earlier failed check.
            phoneErrorProvider.SetError((Control)sender, string.Empty);
        }

        private void maxAlarmTimeNumericUpDown_ValueChanged ( object sender, EventArgs e )
        {
                // A value of 0 checks "always" and disables it, so it cannot be unchecked while
                // the time is 0; any non-zero value unchecks and re-enables it.
                alarmTimeAlwaysCheckBox.Checked = (maxAlarmTimeNumericUpDown.Value == 0);
                alarmTimeAlwaysCheckBox.Enabled = (maxAlarmTimeNumericUpDown.Value != 0);
        }

        private void maxAlarmTimeNumericUpDown_TextChanged ( object sender, EventArgs e )
        {
            decimal value;
            if (decimal.TryParse(maxAlarmTimeNumericUpDown.Text, out value))
            {
                // Text that fails to parse leaves the checkbox untouched.
                alarmTimeAlwaysCheckBox.Checked = (value == 0);
                alarmTimeAlwaysCheckBox.Enabled = (value != 0);
            }
        }

        private void alarmTimeAlwaysCheckBox_CheckedChanged ( object sender, EventArgs e )
        {
            // Checking "always" sets the time to 0, which fires ValueChanged and disables the box;
            // the non-zero test skips a redundant assignment.
            if (alarmTimeAlwaysCheckBox.Checked && (maxAlarmTimeNumericUpDown.Value != 0))
                maxAlarmTimeNumericUpDown.Value = 0;
        }

    }
}
