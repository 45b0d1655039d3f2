/*
 * Edits one call configuration entry, made of a call function, a phone number and a data value.
 * Initialize fills the controls from a three-parameter ConfigMessage, and GetMessage rebuilds the
 * same three parameters in the same order. The function choice drives two handlers:
 * funcComboBox_SelectedIndexChanged rearranges the data cell and picks its validation, and the
 * binding source's CurrentChanged handler sets the data label, length limit, read-only state and
 * warnings. Every edit handler sets _changed, which GetMessage copies onto the message until
 * ClearChanges resets it. The function list stays disabled while the phone box holds only blanks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;
using Jalterex;

namespace GH1x00Configurator.Configuration
{
    public partial class CallGroupUserControl : UserControl, IConfigControl, IConfigBase
    {
        /// <summary>
        /// Taken from Util.CallFunctionsBindingSource rather than created here; because it is also
        /// funcComboBox's DataSource, its Current row follows the function the user picks.
        /// </summary>
        private readonly BindingSource _callFuncBindingSource;
        /// <summary>
        /// Parses SMS data stored as "&lt;type&gt; &lt;phone&gt;": "2 +4912345" gives smsType "2"
        /// and phone "+4912345". The type must be a single digit from 0 to 4, followed by one
        /// whitespace character and digits with an optional leading plus; anything else fails to
        /// match.
        /// </summary>
        private static readonly Regex _smsFuncRegex;
        /// <summary>
        /// Built in code rather than by the designer; it takes the data text box's cell (1,0) in
        /// smsTableLayoutPanel only while ActivateGPRS is selected.
        /// </summary>
        private ComboBox serversComboBox = new ComboBox();
        /// <summary>
        /// Set by every edit handler, including those fired while loading or by the constructor;
        /// cleared only by ClearChanges and reported through GetMessage.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// Held for callers of the Number property; nothing here reads it.
        /// </summary>
        private int _number;
        /// <summary>
        /// Passed to ConfigMessageBuilder.Create as the first argument when GetMessage builds the
        /// outgoing message.
        /// </summary>
        private int _internalNumber;

        [Category("Number")]
        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        [Category("InternalNumber")]
        public int InternalNumber
        {
            get { return _internalNumber; }
            set { _internalNumber = value; }
        }

        /// <summary>
        /// The regex is compiled once and shared by every instance.
        /// </summary>
        static CallGroupUserControl()
        {
            _smsFuncRegex =
                new Regex(@"^(?<smsType>0|1|2|3|4)\s(?<phone>\+?\d+)$",
                          RegexOptions.CultureInvariant | RegexOptions.Compiled);
        }

        public CallGroupUserControl()
        {
            // Must run first, because everything below uses the designer-created controls.
            InitializeComponent();

            _callFuncBindingSource = Util.CallFunctionsBindingSource;
            _callFuncBindingSource.CurrentChanged += (sender, e) =>
                                                         {
                                                             // With no current row, drv is null and none of the
                                                             // label, limit or warning updates are made.
                                                             DataRowView drv =
                                                                 _callFuncBindingSource.Current as DataRowView;
                                                             if (drv != null)
                                                             {
                                                                 Common.Messages.CallFunction cf =
                                                                     Jalterex.GenericConverter.ToEnum
                                                                         <Common.Messages.CallFunction>(drv["Id"]);
                                                                 switch (cf)
                                                                 {
                                                                     case Common.Messages.CallFunction.Sms:
                                                                         // SMS allows 29 characters, while Spy and SilentCall
                                                                         // below allow 32.
                                                                         dataLabel.Text =
                                                                             Properties.Resources.KeyFuncDataPhone;
                                                                         dataTextBox.ReadOnly = false;
                                                                         dataTextBox.MaxLength = 29;
                                                                         break;
                                                                     case Common.Messages.CallFunction.Spy:
                                                                         dataLabel.Text =
                                                                             Properties.Resources.KeyFuncDataPhone;
                                                                         dataTextBox.ReadOnly = false;
                                                                         dataTextBox.MaxLength = 32;
                                                                         break;
                                                                     case Common.Messages.CallFunction.ActivateGPRS:
                                                                         // ReadOnly and MaxLength keep whatever the previous
                                                                         // function set; the data box itself is taken out of
                                                                         // the layout by funcComboBox_SelectedIndexChanged,
                                                                         // and the warning is put on the servers list
                                                                         // instead.
                                                                         dataLabel.Text =
                                                                             Properties.Resources.KeyFuncDataServer;
                                                                         if (!GprsGroupUserControl.Instance.GPRSEnabled)
                                                                         {
                                                                             errorProviderFunction.SetError(serversComboBox,
                                                                                                            string.Format
                                                                                                                (Properties.
                                                                                                                     Resources
                                                                                                                     .GPRSDataWarning,
                                                                                                                 Environment
                                                                                                                     .NewLine));
                                                                         }
                                                                         else errorProviderFunction.Clear();
                                                                         break;
                                                                     case Common.Messages.CallFunction.SilentCall:
                                                                         dataLabel.Text =
                                                                             Properties.Resources.KeyFuncDataPhone;
                                                                         dataTextBox.ReadOnly = false;
                                                                         dataTextBox.MaxLength = 32;
                                                                         // The silent-call warning goes on the data box and
                                                                         // remains only while the SilentCall page reports the
                                                                         // feature disabled.
                                                                         if(!SilentCallGroupUserControl.Instance.SilentCallEnabled) {
                                                                             errorProviderFunction.SetError(dataTextBox,
                                                                                                            string.Format
                                                                                                                (Properties.
                                                                                                                     Resources
                                                                                                                     .SpyDataWarning,
                                                                                                                 Environment
                                                                                                                     .NewLine));
                                                                         }
                                                                         else errorProviderFunction.Clear();
                                                                         break;
                                                                     default:
                                                                         dataLabel.Text = Properties.Resources.KeyFuncData;
                                                                         dataTextBox.ReadOnly = true;
                                                                         break;
                                                                 }
                                                                 // The two warning cases already set or cleared
                                                                 // errorProviderFunction in the switch; every other
                                                                 // function drops any warning left from an earlier
                                                                 // choice.
                                                                 if(cf!=Common.Messages.CallFunction.ActivateGPRS&&cf!=Common.Messages.
                                                                         CallFunction.SilentCall)
                                                                     errorProviderFunction.Clear();
                                                                 // Functions without data leave an empty box, so
                                                                 // GetMessage does not send text typed for an earlier
                                                                 // function.
                                                                 if (dataTextBox.ReadOnly) dataTextBox.Clear();
                                                             }
                                                         };

            funcComboBox.DisplayMember = "Name";
            funcComboBox.ValueMember = "Id";
            funcComboBox.DataSource = _callFuncBindingSource;
            // WinForms only accepts MaxDropDownItems from 1 to 100, so the function list must hold
            // that many rows; it is sized to show every function without scrolling.
            funcComboBox.MaxDropDownItems = _callFuncBindingSource.Count;

            smsComboBox.DisplayMember = "Value";
            smsComboBox.ValueMember = "Id";
            // SelectedValue is each row's Id, which GetMessage and CheckSMSFunctionValue cast to
            // SMSFunction.
            smsComboBox.DataSource = Util.SmsFuncBindingSource;

            // Parenting puts the combo in the panel at once; funcComboBox_SelectedIndexChanged
            // decides whether it stays there.
            serversComboBox.Parent = smsTableLayoutPanel;
            serversComboBox.Size = new Size(162, 20);
            serversComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            serversComboBox.DisplayMember = "Value";
            serversComboBox.ValueMember = "Id";
            serversComboBox.DataSource = Util.ServersBindingSource;
            serversComboBox.SelectedIndexChanged += serversComboBox_SelectedIndexChanged;

            // Applies the layout for the initially selected function; as a side effect this marks
            // the control as changed.
            funcComboBox_SelectedIndexChanged(funcComboBox, EventArgs.Empty);
            // With the phone box still empty, this leaves the function list disabled.
            CheckFunctionEnabled();
        }

        #region IConfigControl Members

        /// <summary>
        /// Expects parameters in the order [0] function Id, [1] phone, [2] data; any other count
        /// leaves the controls untouched.
        /// </summary>
        public void Initialize(Common.Messages.ConfigMessage configMessage)
        {
            if (configMessage.Parameters.Count == 3)
            {
                // Setting the selection runs both function handlers, so the data cell is laid out
                // for that function before its data is written.
                funcComboBox.SelectedValue = configMessage.Parameters[0].ToInt32;
                if ((Common.Messages.CallFunction) funcComboBox.SelectedValue != Common.Messages.CallFunction.ActivateGPRS)
                    dataTextBox.Text = configMessage.Parameters[2].Value;
                else serversComboBox.SelectedValue = configMessage.Parameters[2].ToInt32;
                if (configMessage.Parameters[0].ToInt32 == (int) Common.Messages.CallFunction.Sms)
                {
                    Match m = _smsFuncRegex.Match(configMessage.Parameters[2].Value);
                    if (m.Success)
                    {
                        // For "3 +4912345" this selects SMS type 3 and shows "+4912345" in the
                        // data box.
                        smsComboBox.SelectedValue = Convert.ToInt32(m.Groups["smsType"].Value);
                        dataTextBox.Text = m.Groups["phone"].Value;
                    }
                    else
                    {
                        // Unless -1 is one of the Ids, this leaves no SMS type selected, which
                        // CheckSMSFunctionValue treats as disabling the data box.
                        smsComboBox.SelectedValue = -1;
                        dataTextBox.Text = string.Empty;
                    }
                }

                phoneTextBox.Text = configMessage.Parameters[1].Value;
                // Loading fired the change handlers; when ActiveConfigCopy is false, those edits
                // are forgotten, otherwise they stay reported as changed.
                if (!configMessage.ActiveConfigCopy)
                    ClearChanges();
                // Needed because phoneTextBox_TextChanged, which also runs this check, does not
                // fire when the loaded phone equals the text already shown.
                CheckFunctionEnabled();
            }
        }

        /// <summary>
        /// Produces the inverse of Initialize: parameter 0 is the function Id, 1 the phone text and
        /// 2 the data, with SMS data packed as "&lt;type&gt; &lt;phone&gt;" so _smsFuncRegex can
        /// read it back.
        /// </summary>
        public Common.Messages.ConfigMessage GetMessage()
        {
            const string FORMAT = "{0} {1}";
            IFormatProvider fp = CultureInfo.InvariantCulture;

            // For ActivateGPRS the data is the selected server Id as text; otherwise it is the
            // trimmed data box text.
            string data =
                (Common.Messages.CallFunction) funcComboBox.SelectedValue != Common.Messages.CallFunction.ActivateGPRS
                    ? dataTextBox.Text.Trim()
                    : serversComboBox.SelectedValue.ToString();

            if ((Common.Messages.CallFunction) funcComboBox.SelectedValue == Common.Messages.CallFunction.Sms)
            {
                // SMS type None sends empty data; otherwise, for an Id of 2 and a box holding "
                // +4912345 ", data becomes "2 +4912345", formatted with the invariant culture.
                data = ((Common.Messages.SMSFunction) smsComboBox.SelectedValue == Common.Messages.SMSFunction.None)
                           ? string.Empty
                           : string.Format(fp, FORMAT, smsComboBox.SelectedValue, data);
            }

            object[] parameters = new object[3] { funcComboBox.SelectedValue, phoneTextBox.Text, data };
            Common.Messages.ConfigMessage msg =
                ConfigMessageBuilder.Create(this.InternalNumber, ConfigMessageType.CallConfig, "CALL", parameters);
            // GetMessage does not reset the flag; the caller must use ClearChanges once the
            // message is taken.
            msg.Changed = _changed;
            return msg;
        }

        public void ClearChanges()
        {
            _changed = false;
        }

        /// <summary>
        /// Nothing to build: every control comes from InitializeComponent or the constructor.
        /// </summary>
        public void BuildControls()
        {
        }

        public bool ReadOnly
        {
            // Disabling tableLayoutPanel1 disables everything nested in it, including
            // smsTableLayoutPanel and whichever data control sits there.
            get { return !tableLayoutPanel1.Enabled; }
            set { tableLayoutPanel1.Enabled = !value; }
        }

        public string HelpKeyword
        {
            get { return ""; }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// The first switch decides which control fills cell (1,0) of smsTableLayoutPanel; the
        /// second attaches phone validation to the data box for functions whose data is a phone
        /// number.
        /// </summary>
        private void funcComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Common.Messages.CallFunction func = (Common.Messages.CallFunction)funcComboBox.SelectedValue;
            switch (func)
            {
                case Common.Messages.CallFunction.Sms:
                    // SMS shares the row with the type list, so the data box narrows to 104 and is
                    // enabled only for an SMS type other than None.
                    smsTableLayoutPanel.Controls.Remove(this.serversComboBox);
                    smsTableLayoutPanel.Controls.Add(this.dataTextBox, 1, 0);
                    CheckSMSFunctionValue();
                    this.dataTextBox.Size = new Size(104, 20);
                    this.smsComboBox.Visible = true;
                    break;
                case Common.Messages.CallFunction.ActivateGPRS:
                    this.dataTextBox.Enabled = true;
                    // Resized to the full width of 162 before its location and size are copied, so
                    // the server list takes exactly the box's place.
                    this.dataTextBox.Size = new Size(162, 20);
                    this.smsComboBox.Visible = false;
                    this.serversComboBox.Location = this.dataTextBox.Location;
                    this.serversComboBox.Size = this.dataTextBox.Size;
                    smsTableLayoutPanel.Controls.Remove(this.dataTextBox);
                    smsTableLayoutPanel.Controls.Add(this.serversComboBox, 1, 0);
                    break;
                case Common.Messages.CallFunction.GPSDataRequest:
                default:
                    smsTableLayoutPanel.Controls.Remove(this.serversComboBox);
                    smsTableLayoutPanel.Controls.Add(this.dataTextBox, 1, 0);
                    this.dataTextBox.Enabled = true;
                    this.dataTextBox.Size = new Size(162, 20);
                    this.smsComboBox.Visible = false;
                    break;
            }
            switch (func)
            {
                case Common.Messages.CallFunction.Spy:
                case Common.Messages.CallFunction.Sms:
                case Common.Messages.CallFunction.SilentCall:
                    // Subscriptions add up: each change to Spy, Sms or SilentCall adds another
                    // copy of the pair, and each change to another function removes only one copy.
                    this.dataTextBox.Validating += phoneTextBox_Validating;
                    this.dataTextBox.Validated += phoneTextBox_Validated;
                    break;
                default:
                    this.dataTextBox.Validating -= phoneTextBox_Validating;
                    this.dataTextBox.Validated -= phoneTextBox_Validated;
                    break;
            }
            // This also runs when the selection is set by code; OnVisibleChanged puts the flag
            // back after its own reselection.
            _changed = true;
        }

        private void smsComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Changing the SMS type re-enables or disables the data box before the edit is
            // recorded.
            CheckSMSFunctionValue();
            _changed = true;
        }

        private void phoneTextBox_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
            // Typing drives the function list: "   " trims to empty and disables it, "1" enables
            // it.
            CheckFunctionEnabled();
        }

        private void dataTextBox_TextChanged(object sender, EventArgs e)
        {
            _changed = true;
        }
        private void serversComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void phoneTextBox_Validating(object sender, CancelEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Cancelling keeps the focus in the box and skips the Validated handler, so the error
            // icon stays until valid input is entered.
            if (!PhoneNumberValidator.IsValid(tb, true))
            {
                this.errorProvider1.SetError(tb, Properties.Resources.InvalidPhoneNumberMSg);
                e.Cancel = true;
            }
        }

        private void phoneTextBox_Validated(object sender, EventArgs e)
        {
            // Clearing the provider removes its errors from every control, so a valid phone also
            // clears a data box error.
            this.errorProvider1.Clear();
        }

        private void dataTextBox_Validating(object sender, CancelEventArgs e)
        {
            // The function is read from the binding source's Current row, the same row the
            // CurrentChanged handler uses.
            DataRowView drv = _callFuncBindingSource.Current as DataRowView;
            Common.Messages.CallFunction func = Jalterex.GenericConverter.ToEnum<Common.Messages.CallFunction>(drv["Id"]);

            TextBox tb = sender as TextBox;
            switch (func)
            {
                case Common.Messages.CallFunction.Spy:
                case Common.Messages.CallFunction.Sms:
                case Common.Messages.CallFunction.SilentCall:
                    if (!PhoneNumberValidator.IsValid(tb, true))
                    {
                        this.errorProvider1.SetError(tb, Properties.Resources.InvalidPhoneNumberMSg);
                        e.Cancel = true;
                    }
                    break;
                case Common.Messages.CallFunction.ActivateGPRS:
                    // Only a one-character entry is checked: "7" passes, "x" fails, while "" or
                    // "12" are not checked at all.
                    if (tb.Text.Length == 1)
                    {
                        int num = -1;
                        if (int.TryParse(tb.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out num) == false)
                        {
                            this.errorProvider1.SetError(tb, Properties.Resources.InvalidServerNo);
                            e.Cancel = true;
                        }
                    }
                    break;
                case Common.Messages.CallFunction.GPSDataRequest:
                    // GPS data requests accept any data text; functions not listed are not checked
                    // either.
                    return;
            }
        }

        private void dataTextBox_Validated(object sender, EventArgs e)
        {
            // Only errorProvider1 is cleared; function warnings held by errorProviderFunction
            // stay.
            this.errorProvider1.Clear();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            object function = funcComboBox.SelectedValue;
            // Saved because reselecting the function below runs funcComboBox_SelectedIndexChanged,
            // which sets _changed.
            bool changed = _changed;
            // Makes the bound list controls re-read the rows each time the page is shown; false
            // refreshes values only, not the list's schema.
            if (Visible) _callFuncBindingSource.ResetBindings(false);
            // Mono's combo box also drops its selection on the reset: the function shown is chosen
            // again, and showing the page changes nothing.
            if (Visible && function != null && funcComboBox.SelectedValue == null)
            {
                funcComboBox.SelectedValue = function;
                _changed = changed;
            }
            // Called last so VisibleChanged subscribers see the restored selection.
            base.OnVisibleChanged(e);
        }

        #endregion

        #region Helper methods

        private void CheckSMSFunctionValue()
        {
            // A null selection, as after Initialize fails to match an SMS value, disables the data
            // box just as None does.
            if(smsComboBox.SelectedValue != null &&
                (SMSFunction) smsComboBox.SelectedValue != SMSFunction.None) dataTextBox.Enabled = true;
            else dataTextBox.Enabled = false;

        }

        private void CheckFunctionEnabled()
        {
            // Called from the constructor, Initialize and every phone text change, so the function
            // can only be picked once a phone number is present.
            funcComboBox.Enabled = !string.IsNullOrEmpty(phoneTextBox.Text.Trim());
        }

        #endregion
    }
}
