/*
 * Provides the main settings page: time zone with daylight-saving rules, NMEA baud rate, ID, time
 * format, the NA text, and the PIN and password. Initialize copies a nine-parameter MAIN
 * ConfigMessage into the controls, and GetMessage writes the controls back into a MAIN message in
 * the same slot order, so the two must be changed together. A single _changed flag is shared by
 * every change handler, the PIN and password dialogs and ActiveConfigNumber. GetMessage copies
 * that flag onto the message; ClearChanges, or Initialize taking a message's own state, lowers it.
 * The daylight-saving settings travel as one comma-separated string that DayLightTimeRegex reads
 * back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.Messages;
using Jalterex.Windows.Forms;
using GH1x00Configurator.Configuration.Properties;
using System.Text.RegularExpressions;
using System.Text;
using GH1x00Configurator.Common.GUI;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// One settings page bound to the MAIN message. The PIN and password live only in fields, never
    /// in text boxes, and the page only shows whether each one is set.
    /// </summary>
    public class MainConfigUserControl : UserControl, IConfigControl
    {
        /// <summary>
        /// Created once and reused by timeZoneComboBox_PropertyChanged to show the cities of the
        /// highlighted time-zone row.
        /// </summary>
        private ToolTip toolTipTZ = new ToolTip();

        /// <summary>
        /// Configuration number as last set through ActiveConfigNumber; GetMessage writes it into
        /// parameter slot 0.
        /// </summary>
        private int _activeFile;
        /// <summary>
        /// Dirty flag set by each edit handler and copied into the message's Changed property by
        /// GetMessage.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// Inclusive bounds for the daylight-saving delta. They match the 0 to 24 items added to
        /// dsDeltaComboBox.
        /// </summary>
        private const int MIN_DELTA = 0;
        private const int MAX_DELTA = 24;
        /// <summary>
        /// PIN held only in this field and written to slot 4. Only Initialize or an accepted change
        /// dialog replaces it, and null or empty means no PIN is set.
        /// </summary>
        private string _pinCode;
        /// <summary>
        /// Password held only in this field and written to slot 3. Whether it is empty decides the
        /// 0 or 1 flag that GetMessage puts in slot 2.
        /// </summary>
        private string _password;

        /// <summary>
        /// Each entry pairs display text with a numeric rate. The combo shows Key and returns
        /// Value, so Initialize can select a rate by the integer read from slot 6.
        /// </summary>
        private static readonly KeyValuePair<string, int>[] NMEABaudRates = new[]
            {
                new KeyValuePair<string, int>("4800", 4800),
                new KeyValuePair<string, int>("9600", 9600),
                new KeyValuePair<string, int>("14400", 14400),
                new KeyValuePair<string, int>("19200", 19200),
                new KeyValuePair<string, int>("28800", 28800),
                new KeyValuePair<string, int>("38400", 38400),
                new KeyValuePair<string, int>("56000", 56000),
                new KeyValuePair<string, int>("57600", 57600),
                new KeyValuePair<string, int>("115200", 115200)
            };

        /// <summary>
        /// Matches one rule of the form
        /// M&lt;month&gt;.&lt;week&gt;.&lt;weekday&gt;/&lt;hour&gt;:&lt;min&gt;, for example
        /// "M3.5.0/03:00".
        /// </summary>
        private static readonly Regex DayLightTimeRegex = new Regex("" +
            "M(?<month>\\d+)\\." +
            "(?<week>\\d+)\\." +
            "(?<weekDay>\\d+)/" +
            "(?<hour>\\d+):" +
            "(?<min>\\d+)",
            RegexOptions.CultureInvariant | RegexOptions.Compiled);
		
		#region Constructors
		
		/// <summary>
		/// Bindings are set up after InitializeComponent, which creates the combos and wires their
		/// handlers. Binding a DataSource and setting SelectedIndex here can already raise those
		/// handlers, so _changed may be true before any user edit.
		/// </summary>
		public MainConfigUserControl()
		{
            // Must run first: every control configured below is created here.
            InitializeComponent();

            // Items are added in order starting at 0, so each item's index equals its value.
            // GetMessage and Initialize rely on this.
            for (int i = 0; i <= 24; ++i)
                dsDeltaComboBox.Items.Add(i);
            // Starts the delta at 0; this assignment already raises
            // dsDeltaComboBox_SelectedIndexChanged.
            dsDeltaComboBox.SelectedIndex = 0;

			// Key is the text shown and Value is the int read back through SelectedValue.
			nmeaBaudRateComboBox.DisplayMember = "Key";
			nmeaBaudRateComboBox.ValueMember = "Value";
            nmeaBaudRateComboBox.DataSource = new BindingSource(NMEABaudRates, "");

            // Month combos show the culture's abbreviated names and return MonthNum 1 to 12, which
            // GetMessage writes after the M of each rule.
            startDSMonthComboBox.DisplayMember = "MonthName";
            startDSMonthComboBox.ValueMember = "MonthNum";
            startDSMonthComboBox.DataSource = new BindingSource(_MonthsTable, "");
            endDSMonthComboBox.DisplayMember = "MonthName";
            endDSMonthComboBox.ValueMember = "MonthNum";
            endDSMonthComboBox.DataSource = new BindingSource(_MonthsTable, "");

            // Week combos return 1 to 5, written as the second number of each rule.
            startDSWeekComboBox.DisplayMember = "WeekNumName";
            startDSWeekComboBox.ValueMember = "WeekNum";
            startDSWeekComboBox.DataSource = new BindingSource(_WeeksTable, "");
            endDSWeekComboBox.DisplayMember = "WeekNumName";
            endDSWeekComboBox.ValueMember = "WeekNum";
            endDSWeekComboBox.DataSource = new BindingSource(_WeeksTable, "");

            // Day combos return the DayOfWeek number, written as the third number of each rule.
            // Initialize selects by number, so the culture's display order has no effect on the
            // values.
            startDSDayComboBox.DisplayMember = "WeekDayName";
            startDSDayComboBox.ValueMember = "WeekDayNum";
            startDSDayComboBox.DataSource = new BindingSource(_WeekDays, "");
            endDSDayComboBox.DisplayMember = "WeekDayName";
            endDSDayComboBox.ValueMember = "WeekDayNum";
            endDSDayComboBox.DataSource = new BindingSource(_WeekDays, "");

            // Syncs the enabled state of the daylight-saving controls with the radio buttons as
            // the designer left them.
            CheckDaylightSavingEnabled();
		}
		
		#endregion
		
		/// <summary>
		/// Backing field for Instance; null until the first read.
		/// </summary>
		private static MainConfigUserControl instance;
        /// <summary>
        /// Created on first access and then reused for every later call.
        /// </summary>
        public static MainConfigUserControl Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MainConfigUserControl();
                }
                return instance;
            }
        }

        /// <summary>
        /// Changing the number also updates ConfigManager's active configuration and marks the page
        /// changed. Assigning the same number does neither.
        /// </summary>
        public Int32 ActiveConfigNumber
        {
            get { return _activeFile; }
            set
            {
                if (value != _activeFile)
                {
                    // ConfigManager is told before the local field changes. A new control starts
                    // at 0, so assigning 0 to it neither calls ConfigManager nor sets _changed.
                    ConfigManager.Instance.ActiveConfigurationNum = value;
                    _activeFile = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Fills the page from a MAIN message. Anything other than exactly nine parameters is
        /// ignored and the page keeps its current values. Parameter 2 is never read here;
        /// GetMessage writes the password flag into that slot.
        /// </summary>
        public void Initialize(ConfigMessage configMessage)
        {
            // A null message is ignored in the same way as a wrong parameter count.
            if (configMessage != null && configMessage.Parameters.Count == 9)
            {
                // Used for the offset and the rule parses below, so digits and the decimal point
                // do not depend on the user's locale.
                IFormatProvider culture = CultureInfo.InvariantCulture;

                // The parameter holds either a lone UTC offset ("2") or an offset, a delta and two
                // rules. Any other count of comma-separated parts is treated as daylight saving
                // switched off.
                string[] array = configMessage.Parameters[1].Value.Split(',');
                if (array.Length == 4)
                {
                    double val = 0d;
                    // A failed parse leaves the offset at 0. If no time-zone row carries that
                    // value, the selection is left as it was.
                    double.TryParse(array[0], NumberStyles.Float, culture, out val);
                    // Set as a double because ValueMember is UTCOffset, which GetMessage casts
                    // back to double.
                    timeZoneComboBox.SelectedValue = val;

                    int d = 0;
                    // Parsed with the current culture, unlike the other numbers here. Text that is
                    // not a number leaves d at 0, which is in range and selects a delta of 0.
                    Int32.TryParse(array[1], out d);
                    // The delta combo holds the numbers 0 to 24 in order, so an in-range delta can
                    // be used directly as the index. Out-of-range values leave the previous
                    // selection in place.
                    if (MIN_DELTA <= d && d <= MAX_DELTA)
                        dsDeltaComboBox.SelectedIndex = d;

                    // The regex runs on the whole parameter rather than on the split parts. A
                    // value such as "2,1,M3.5.0/03:00,M10.5.0/04:00" gives two matches, the first
                    // for the start rule and the second for the end rule.
                    MatchCollection matches = DayLightTimeRegex.Matches(configMessage.Parameters[1].Value);
                    // If the four-part value does not give exactly two rule matches, the
                    // daylight-saving pickers keep whatever they showed before, yet the enable
                    // button below is still checked.
                    if (matches.Count == 2)
                    {
                        // Each group matched \d+, so int.Parse sees only digits. A run of digits
                        // too long for an int makes it throw OverflowException.
                        int month = int.Parse(matches[0].Groups["month"].Value, culture);
                        // A month outside 1 to 12 matches no row in the month table.
                        startDSMonthComboBox.SelectedValue = month;
                        int week = int.Parse(matches[0].Groups["week"].Value, culture);
                        startDSWeekComboBox.SelectedValue = week;
                        int weekDay = int.Parse(matches[0].Groups["weekDay"].Value, culture);
                        // Weekday numbers use Sunday as 0, the same numbering as _WeekDays.
                        startDSDayComboBox.SelectedValue = weekDay;
                        int hour = int.Parse(matches[0].Groups["hour"].Value, culture);
                        // An hour above 23 or a minute above 59 makes the DateTime constructor
                        // below throw.
                        int min = int.Parse(matches[0].Groups["min"].Value, culture);
                        // Only the hour and minute matter. The date is pinned to 1 January of the
                        // current year so that any valid time of day can be built.
                        startDSTimePicker.Value = new DateTime(DateTime.Now.Year, 1, 1, hour, min, 0);

                        // The same steps for the second match, which fills the
                        // end-of-daylight-saving controls.
                        month = int.Parse(matches[1].Groups["month"].Value, culture);
                        endDSMonthComboBox.SelectedValue = month;
                        week = int.Parse(matches[1].Groups["week"].Value, culture);
                        endDSWeekComboBox.SelectedValue = week;
                        weekDay = int.Parse(matches[1].Groups["weekDay"].Value, culture);
                        endDSDayComboBox.SelectedValue = weekDay;
                        hour = int.Parse(matches[1].Groups["hour"].Value, culture);
                        min = int.Parse(matches[1].Groups["min"].Value, culture);
                        endDSTimePicker.Value = new DateTime(DateTime.Now.Year, 1, 1, hour, min, 0);
                    }
                    // Checking this raises enableDSRadioButton_CheckedChanged, which enables the
                    // delta and rule controls.
                    enableDSRadioButton.Checked = true;
                }
                else if (array.Length == 1)
                {
                    // An empty parameter also lands here: Split gives one empty part, TryParse
                    // fails and the offset becomes 0.
                    double val = 0d;
                    double.TryParse(array[0], NumberStyles.Float, culture, out val);
                    timeZoneComboBox.SelectedValue = val;

                    // Disables the delta combo and rule panel through the CheckedChanged handler.
                    // Their values stay as they were and are not sent.
                    disableDSRadioButton.Checked = true;
                }
                else
                {
                    // Two or three parts, for example "2,1", leave the time zone unchanged and
                    // only switch daylight saving off.
                    disableDSRadioButton.Checked = true;
                }

                // Parameter slots read here are: 0 active configuration, 3 password, 4 PIN, 5 ID,
                // 6 NMEA baud rate, 7 time format, 8 the NA text.
                ActiveConfigNumber = configMessage.Parameters[0].ToInt16;
                // The fields are stored before the Check methods run, because those methods read
                // the fields to choose the label and button text.
                _pinCode = configMessage.Parameters[4].Value;
                CheckPinCodeState();
                _password = configMessage.Parameters[3].Value;
                CheckPasswordState();
                timeFormatTextBox.Text = configMessage.Parameters[7].Value;
                idTextBox.Text = configMessage.Parameters[5].Value;
                NATextBox.Text = configMessage.Parameters[8].Value;

                // Matched against the int Value of each NMEABaudRates entry.
                nmeaBaudRateComboBox.SelectedValue = configMessage.Parameters[6].ToInt32;

                // Setting the controls above raises their change handlers, which set _changed. For
                // a message that is not an active-configuration copy, the flag is then replaced by
                // the message's own state.
                if (!configMessage.ActiveConfigCopy) _changed = configMessage.Changed;
            }
        }

        /// <summary>
        /// Builds the MAIN message from the page. The parameter order must match the slots
        /// Initialize reads back.
        /// </summary>
        public ConfigMessage GetMessage()
        {
            // Validates child controls first so pending edits are committed before their values
            // are read.
            ValidateChildren();
            
            // The offset is written with the invariant culture so the device always receives a dot
            // as the decimal separator. For example, -3.5 becomes "-3.5", never "-3,5".
            StringBuilder sb = new StringBuilder(
                ((double)timeZoneComboBox.SelectedValue).ToString(CultureInfo.InvariantCulture));
            // With daylight saving switched off, only the bare offset is sent. That single-part
            // form is what Initialize reads as "disabled".
            if (enableDSRadioButton.Checked)
            {
                // The order is offset, delta, start rule, end rule. For example, offset 1, delta 1
                // and a start of month 3, week 5, day 0 at 02:00 give "1,1,M3.5.0/02:00," followed
                // by the end rule.
                sb.Append(",");
                sb.Append(dsDeltaComboBox.SelectedIndex);
                sb.Append(",");
                // SelectedValue is MonthNum, WeekNum or WeekDayNum from the bound tables, so the
                // rule text carries numbers and not names.
                sb.Append("M").Append(startDSMonthComboBox.SelectedValue);
                sb.Append(".").Append(startDSWeekComboBox.SelectedValue);
                sb.Append(".").Append(startDSDayComboBox.SelectedValue);
                sb.Append("/");
                // The time text follows the picker's CustomFormat. The regex expects it to come
                // out as digits, a colon, and digits.
                sb.Append(startDSTimePicker.Value.ToString(startDSTimePicker.CustomFormat, CultureInfo.InvariantCulture));
                // This comma separates the start and end rules, which Initialize reads as two
                // regex matches.
                sb.Append(",");
                sb.Append("M").Append(endDSMonthComboBox.SelectedValue);
                sb.Append(".").Append(endDSWeekComboBox.SelectedValue);
                sb.Append(".").Append(endDSDayComboBox.SelectedValue);
                sb.Append("/");
                sb.Append(endDSTimePicker.Value.ToString(endDSTimePicker.CustomFormat, CultureInfo.InvariantCulture));
            }
            // Nine values are passed. The StringBuilder goes in as an object, and the 0 or 1
            // password flag fills the slot that Initialize skips. ID, time format and NA text are
            // trimmed here but not in Initialize, so spaces typed around them are dropped only on
            // the way out.
            ConfigMessage message = ConfigMessageBuilder.Create(ConfigMessageType.Main, "MAIN",
                (object)_activeFile,
                sb,
                string.IsNullOrEmpty(_password) ? 0 : 1,
                _password,
                _pinCode,
                idTextBox.Text.Trim(),
                nmeaBaudRateComboBox.SelectedValue != null ? nmeaBaudRateComboBox.SelectedValue : string.Empty,
                timeFormatTextBox.Text.Trim(),
                NATextBox.Text.Trim()
            );
            // Copies the dirty flag without clearing it.
            message.Changed = _changed;

            return message;
        }

        /// <summary>
        /// Besides Initialize, this is the only place that lowers the flag.
        /// </summary>
        public void ClearChanges()
        {
            _changed = false;
        }
		
		#region Freak stuff

		/// <summary>
		/// Always reports the page as editable; assigned values are ignored.
		/// </summary>
		public Boolean ReadOnly
		{
			get { return false;}
            set { }
		}
		
		/// <summary>
		/// Does nothing; the constructor builds the controls.
		/// </summary>
		public void BuildControls()
		{
		}

        /// <summary>
        /// Fixed help keyword for this page.
        /// </summary>
        public string HelpKeyword
        {
            get
            {
                return "Main";
            }
        }
		#endregion

        /// <summary>
        /// When neither radio button is checked, the controls are left as they are.
        /// </summary>
        private void CheckDaylightSavingEnabled()
        {
            // Enabling dsTableLayoutPanel also enables each picker inside it, because child
            // controls follow their container's Enabled state.
            if (enableDSRadioButton.Checked)
            {
                deltaLabel.Enabled = dsDeltaComboBox.Enabled = dsTableLayoutPanel.Enabled = true;
            }
            else if (disableDSRadioButton.Checked)
            {
                deltaLabel.Enabled = dsDeltaComboBox.Enabled = dsTableLayoutPanel.Enabled = false;
            }
        }
        
        private void CheckPinCodeState()
        {
            // An empty or null PIN counts as not set, both here and in the change dialog.
            pinStateLabel.Text = string.IsNullOrEmpty(_pinCode)
                                     ? Resources.PinCodeSet_0
                                     : Resources.PinCodeSet_1;
            changePinButton.Text = string.IsNullOrEmpty(_pinCode)
                                     ? Resources.SetPin
                                     : Resources.ChangePin;
        }

        /// <summary>
        /// Same pattern as CheckPinCodeState: the label shows whether a password exists, and the
        /// button text switches between set and change.
        /// </summary>
        private void CheckPasswordState()
        {
            passwordStateLabel.Text = string.IsNullOrEmpty(_password)
                                     ? Resources.PasswordSet_0
                                     : Resources.PasswordSet_1;
            changePasswordButton.Text = string.IsNullOrEmpty(_password)
                                     ? Resources.SetPassword
                                     : Resources.ChangePassword;
        }

		void AllowModemEmulCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			_changed = true;
		}

		/// <summary>
		/// Any text change, including one made by Initialize, sets the flag.
		/// </summary>
		void TimeFormatTextBoxTextChanged(object sender, EventArgs e)
		{
			_changed = true;
		}

		void IdTextBoxTextChanged(object sender, EventArgs e)
		{
			_changed = true;
		}

		void NATextBoxTextChanged(object sender, EventArgs e)
		{
			_changed = true;
		}

		void TimeZoneNumericUpDownValueChanged(object sender, EventArgs e)
		{
			_changed = true;
		}

		/// <summary>
		/// Also fires when Initialize selects a rate and when the constructor binds the DataSource.
		/// </summary>
		void NmeaBaudRateComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			_changed = true;
		}

        /// <summary>
        /// No _changed here, unlike the disable handler. Switching between the two buttons raises
        /// CheckedChanged on both, so either direction still marks the page changed.
        /// </summary>
        private void enableDSRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            CheckDaylightSavingEnabled();
        }

        private void disableDSRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            CheckDaylightSavingEnabled();

            _changed = true;
        }

        /// <summary>
        /// Fires for user picks and for the index set by Initialize or the constructor alike.
        /// </summary>
        private void dsDeltaComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        /// <summary>
        /// Each of the eight rule handlers only marks the page changed; GetMessage reads the values
        /// straight from the controls.
        /// </summary>
        private void startDSMonthComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void startDSWeekComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void startDSDayComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        /// <summary>
        /// ValueChanged also fires when Initialize writes the start time.
        /// </summary>
        private void startDSTimePicker_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void endDSMonthComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void endDSWeekComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void endDSDayComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        private void endDSTimePicker_ValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

		void EnablePasswordCheckBoxPerformClick(object sender, EventArgs e)
		{
			_changed = true;
		}

        /// <summary>
        /// Selecting by value in Initialize raises this handler too.
        /// </summary>
        private void timeZoneComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            _changed = true;
        }

        /// <summary>
        /// Shows the cities of the highlighted time-zone row beside the combo, and hides the
        /// tooltip when no row is highlighted (-1).
        /// </summary>
        private void timeZoneComboBox_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property names raised by the combo are ignored.
            if (e.PropertyName == "Row")
            {
                string text;

                if (timeZoneComboBox.Row != -1)
                {
                    // Items holds DataRowView entries, so the combo is bound to rows that carry a
                    // TimeZoneCities column.
                    var row = (DataRowView)timeZoneComboBox.Items[timeZoneComboBox.Row];
                    text = row["TimeZoneCities"].ToString();
                    // Placed relative to the combo, at its right edge (x = Width, y = 0).
                    toolTipTZ.Show(text, timeZoneComboBox, timeZoneComboBox.Width, 0);
                }
                else
                {
                    toolTipTZ.Hide(timeZoneComboBox);
                }
            }
        }

        /// <summary>
        /// A new PIN is accepted only when the old PIN typed matches the current one and the new
        /// entry is confirmed. The dialog is told whether a PIN exists yet. The labels are
        /// refreshed whatever the outcome.
        /// </summary>
        private void changePinButton_Click(object sender, EventArgs e)
        {
            // A fresh data object for each click, which the dialog fills.
            PinProtectionData data = new PinProtectionData();

            // The third argument is true when no PIN is stored, for example when _pinCode is null
            // or empty.
            if (PinProtectionForm.ShowForm(this, data, string.IsNullOrEmpty(_pinCode)) == DialogResult.OK)
            {
                // Both checks must pass. If either fails, PinCodeChangeError is shown, the old PIN
                // is kept and _changed is left as it was.
                if (data.OldPin.Equals(_pinCode) && data.NewPin == data.ConfirmedPin)
                {
                    _pinCode = data.NewPin;
                    _changed = true;
                }
                else
                {
                    RtlAwareMessageBox.Show(this, Resources.PinCodeChangeError, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            CheckPinCodeState();
        }

        /// <summary>
        /// Same rules as the PIN change, applied to the password.
        /// </summary>
        private void changePasswordButton_Click(object sender, EventArgs e)
        {
            PasswordProtectionData data = new PasswordProtectionData();

            if (PasswordProtectionForm.ShowForm(this, data, string.IsNullOrEmpty(_password)) == DialogResult.OK)
            {
                // If either check fails, the old password is kept, PasswordChangeError is shown
                // and _changed is left as it was.
                if (data.OldPassword.Equals(_password) && data.NewPassword == data.ConfirmedPassword)
                {
                    _password = data.NewPassword;
                    _changed = true;
                }
                else
                {
                    RtlAwareMessageBox.Show(this, Resources.PasswordChangeError, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            CheckPasswordState();
        }

        /// <summary>
        /// Each read builds a new table, so every combo gets its own rows. MonthNum runs from 1 to
        /// 12.
        /// </summary>
        private DataTable _MonthsTable
        {
            get
            {
                var t = new DataTable();
                t.Columns.Add("MonthNum", typeof(int));
                t.Columns.Add("MonthName", typeof(string));

                // let's begin with current culture
                string[] monthNames = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames;

                // Only 12 entries are taken; AbbreviatedMonthNames carries a thirteenth entry.
                for (int i = 0; i < 12; ++i)
                {
                    // MonthNum is 1-based, so January is 1 and December is 12, the same number
                    // that follows the M of each rule.
                    DataRow r = t.NewRow();
                    r["MonthNum"] = i + 1;
                    // Display names follow the current culture; the stored numbers do not.
                    r["MonthName"] = monthNames[i];
                    t.Rows.Add(r);
                }

                return t;
            }
        }

        /// <summary>
        /// Week numbers 1 to 5, with names from the Week_1 to Week_5 resources.
        /// </summary>
        private DataTable _WeeksTable
        {
            get
            {
                var t = new DataTable();
                t.Columns.Add("WeekNum", typeof(int));
                t.Columns.Add("WeekNumName", typeof(string));

                DataRow r = null;

                for (int i = 1; i <= 5; ++i)
                {
                    r = t.NewRow();
                    r["WeekNum"] = i;
                    // Looked up by the names Week_1 to Week_5. A missing resource gives null as
                    // the display text.
                    r["WeekNumName"] = global::GH1x00Configurator.Configuration.Properties.Resources.ResourceManager.GetString(
                      string.Format("Week_{0}", i), CultureInfo.CurrentCulture);
                    t.Rows.Add(r);
                }

                return t;
            }
        }

        /// <summary>
        /// Day numbers follow DayOfWeek, where Sunday is 0. Rows start at the culture's first day
        /// of the week. For example, with Monday first the order is 1, 2, 3, 4, 5, 6, 0.
        /// </summary>
        private DataTable _WeekDays
        {
            get
            {
                var t = new DataTable();
                t.Columns.Add("WeekDayNum", typeof(int));
                t.Columns.Add("WeekDayName", typeof(string));

                string[] weekDayNames = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;
                // The first row of the list. For a culture that starts on Sunday, the rows run 0
                // to 6.
                DayOfWeek dw = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
                int dayNum = (int)dw;

                for (int i = 0; i < 7; ++i)
                {
                    DataRow r = t.NewRow();
                    r["WeekDayNum"] = dayNum;
                    // AbbreviatedDayNames starts at Sunday, so indexing by dayNum picks the
                    // matching name whatever the starting day.
                    r["WeekDayName"] = weekDayNames[dayNum];
                    t.Rows.Add(r);
                    dayNum++;
                    // Wraps after Saturday (6) so the seven rows cover each day once. With
                    // Saturday first, the order is 6, 0, 1, 2, 3, 4, 5.
                    if (dayNum == 7)
                    {
                        // this is Sunday
                        dayNum = 0;
                    }
                }

                return t;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Owns the two error providers, which are created with it, so Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container only on Dispose(true), then lets the base class
        /// dispose the child controls.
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
        /// Builds the layout. Each control takes its text, size and placement from this control's
        /// resources, the change handlers above are wired here, and every control gets error text,
        /// icon alignment and padding for both error providers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainConfigUserControl));
            this.miscGroupBox = new System.Windows.Forms.GroupBox();
            this.NATextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.idTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.timeGroupBox = new System.Windows.Forms.GroupBox();
            this.dsDeltaComboBox = new System.Windows.Forms.ComboBox();
            this.timeZoneComboBox = new GH1x00Configurator.Common.GUI.TimeZones.TimeZoneComboBox();
            this.deltaLabel = new System.Windows.Forms.Label();
            this.dsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.startDSMonthComboBox = new System.Windows.Forms.ComboBox();
            this.endDSMonthComboBox = new System.Windows.Forms.ComboBox();
            this.endDSWeekComboBox = new System.Windows.Forms.ComboBox();
            this.startDSDayComboBox = new System.Windows.Forms.ComboBox();
            this.endDSDayComboBox = new System.Windows.Forms.ComboBox();
            this.startDSTimePicker = new System.Windows.Forms.DateTimePicker();
            this.endDSTimePicker = new System.Windows.Forms.DateTimePicker();
            this.startDSWeekComboBox = new System.Windows.Forms.ComboBox();
            this.disableDSRadioButton = new System.Windows.Forms.RadioButton();
            this.enableDSRadioButton = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.timeFormatTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.configGroupLabel = new System.Windows.Forms.Label();
            this.separatorLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.nmeaBaudRateComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.securityGroupBox = new System.Windows.Forms.GroupBox();
            this.changePasswordButton = new System.Windows.Forms.Button();
            this.passwordStateLabel = new System.Windows.Forms.Label();
            this.changePinButton = new System.Windows.Forms.Button();
            this.pinStateLabel = new System.Windows.Forms.Label();
            this.pinErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.passwordErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.passwordLocalizedHelpIcon = new GH1x00Configurator.Configuration.ControlsEx.LocalizedHelpIcon();
            this.pinLocalizedHelpIcon = new GH1x00Configurator.Configuration.ControlsEx.LocalizedHelpIcon();
            this.miscGroupBox.SuspendLayout();
            this.timeGroupBox.SuspendLayout();
            this.dsTableLayoutPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.securityGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pinErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLocalizedHelpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinLocalizedHelpIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // miscGroupBox
            // 
            this.miscGroupBox.AccessibleDescription = null;
            this.miscGroupBox.AccessibleName = null;
            resources.ApplyResources(this.miscGroupBox, "miscGroupBox");
            this.miscGroupBox.BackgroundImage = null;
            this.miscGroupBox.Controls.Add(this.NATextBox);
            this.miscGroupBox.Controls.Add(this.label7);
            this.miscGroupBox.Controls.Add(this.idTextBox);
            this.miscGroupBox.Controls.Add(this.label8);
            this.pinErrorProvider.SetError(this.miscGroupBox, resources.GetString("miscGroupBox.Error"));
            this.passwordErrorProvider.SetError(this.miscGroupBox, resources.GetString("miscGroupBox.Error1"));
            this.miscGroupBox.Font = null;
            this.passwordErrorProvider.SetIconAlignment(this.miscGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("miscGroupBox.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.miscGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("miscGroupBox.IconAlignment1"))));
            this.pinErrorProvider.SetIconPadding(this.miscGroupBox, ((int)(resources.GetObject("miscGroupBox.IconPadding"))));
            this.passwordErrorProvider.SetIconPadding(this.miscGroupBox, ((int)(resources.GetObject("miscGroupBox.IconPadding1"))));
            this.miscGroupBox.Name = "miscGroupBox";
            this.miscGroupBox.TabStop = false;
            // 
            // NATextBox
            // 
            this.NATextBox.AccessibleDescription = null;
            this.NATextBox.AccessibleName = null;
            resources.ApplyResources(this.NATextBox, "NATextBox");
            this.NATextBox.BackgroundImage = null;
            this.passwordErrorProvider.SetError(this.NATextBox, resources.GetString("NATextBox.Error"));
            this.pinErrorProvider.SetError(this.NATextBox, resources.GetString("NATextBox.Error1"));
            this.NATextBox.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.NATextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("NATextBox.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.NATextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("NATextBox.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.NATextBox, ((int)(resources.GetObject("NATextBox.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.NATextBox, ((int)(resources.GetObject("NATextBox.IconPadding1"))));
            this.NATextBox.Name = "NATextBox";
            this.NATextBox.TextChanged += new System.EventHandler(this.NATextBoxTextChanged);
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.passwordErrorProvider.SetError(this.label7, resources.GetString("label7.Error"));
            this.pinErrorProvider.SetError(this.label7, resources.GetString("label7.Error1"));
            this.label7.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.label7, ((int)(resources.GetObject("label7.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.label7, ((int)(resources.GetObject("label7.IconPadding1"))));
            this.label7.Name = "label7";
            // 
            // idTextBox
            // 
            this.idTextBox.AccessibleDescription = null;
            this.idTextBox.AccessibleName = null;
            resources.ApplyResources(this.idTextBox, "idTextBox");
            this.idTextBox.BackgroundImage = null;
            this.passwordErrorProvider.SetError(this.idTextBox, resources.GetString("idTextBox.Error"));
            this.pinErrorProvider.SetError(this.idTextBox, resources.GetString("idTextBox.Error1"));
            this.idTextBox.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.idTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("idTextBox.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.idTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("idTextBox.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.idTextBox, ((int)(resources.GetObject("idTextBox.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.idTextBox, ((int)(resources.GetObject("idTextBox.IconPadding1"))));
            this.idTextBox.Name = "idTextBox";
            this.idTextBox.TextChanged += new System.EventHandler(this.IdTextBoxTextChanged);
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.passwordErrorProvider.SetError(this.label8, resources.GetString("label8.Error"));
            this.pinErrorProvider.SetError(this.label8, resources.GetString("label8.Error1"));
            this.label8.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.label8, ((int)(resources.GetObject("label8.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.label8, ((int)(resources.GetObject("label8.IconPadding1"))));
            this.label8.Name = "label8";
            // 
            // timeGroupBox
            // 
            this.timeGroupBox.AccessibleDescription = null;
            this.timeGroupBox.AccessibleName = null;
            resources.ApplyResources(this.timeGroupBox, "timeGroupBox");
            this.timeGroupBox.BackgroundImage = null;
            this.timeGroupBox.Controls.Add(this.dsDeltaComboBox);
            this.timeGroupBox.Controls.Add(this.timeZoneComboBox);
            this.timeGroupBox.Controls.Add(this.deltaLabel);
            this.timeGroupBox.Controls.Add(this.dsTableLayoutPanel);
            this.timeGroupBox.Controls.Add(this.disableDSRadioButton);
            this.timeGroupBox.Controls.Add(this.enableDSRadioButton);
            this.timeGroupBox.Controls.Add(this.label3);
            this.timeGroupBox.Controls.Add(this.label1);
            this.timeGroupBox.Controls.Add(this.timeFormatTextBox);
            this.timeGroupBox.Controls.Add(this.label6);
            this.pinErrorProvider.SetError(this.timeGroupBox, resources.GetString("timeGroupBox.Error"));
            this.passwordErrorProvider.SetError(this.timeGroupBox, resources.GetString("timeGroupBox.Error1"));
            this.timeGroupBox.Font = null;
            this.passwordErrorProvider.SetIconAlignment(this.timeGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("timeGroupBox.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.timeGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("timeGroupBox.IconAlignment1"))));
            this.pinErrorProvider.SetIconPadding(this.timeGroupBox, ((int)(resources.GetObject("timeGroupBox.IconPadding"))));
            this.passwordErrorProvider.SetIconPadding(this.timeGroupBox, ((int)(resources.GetObject("timeGroupBox.IconPadding1"))));
            this.timeGroupBox.Name = "timeGroupBox";
            this.timeGroupBox.TabStop = false;
            // 
            // dsDeltaComboBox
            // 
            this.dsDeltaComboBox.AccessibleDescription = null;
            this.dsDeltaComboBox.AccessibleName = null;
            resources.ApplyResources(this.dsDeltaComboBox, "dsDeltaComboBox");
            this.dsDeltaComboBox.BackgroundImage = null;
            this.dsDeltaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.passwordErrorProvider.SetError(this.dsDeltaComboBox, resources.GetString("dsDeltaComboBox.Error"));
            this.pinErrorProvider.SetError(this.dsDeltaComboBox, resources.GetString("dsDeltaComboBox.Error1"));
            this.dsDeltaComboBox.Font = null;
            this.dsDeltaComboBox.FormattingEnabled = true;
            this.pinErrorProvider.SetIconAlignment(this.dsDeltaComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dsDeltaComboBox.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.dsDeltaComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dsDeltaComboBox.IconAlignment1"))));
            this.pinErrorProvider.SetIconPadding(this.dsDeltaComboBox, ((int)(resources.GetObject("dsDeltaComboBox.IconPadding"))));
            this.passwordErrorProvider.SetIconPadding(this.dsDeltaComboBox, ((int)(resources.GetObject("dsDeltaComboBox.IconPadding1"))));
            this.dsDeltaComboBox.Name = "dsDeltaComboBox";
            this.dsDeltaComboBox.SelectedIndexChanged += new System.EventHandler(this.dsDeltaComboBox_SelectedIndexChanged);
            // 
            // timeZoneComboBox
            // 
            this.timeZoneComboBox.AccessibleDescription = null;
            this.timeZoneComboBox.AccessibleName = null;
            resources.ApplyResources(this.timeZoneComboBox, "timeZoneComboBox");
            this.timeZoneComboBox.BackgroundImage = null;
            this.timeZoneComboBox.DisplayMember = "TimeZoneName";
            this.timeZoneComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.passwordErrorProvider.SetError(this.timeZoneComboBox, resources.GetString("timeZoneComboBox.Error"));
            this.pinErrorProvider.SetError(this.timeZoneComboBox, resources.GetString("timeZoneComboBox.Error1"));
            this.timeZoneComboBox.Font = null;
            this.passwordErrorProvider.SetIconAlignment(this.timeZoneComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("timeZoneComboBox.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.timeZoneComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("timeZoneComboBox.IconAlignment1"))));
            this.pinErrorProvider.SetIconPadding(this.timeZoneComboBox, ((int)(resources.GetObject("timeZoneComboBox.IconPadding"))));
            this.passwordErrorProvider.SetIconPadding(this.timeZoneComboBox, ((int)(resources.GetObject("timeZoneComboBox.IconPadding1"))));
            this.timeZoneComboBox.Name = "timeZoneComboBox";
            this.timeZoneComboBox.ValueMember = "UTCOffset";
            this.timeZoneComboBox.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.timeZoneComboBox_PropertyChanged);
            this.timeZoneComboBox.SelectedValueChanged += new System.EventHandler(this.timeZoneComboBox_SelectedValueChanged);
            // 
            // deltaLabel
            // 
            this.deltaLabel.AccessibleDescription = null;
            this.deltaLabel.AccessibleName = null;
            resources.ApplyResources(this.deltaLabel, "deltaLabel");
            this.passwordErrorProvider.SetError(this.deltaLabel, resources.GetString("deltaLabel.Error"));
            this.pinErrorProvider.SetError(this.deltaLabel, resources.GetString("deltaLabel.Error1"));
            this.deltaLabel.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.deltaLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("deltaLabel.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.deltaLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("deltaLabel.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.deltaLabel, ((int)(resources.GetObject("deltaLabel.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.deltaLabel, ((int)(resources.GetObject("deltaLabel.IconPadding1"))));
            this.deltaLabel.Name = "deltaLabel";
            // 
            // dsTableLayoutPanel
            // 
            this.dsTableLayoutPanel.AccessibleDescription = null;
            this.dsTableLayoutPanel.AccessibleName = null;
            resources.ApplyResources(this.dsTableLayoutPanel, "dsTableLayoutPanel");
            this.dsTableLayoutPanel.BackgroundImage = null;
            this.dsTableLayoutPanel.Controls.Add(this.label12, 0, 0);
            this.dsTableLayoutPanel.Controls.Add(this.label13, 0, 1);
            this.dsTableLayoutPanel.Controls.Add(this.startDSMonthComboBox, 1, 0);
            this.dsTableLayoutPanel.Controls.Add(this.endDSMonthComboBox, 1, 1);
            this.dsTableLayoutPanel.Controls.Add(this.endDSWeekComboBox, 2, 1);
            this.dsTableLayoutPanel.Controls.Add(this.startDSDayComboBox, 3, 0);
            this.dsTableLayoutPanel.Controls.Add(this.endDSDayComboBox, 3, 1);
            this.dsTableLayoutPanel.Controls.Add(this.startDSTimePicker, 4, 0);
            this.dsTableLayoutPanel.Controls.Add(this.endDSTimePicker, 4, 1);
            this.dsTableLayoutPanel.Controls.Add(this.startDSWeekComboBox, 2, 0);
            this.passwordErrorProvider.SetError(this.dsTableLayoutPanel, resources.GetString("dsTableLayoutPanel.Error"));
            this.pinErrorProvider.SetError(this.dsTableLayoutPanel, resources.GetString("dsTableLayoutPanel.Error1"));
            this.dsTableLayoutPanel.Font = null;
            this.passwordErrorProvider.SetIconAlignment(this.dsTableLayoutPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dsTableLayoutPanel.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.dsTableLayoutPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dsTableLayoutPanel.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.dsTableLayoutPanel, ((int)(resources.GetObject("dsTableLayoutPanel.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.dsTableLayoutPanel, ((int)(resources.GetObject("dsTableLayoutPanel.IconPadding1"))));
            this.dsTableLayoutPanel.Name = "dsTableLayoutPanel";
            // 
            // label12
            // 
            this.label12.AccessibleDescription = null;
            this.label12.AccessibleName = null;
            resources.ApplyResources(this.label12, "label12");
            this.passwordErrorProvider.SetError(this.label12, resources.GetString("label12.Error"));
            this.pinErrorProvider.SetError(this.label12, resources.GetString("label12.Error1"));
            this.label12.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.label12, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label12.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.label12, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label12.IconAlignment1"))));
            this.pinErrorProvider.SetIconPadding(this.label12, ((int)(resources.GetObject("label12.IconPadding"))));
            this.passwordErrorProvider.SetIconPadding(this.label12, ((int)(resources.GetObject("label12.IconPadding1"))));
            this.label12.Name = "label12";
            // 
            // label13
            // 
            this.label13.AccessibleDescription = null;
            this.label13.AccessibleName = null;
            resources.ApplyResources(this.label13, "label13");
            this.passwordErrorProvider.SetError(this.label13, resources.GetString("label13.Error"));
            this.pinErrorProvider.SetError(this.label13, resources.GetString("label13.Error1"));
            this.label13.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.label13, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label13.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.label13, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label13.IconAlignment1"))));
            this.pinErrorProvider.SetIconPadding(this.label13, ((int)(resources.GetObject("label13.IconPadding"))));
            this.passwordErrorProvider.SetIconPadding(this.label13, ((int)(resources.GetObject("label13.IconPadding1"))));
            this.label13.Name = "label13";
            // 
            // startDSMonthComboBox
            // 
            this.startDSMonthComboBox.AccessibleDescription = null;
            this.startDSMonthComboBox.AccessibleName = null;
            resources.ApplyResources(this.startDSMonthComboBox, "startDSMonthComboBox");
            this.startDSMonthComboBox.BackgroundImage = null;
            this.startDSMonthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.passwordErrorProvider.SetError(this.startDSMonthComboBox, resources.GetString("startDSMonthComboBox.Error"));
            this.pinErrorProvider.SetError(this.startDSMonthComboBox, resources.GetString("startDSMonthComboBox.Error1"));
            this.startDSMonthComboBox.Font = null;
            this.passwordErrorProvider.SetIconAlignment(this.startDSMonthComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("startDSMonthComboBox.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.startDSMonthComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("startDSMonthComboBox.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.startDSMonthComboBox, ((int)(resources.GetObject("startDSMonthComboBox.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.startDSMonthComboBox, ((int)(resources.GetObject("startDSMonthComboBox.IconPadding1"))));
            this.startDSMonthComboBox.Name = "startDSMonthComboBox";
            this.startDSMonthComboBox.SelectedIndexChanged += new System.EventHandler(this.startDSMonthComboBox_SelectedIndexChanged);
            // 
            // endDSMonthComboBox
            // 
            this.endDSMonthComboBox.AccessibleDescription = null;
            this.endDSMonthComboBox.AccessibleName = null;
            resources.ApplyResources(this.endDSMonthComboBox, "endDSMonthComboBox");
            this.endDSMonthComboBox.BackgroundImage = null;
            this.endDSMonthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.passwordErrorProvider.SetError(this.endDSMonthComboBox, resources.GetString("endDSMonthComboBox.Error"));
            this.pinErrorProvider.SetError(this.endDSMonthComboBox, resources.GetString("endDSMonthComboBox.Error1"));
            this.endDSMonthComboBox.Font = null;
            this.passwordErrorProvider.SetIconAlignment(this.endDSMonthComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("endDSMonthComboBox.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.endDSMonthComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("endDSMonthComboBox.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.endDSMonthComboBox, ((int)(resources.GetObject("endDSMonthComboBox.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.endDSMonthComboBox, ((int)(resources.GetObject("endDSMonthComboBox.IconPadding1"))));
            this.endDSMonthComboBox.Name = "endDSMonthComboBox";
            this.endDSMonthComboBox.SelectedIndexChanged += new System.EventHandler(this.endDSMonthComboBox_SelectedIndexChanged);
            // 
            // endDSWeekComboBox
            // 
            this.endDSWeekComboBox.AccessibleDescription = null;
            this.endDSWeekComboBox.AccessibleName = null;
            resources.ApplyResources(this.endDSWeekComboBox, "endDSWeekComboBox");
            this.endDSWeekComboBox.BackgroundImage = null;
            this.endDSWeekComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.passwordErrorProvider.SetError(this.endDSWeekComboBox, resources.GetString("endDSWeekComboBox.Error"));
            this.pinErrorProvider.SetError(this.endDSWeekComboBox, resources.GetString("endDSWeekComboBox.Error1"));
            this.endDSWeekComboBox.Font = null;
            this.passwordErrorProvider.SetIconAlignment(this.endDSWeekComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("endDSWeekComboBox.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.endDSWeekComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("endDSWeekComboBox.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.endDSWeekComboBox, ((int)(resources.GetObject("endDSWeekComboBox.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.endDSWeekComboBox, ((int)(resources.GetObject("endDSWeekComboBox.IconPadding1"))));
            this.endDSWeekComboBox.Name = "endDSWeekComboBox";
            this.endDSWeekComboBox.SelectedIndexChanged += new System.EventHandler(this.endDSWeekComboBox_SelectedIndexChanged);
            // 
            // startDSDayComboBox
            // 
            this.startDSDayComboBox.AccessibleDescription = null;
            this.startDSDayComboBox.AccessibleName = null;
            resources.ApplyResources(this.startDSDayComboBox, "startDSDayComboBox");
            this.startDSDayComboBox.BackgroundImage = null;
            this.startDSDayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.passwordErrorProvider.SetError(this.startDSDayComboBox, resources.GetString("startDSDayComboBox.Error"));
            this.pinErrorProvider.SetError(this.startDSDayComboBox, resources.GetString("startDSDayComboBox.Error1"));
            this.startDSDayComboBox.Font = null;
            this.passwordErrorProvider.SetIconAlignment(this.startDSDayComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("startDSDayComboBox.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.startDSDayComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("startDSDayComboBox.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.startDSDayComboBox, ((int)(resources.GetObject("startDSDayComboBox.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.startDSDayComboBox, ((int)(resources.GetObject("startDSDayComboBox.IconPadding1"))));
            this.startDSDayComboBox.Name = "startDSDayComboBox";
            this.startDSDayComboBox.SelectedIndexChanged += new System.EventHandler(this.startDSDayComboBox_SelectedIndexChanged);
            // 
            // endDSDayComboBox
            // 
            this.endDSDayComboBox.AccessibleDescription = null;
            this.endDSDayComboBox.AccessibleName = null;
            resources.ApplyResources(this.endDSDayComboBox, "endDSDayComboBox");
            this.endDSDayComboBox.BackgroundImage = null;
            this.endDSDayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.passwordErrorProvider.SetError(this.endDSDayComboBox, resources.GetString("endDSDayComboBox.Error"));
            this.pinErrorProvider.SetError(this.endDSDayComboBox, resources.GetString("endDSDayComboBox.Error1"));
            this.endDSDayComboBox.Font = null;
            this.passwordErrorProvider.SetIconAlignment(this.endDSDayComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("endDSDayComboBox.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.endDSDayComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("endDSDayComboBox.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.endDSDayComboBox, ((int)(resources.GetObject("endDSDayComboBox.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.endDSDayComboBox, ((int)(resources.GetObject("endDSDayComboBox.IconPadding1"))));
            this.endDSDayComboBox.Name = "endDSDayComboBox";
            this.endDSDayComboBox.SelectedIndexChanged += new System.EventHandler(this.endDSDayComboBox_SelectedIndexChanged);
            // 
            // startDSTimePicker
            // 
            this.startDSTimePicker.AccessibleDescription = null;
            this.startDSTimePicker.AccessibleName = null;
            resources.ApplyResources(this.startDSTimePicker, "startDSTimePicker");
            this.startDSTimePicker.BackgroundImage = null;
            this.startDSTimePicker.CalendarFont = null;
            this.passwordErrorProvider.SetError(this.startDSTimePicker, resources.GetString("startDSTimePicker.Error"));
            this.pinErrorProvider.SetError(this.startDSTimePicker, resources.GetString("startDSTimePicker.Error1"));
            this.startDSTimePicker.Font = null;
            this.startDSTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.passwordErrorProvider.SetIconAlignment(this.startDSTimePicker, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("startDSTimePicker.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.startDSTimePicker, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("startDSTimePicker.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.startDSTimePicker, ((int)(resources.GetObject("startDSTimePicker.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.startDSTimePicker, ((int)(resources.GetObject("startDSTimePicker.IconPadding1"))));
            this.startDSTimePicker.Name = "startDSTimePicker";
            this.startDSTimePicker.ShowUpDown = true;
            this.startDSTimePicker.ValueChanged += new System.EventHandler(this.startDSTimePicker_ValueChanged);
            // 
            // endDSTimePicker
            // 
            this.endDSTimePicker.AccessibleDescription = null;
            this.endDSTimePicker.AccessibleName = null;
            resources.ApplyResources(this.endDSTimePicker, "endDSTimePicker");
            this.endDSTimePicker.BackgroundImage = null;
            this.endDSTimePicker.CalendarFont = null;
            this.passwordErrorProvider.SetError(this.endDSTimePicker, resources.GetString("endDSTimePicker.Error"));
            this.pinErrorProvider.SetError(this.endDSTimePicker, resources.GetString("endDSTimePicker.Error1"));
            this.endDSTimePicker.Font = null;
            this.endDSTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.passwordErrorProvider.SetIconAlignment(this.endDSTimePicker, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("endDSTimePicker.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.endDSTimePicker, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("endDSTimePicker.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.endDSTimePicker, ((int)(resources.GetObject("endDSTimePicker.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.endDSTimePicker, ((int)(resources.GetObject("endDSTimePicker.IconPadding1"))));
            this.endDSTimePicker.Name = "endDSTimePicker";
            this.endDSTimePicker.ShowUpDown = true;
            this.endDSTimePicker.ValueChanged += new System.EventHandler(this.endDSTimePicker_ValueChanged);
            // 
            // startDSWeekComboBox
            // 
            this.startDSWeekComboBox.AccessibleDescription = null;
            this.startDSWeekComboBox.AccessibleName = null;
            resources.ApplyResources(this.startDSWeekComboBox, "startDSWeekComboBox");
            this.startDSWeekComboBox.BackgroundImage = null;
            this.startDSWeekComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.passwordErrorProvider.SetError(this.startDSWeekComboBox, resources.GetString("startDSWeekComboBox.Error"));
            this.pinErrorProvider.SetError(this.startDSWeekComboBox, resources.GetString("startDSWeekComboBox.Error1"));
            this.startDSWeekComboBox.Font = null;
            this.passwordErrorProvider.SetIconAlignment(this.startDSWeekComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("startDSWeekComboBox.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.startDSWeekComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("startDSWeekComboBox.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.startDSWeekComboBox, ((int)(resources.GetObject("startDSWeekComboBox.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.startDSWeekComboBox, ((int)(resources.GetObject("startDSWeekComboBox.IconPadding1"))));
            this.startDSWeekComboBox.Name = "startDSWeekComboBox";
            this.startDSWeekComboBox.SelectedIndexChanged += new System.EventHandler(this.startDSWeekComboBox_SelectedIndexChanged);
            // 
            // disableDSRadioButton
            // 
            this.disableDSRadioButton.AccessibleDescription = null;
            this.disableDSRadioButton.AccessibleName = null;
            resources.ApplyResources(this.disableDSRadioButton, "disableDSRadioButton");
            this.disableDSRadioButton.BackgroundImage = null;
            this.passwordErrorProvider.SetError(this.disableDSRadioButton, resources.GetString("disableDSRadioButton.Error"));
            this.pinErrorProvider.SetError(this.disableDSRadioButton, resources.GetString("disableDSRadioButton.Error1"));
            this.disableDSRadioButton.Font = null;
            this.passwordErrorProvider.SetIconAlignment(this.disableDSRadioButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("disableDSRadioButton.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.disableDSRadioButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("disableDSRadioButton.IconAlignment1"))));
            this.pinErrorProvider.SetIconPadding(this.disableDSRadioButton, ((int)(resources.GetObject("disableDSRadioButton.IconPadding"))));
            this.passwordErrorProvider.SetIconPadding(this.disableDSRadioButton, ((int)(resources.GetObject("disableDSRadioButton.IconPadding1"))));
            this.disableDSRadioButton.Name = "disableDSRadioButton";
            this.disableDSRadioButton.CheckedChanged += new System.EventHandler(this.disableDSRadioButton_CheckedChanged);
            // 
            // enableDSRadioButton
            // 
            this.enableDSRadioButton.AccessibleDescription = null;
            this.enableDSRadioButton.AccessibleName = null;
            resources.ApplyResources(this.enableDSRadioButton, "enableDSRadioButton");
            this.enableDSRadioButton.BackgroundImage = null;
            this.passwordErrorProvider.SetError(this.enableDSRadioButton, resources.GetString("enableDSRadioButton.Error"));
            this.pinErrorProvider.SetError(this.enableDSRadioButton, resources.GetString("enableDSRadioButton.Error1"));
            this.enableDSRadioButton.Font = null;
            this.passwordErrorProvider.SetIconAlignment(this.enableDSRadioButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("enableDSRadioButton.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.enableDSRadioButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("enableDSRadioButton.IconAlignment1"))));
            this.pinErrorProvider.SetIconPadding(this.enableDSRadioButton, ((int)(resources.GetObject("enableDSRadioButton.IconPadding"))));
            this.passwordErrorProvider.SetIconPadding(this.enableDSRadioButton, ((int)(resources.GetObject("enableDSRadioButton.IconPadding1"))));
            this.enableDSRadioButton.Name = "enableDSRadioButton";
            this.enableDSRadioButton.CheckedChanged += new System.EventHandler(this.enableDSRadioButton_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.passwordErrorProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.pinErrorProvider.SetError(this.label3, resources.GetString("label3.Error1"));
            this.label3.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding1"))));
            this.label3.Name = "label3";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.passwordErrorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.pinErrorProvider.SetError(this.label1, resources.GetString("label1.Error1"));
            this.label1.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding1"))));
            this.label1.Name = "label1";
            // 
            // timeFormatTextBox
            // 
            this.timeFormatTextBox.AccessibleDescription = null;
            this.timeFormatTextBox.AccessibleName = null;
            resources.ApplyResources(this.timeFormatTextBox, "timeFormatTextBox");
            this.timeFormatTextBox.BackgroundImage = null;
            this.passwordErrorProvider.SetError(this.timeFormatTextBox, resources.GetString("timeFormatTextBox.Error"));
            this.pinErrorProvider.SetError(this.timeFormatTextBox, resources.GetString("timeFormatTextBox.Error1"));
            this.timeFormatTextBox.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.timeFormatTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("timeFormatTextBox.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.timeFormatTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("timeFormatTextBox.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.timeFormatTextBox, ((int)(resources.GetObject("timeFormatTextBox.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.timeFormatTextBox, ((int)(resources.GetObject("timeFormatTextBox.IconPadding1"))));
            this.timeFormatTextBox.Name = "timeFormatTextBox";
            this.timeFormatTextBox.TextChanged += new System.EventHandler(this.TimeFormatTextBoxTextChanged);
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.passwordErrorProvider.SetError(this.label6, resources.GetString("label6.Error"));
            this.pinErrorProvider.SetError(this.label6, resources.GetString("label6.Error1"));
            this.label6.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding1"))));
            this.label6.Name = "label6";
            // 
            // configGroupLabel
            // 
            this.configGroupLabel.AccessibleDescription = null;
            this.configGroupLabel.AccessibleName = null;
            resources.ApplyResources(this.configGroupLabel, "configGroupLabel");
            this.passwordErrorProvider.SetError(this.configGroupLabel, resources.GetString("configGroupLabel.Error"));
            this.pinErrorProvider.SetError(this.configGroupLabel, resources.GetString("configGroupLabel.Error1"));
            this.pinErrorProvider.SetIconAlignment(this.configGroupLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("configGroupLabel.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.configGroupLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("configGroupLabel.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.configGroupLabel, ((int)(resources.GetObject("configGroupLabel.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.configGroupLabel, ((int)(resources.GetObject("configGroupLabel.IconPadding1"))));
            this.configGroupLabel.Name = "configGroupLabel";
            // 
            // separatorLabel
            // 
            this.separatorLabel.AccessibleDescription = null;
            this.separatorLabel.AccessibleName = null;
            resources.ApplyResources(this.separatorLabel, "separatorLabel");
            this.passwordErrorProvider.SetError(this.separatorLabel, resources.GetString("separatorLabel.Error"));
            this.pinErrorProvider.SetError(this.separatorLabel, resources.GetString("separatorLabel.Error1"));
            this.separatorLabel.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.separatorLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("separatorLabel.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.separatorLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("separatorLabel.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.separatorLabel, ((int)(resources.GetObject("separatorLabel.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.separatorLabel, ((int)(resources.GetObject("separatorLabel.IconPadding1"))));
            this.separatorLabel.Name = "separatorLabel";
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.nmeaBaudRateComboBox);
            this.groupBox1.Controls.Add(this.label2);
            this.pinErrorProvider.SetError(this.groupBox1, resources.GetString("groupBox1.Error"));
            this.passwordErrorProvider.SetError(this.groupBox1, resources.GetString("groupBox1.Error1"));
            this.groupBox1.Font = null;
            this.passwordErrorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment1"))));
            this.pinErrorProvider.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
            this.passwordErrorProvider.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding1"))));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // nmeaBaudRateComboBox
            // 
            this.nmeaBaudRateComboBox.AccessibleDescription = null;
            this.nmeaBaudRateComboBox.AccessibleName = null;
            resources.ApplyResources(this.nmeaBaudRateComboBox, "nmeaBaudRateComboBox");
            this.nmeaBaudRateComboBox.BackgroundImage = null;
            this.nmeaBaudRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.passwordErrorProvider.SetError(this.nmeaBaudRateComboBox, resources.GetString("nmeaBaudRateComboBox.Error"));
            this.pinErrorProvider.SetError(this.nmeaBaudRateComboBox, resources.GetString("nmeaBaudRateComboBox.Error1"));
            this.nmeaBaudRateComboBox.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.nmeaBaudRateComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nmeaBaudRateComboBox.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.nmeaBaudRateComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nmeaBaudRateComboBox.IconAlignment1"))));
            this.pinErrorProvider.SetIconPadding(this.nmeaBaudRateComboBox, ((int)(resources.GetObject("nmeaBaudRateComboBox.IconPadding"))));
            this.passwordErrorProvider.SetIconPadding(this.nmeaBaudRateComboBox, ((int)(resources.GetObject("nmeaBaudRateComboBox.IconPadding1"))));
            this.nmeaBaudRateComboBox.Name = "nmeaBaudRateComboBox";
            this.nmeaBaudRateComboBox.SelectedIndexChanged += new System.EventHandler(this.NmeaBaudRateComboBoxSelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.passwordErrorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.pinErrorProvider.SetError(this.label2, resources.GetString("label2.Error1"));
            this.label2.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding1"))));
            this.label2.Name = "label2";
            // 
            // securityGroupBox
            // 
            this.securityGroupBox.AccessibleDescription = null;
            this.securityGroupBox.AccessibleName = null;
            resources.ApplyResources(this.securityGroupBox, "securityGroupBox");
            this.securityGroupBox.BackgroundImage = null;
            this.securityGroupBox.Controls.Add(this.passwordLocalizedHelpIcon);
            this.securityGroupBox.Controls.Add(this.pinLocalizedHelpIcon);
            this.securityGroupBox.Controls.Add(this.changePasswordButton);
            this.securityGroupBox.Controls.Add(this.passwordStateLabel);
            this.securityGroupBox.Controls.Add(this.changePinButton);
            this.securityGroupBox.Controls.Add(this.pinStateLabel);
            this.passwordErrorProvider.SetError(this.securityGroupBox, resources.GetString("securityGroupBox.Error"));
            this.pinErrorProvider.SetError(this.securityGroupBox, resources.GetString("securityGroupBox.Error1"));
            this.securityGroupBox.Font = null;
            this.passwordErrorProvider.SetIconAlignment(this.securityGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("securityGroupBox.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.securityGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("securityGroupBox.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.securityGroupBox, ((int)(resources.GetObject("securityGroupBox.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.securityGroupBox, ((int)(resources.GetObject("securityGroupBox.IconPadding1"))));
            this.securityGroupBox.Name = "securityGroupBox";
            this.securityGroupBox.TabStop = false;
            // 
            // changePasswordButton
            // 
            this.changePasswordButton.AccessibleDescription = null;
            this.changePasswordButton.AccessibleName = null;
            resources.ApplyResources(this.changePasswordButton, "changePasswordButton");
            this.changePasswordButton.BackgroundImage = null;
            this.passwordErrorProvider.SetError(this.changePasswordButton, resources.GetString("changePasswordButton.Error"));
            this.pinErrorProvider.SetError(this.changePasswordButton, resources.GetString("changePasswordButton.Error1"));
            this.changePasswordButton.Font = null;
            this.passwordErrorProvider.SetIconAlignment(this.changePasswordButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("changePasswordButton.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.changePasswordButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("changePasswordButton.IconAlignment1"))));
            this.pinErrorProvider.SetIconPadding(this.changePasswordButton, ((int)(resources.GetObject("changePasswordButton.IconPadding"))));
            this.passwordErrorProvider.SetIconPadding(this.changePasswordButton, ((int)(resources.GetObject("changePasswordButton.IconPadding1"))));
            this.changePasswordButton.Name = "changePasswordButton";
            this.changePasswordButton.Click += new System.EventHandler(this.changePasswordButton_Click);
            // 
            // passwordStateLabel
            // 
            this.passwordStateLabel.AccessibleDescription = null;
            this.passwordStateLabel.AccessibleName = null;
            resources.ApplyResources(this.passwordStateLabel, "passwordStateLabel");
            this.passwordErrorProvider.SetError(this.passwordStateLabel, resources.GetString("passwordStateLabel.Error"));
            this.pinErrorProvider.SetError(this.passwordStateLabel, resources.GetString("passwordStateLabel.Error1"));
            this.passwordStateLabel.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.passwordStateLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("passwordStateLabel.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.passwordStateLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("passwordStateLabel.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.passwordStateLabel, ((int)(resources.GetObject("passwordStateLabel.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.passwordStateLabel, ((int)(resources.GetObject("passwordStateLabel.IconPadding1"))));
            this.passwordStateLabel.Name = "passwordStateLabel";
            // 
            // changePinButton
            // 
            this.changePinButton.AccessibleDescription = null;
            this.changePinButton.AccessibleName = null;
            resources.ApplyResources(this.changePinButton, "changePinButton");
            this.changePinButton.BackgroundImage = null;
            this.passwordErrorProvider.SetError(this.changePinButton, resources.GetString("changePinButton.Error"));
            this.pinErrorProvider.SetError(this.changePinButton, resources.GetString("changePinButton.Error1"));
            this.changePinButton.Font = null;
            this.passwordErrorProvider.SetIconAlignment(this.changePinButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("changePinButton.IconAlignment"))));
            this.pinErrorProvider.SetIconAlignment(this.changePinButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("changePinButton.IconAlignment1"))));
            this.pinErrorProvider.SetIconPadding(this.changePinButton, ((int)(resources.GetObject("changePinButton.IconPadding"))));
            this.passwordErrorProvider.SetIconPadding(this.changePinButton, ((int)(resources.GetObject("changePinButton.IconPadding1"))));
            this.changePinButton.Name = "changePinButton";
            this.changePinButton.Click += new System.EventHandler(this.changePinButton_Click);
            // 
            // pinStateLabel
            // 
            this.pinStateLabel.AccessibleDescription = null;
            this.pinStateLabel.AccessibleName = null;
            resources.ApplyResources(this.pinStateLabel, "pinStateLabel");
            this.passwordErrorProvider.SetError(this.pinStateLabel, resources.GetString("pinStateLabel.Error"));
            this.pinErrorProvider.SetError(this.pinStateLabel, resources.GetString("pinStateLabel.Error1"));
            this.pinStateLabel.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.pinStateLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pinStateLabel.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.pinStateLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pinStateLabel.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this.pinStateLabel, ((int)(resources.GetObject("pinStateLabel.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this.pinStateLabel, ((int)(resources.GetObject("pinStateLabel.IconPadding1"))));
            this.pinStateLabel.Name = "pinStateLabel";
            // 
            // pinErrorProvider
            // 
            this.pinErrorProvider.ContainerControl = this;
            resources.ApplyResources(this.pinErrorProvider, "pinErrorProvider");
            // 
            // passwordErrorProvider
            // 
            this.passwordErrorProvider.ContainerControl = this;
            resources.ApplyResources(this.passwordErrorProvider, "passwordErrorProvider");
            // 
            // passwordLocalizedHelpIcon
            // 
            this.passwordLocalizedHelpIcon.AccessibleDescription = null;
            this.passwordLocalizedHelpIcon.AccessibleName = null;
            resources.ApplyResources(this.passwordLocalizedHelpIcon, "passwordLocalizedHelpIcon");
            this.passwordLocalizedHelpIcon.BackgroundImage = null;
            this.passwordLocalizedHelpIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pinErrorProvider.SetError(this.passwordLocalizedHelpIcon, resources.GetString("passwordLocalizedHelpIcon.Error"));
            this.passwordErrorProvider.SetError(this.passwordLocalizedHelpIcon, resources.GetString("passwordLocalizedHelpIcon.Error1"));
            this.passwordLocalizedHelpIcon.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.passwordLocalizedHelpIcon, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("passwordLocalizedHelpIcon.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.passwordLocalizedHelpIcon, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("passwordLocalizedHelpIcon.IconAlignment1"))));
            this.pinErrorProvider.SetIconPadding(this.passwordLocalizedHelpIcon, ((int)(resources.GetObject("passwordLocalizedHelpIcon.IconPadding"))));
            this.passwordErrorProvider.SetIconPadding(this.passwordLocalizedHelpIcon, ((int)(resources.GetObject("passwordLocalizedHelpIcon.IconPadding1"))));
            this.passwordLocalizedHelpIcon.ImageLocation = null;
            this.passwordLocalizedHelpIcon.Name = "passwordLocalizedHelpIcon";
            this.passwordLocalizedHelpIcon.ResourceStringName = "PasswordHelpText";
            this.passwordLocalizedHelpIcon.TabStop = false;
            // 
            // pinLocalizedHelpIcon
            // 
            this.pinLocalizedHelpIcon.AccessibleDescription = null;
            this.pinLocalizedHelpIcon.AccessibleName = null;
            resources.ApplyResources(this.pinLocalizedHelpIcon, "pinLocalizedHelpIcon");
            this.pinLocalizedHelpIcon.BackgroundImage = null;
            this.pinLocalizedHelpIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pinErrorProvider.SetError(this.pinLocalizedHelpIcon, resources.GetString("pinLocalizedHelpIcon.Error"));
            this.passwordErrorProvider.SetError(this.pinLocalizedHelpIcon, resources.GetString("pinLocalizedHelpIcon.Error1"));
            this.pinLocalizedHelpIcon.Font = null;
            this.pinErrorProvider.SetIconAlignment(this.pinLocalizedHelpIcon, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pinLocalizedHelpIcon.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this.pinLocalizedHelpIcon, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pinLocalizedHelpIcon.IconAlignment1"))));
            this.pinErrorProvider.SetIconPadding(this.pinLocalizedHelpIcon, ((int)(resources.GetObject("pinLocalizedHelpIcon.IconPadding"))));
            this.passwordErrorProvider.SetIconPadding(this.pinLocalizedHelpIcon, ((int)(resources.GetObject("pinLocalizedHelpIcon.IconPadding1"))));
            this.pinLocalizedHelpIcon.ImageLocation = null;
            this.pinLocalizedHelpIcon.Name = "pinLocalizedHelpIcon";
            this.pinLocalizedHelpIcon.ResourceStringName = "PinCodeHelpText";
            this.pinLocalizedHelpIcon.TabStop = false;
            // 
            // MainConfigUserControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.securityGroupBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.configGroupLabel);
            this.Controls.Add(this.miscGroupBox);
            this.Controls.Add(this.timeGroupBox);
            this.passwordErrorProvider.SetError(this, resources.GetString("$this.Error"));
            this.pinErrorProvider.SetError(this, resources.GetString("$this.Error1"));
            this.Font = null;
            this.pinErrorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.passwordErrorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment1"))));
            this.passwordErrorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.pinErrorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding1"))));
            this.Name = "MainConfigUserControl";
            this.miscGroupBox.ResumeLayout(false);
            this.miscGroupBox.PerformLayout();
            this.timeGroupBox.ResumeLayout(false);
            this.timeGroupBox.PerformLayout();
            this.dsTableLayoutPanel.ResumeLayout(false);
            this.dsTableLayoutPanel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.securityGroupBox.ResumeLayout(false);
            this.securityGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pinErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLocalizedHelpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pinLocalizedHelpIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox miscGroupBox;
        private System.Windows.Forms.TextBox NATextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox idTextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox timeGroupBox;
        private System.Windows.Forms.TextBox timeFormatTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label configGroupLabel;
        private System.Windows.Forms.Label separatorLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Bound to NMEABaudRates in the constructor.
        /// </summary>
        private System.Windows.Forms.ComboBox nmeaBaudRateComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel dsTableLayoutPanel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Together with enableDSRadioButton, switches daylight saving; once Initialize accepts a
        /// message, exactly one of the pair is checked.
        /// </summary>
        private System.Windows.Forms.RadioButton disableDSRadioButton;
        private System.Windows.Forms.RadioButton enableDSRadioButton;
        private System.Windows.Forms.ComboBox startDSMonthComboBox;
        private System.Windows.Forms.ComboBox endDSMonthComboBox;
        private System.Windows.Forms.ComboBox startDSWeekComboBox;
        private System.Windows.Forms.ComboBox endDSWeekComboBox;
        private System.Windows.Forms.ComboBox startDSDayComboBox;
        private System.Windows.Forms.ComboBox endDSDayComboBox;
        private System.Windows.Forms.DateTimePicker startDSTimePicker;
        private System.Windows.Forms.DateTimePicker endDSTimePicker;
        private System.Windows.Forms.Label deltaLabel;
        /// <summary>
        /// Rows carry UTCOffset, TimeZoneName and TimeZoneCities, and its Row property drives the
        /// city tooltip.
        /// </summary>
        private GH1x00Configurator.Common.GUI.TimeZones.TimeZoneComboBox timeZoneComboBox;
        private System.Windows.Forms.GroupBox securityGroupBox;
        private System.Windows.Forms.ErrorProvider pinErrorProvider;
        private System.Windows.Forms.ErrorProvider passwordErrorProvider;
        private System.Windows.Forms.Label pinStateLabel;
        private System.Windows.Forms.Button changePinButton;
        private System.Windows.Forms.Button changePasswordButton;
        private System.Windows.Forms.Label passwordStateLabel;
        private GH1x00Configurator.Configuration.ControlsEx.LocalizedHelpIcon pinLocalizedHelpIcon;
        private GH1x00Configurator.Configuration.ControlsEx.LocalizedHelpIcon passwordLocalizedHelpIcon;
        /// <summary>
        /// Holds 0 to 24; the selected index is the delta that GetMessage sends.
        /// </summary>
        private System.Windows.Forms.ComboBox dsDeltaComboBox;
    }
}
