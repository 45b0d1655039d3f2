/*
 * Edits a duration as a whole number of days plus a time of day, and caps it at MaxDay days plus
 * MaxHour:MaxMinute:MaxSecond. Days come from a numeric up-down (designer maximum 1000). Hours,
 * minutes and seconds come from a DateTimePicker shown as HH:mm:ss, whose date part is never read.
 * Changing either input, or any bound, runs CheckDayValue and CheckTimeValue, which pull values
 * back inside the bounds. Each input change then raises ValueChanged. TotalMinutes combines both
 * inputs into one number.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GH1x00Configurator.Configuration
{
    public partial class DayTimeUserControl : UserControl
    {
        /// <summary>
        /// The bounds start at 0, and so does the day count, so the day count equals MaxDay and the
        /// time checks clamp toward 00:00:00 until the bounds are assigned. Assign bounds before
        /// Days and Time.
        /// </summary>
        private decimal _maxDay;
        private int _maxHour;
        private int _maxMinute;
        private int _maxSecond;


        [Category ("Appearance")]
        public string DaysLabel
        {
            get { return this.daysLabel.Text; }
            set { this.daysLabel.Text = value; }
        }

        [Category("Behavior")]
        public decimal MaxDay
        {
            get { return this._maxDay; }
            set
            {
                // Changing any bound re-checks both the day count and the time, so values already
                // entered are clamped to the new limit at once.
                this._maxDay = value;
                this.CheckDayValue();
                this.CheckTimeValue();
            }
        }

        [Category("Behavior")]
        public int MaxHour
        {
            get { return this._maxHour; }
            set
            {
                this._maxHour = value;
                this.CheckDayValue();
                this.CheckTimeValue();
            }
        }

        [Category("Behavior")]
        public int MaxMinute
        {
            get { return this._maxMinute; }
            set
            {
                this._maxMinute = value;
                this.CheckDayValue();
                this.CheckTimeValue();
            }
        }

        [Category("Behavior")]
        public int MaxSecond
        {
            get { return this._maxSecond; }
            set
            {
                this._maxSecond = value;
                this.CheckDayValue();
                this.CheckTimeValue();
            }
        }

        [Category("Behavior")]
        public decimal Days
        {
            get { return this.daysNumericUpDown.Value; }
            // Writing Days raises the up-down's ValueChanged, which runs the day check and this
            // control's ValueChanged.
            set { this.daysNumericUpDown.Value = value; }
        }

        [Category("Behavior")]
        public DateTime Time
        {
            get { return this.timeDateTimePicker.Value; }
            set { this.timeDateTimePicker.Value = value; }
        }

        /// <summary>
        /// Backing delegate for the explicitly implemented event; OnValueChanged invokes it
        /// directly.
        /// </summary>
        private EventHandler<EventArgs> _valueChanged;
        public event EventHandler<EventArgs> ValueChanged
        {
            add { this._valueChanged += value; }
            remove { this._valueChanged -= value; }
        }

        [Browsable(false)]
        public double TotalMinutes
        {
            get
            {
                // The cast drops any fractional part, and the TimeSpan uses only the hour, minute
                // and second of the picker. For example, 2 days and 03:15:00 give 2*1440 + 195 =
                // 3075 minutes.
                int days = (int)this.daysNumericUpDown.Value;
                DateTime time = this.timeDateTimePicker.Value;

                TimeSpan ts = new TimeSpan(days, time.Hour, time.Minute, time.Second);

                return ts.TotalMinutes;
            }
        }


        public DayTimeUserControl()
        {
            InitializeComponent();
            this.daysNumericUpDown.Value =  0;
            // Replaces the designer's Time format with a fixed 24-hour pattern, so the display
            // does not depend on the system's time format.
            this.timeDateTimePicker.Format = DateTimePickerFormat.Custom;
            this.timeDateTimePicker.CustomFormat = "HH:mm:ss";
            // Only the time part matters; the fixed date gives every value a midnight start.
            this.timeDateTimePicker.Value = new DateTime(2000, 1, 1,0,0,0);
        }

        protected void CheckDayValue()
        {
            decimal day = this.daysNumericUpDown.Value;

            // The comparison uses the value read before the write, so when the day count is
            // lowered to MaxDay, the time is checked by the ValueChanged handler that this write
            // raises, not by the block below.
            if (day > this.MaxDay)
            {
                this.daysNumericUpDown.Value = this.MaxDay;
            }

            if (day == this.MaxDay)
            {

                DateTime time = this.timeDateTimePicker.Value;

                // Subtracts the excess hours and also zeroes the minutes. For example, with
                // MaxHour 8, 10:30 becomes 08:00: newTime is 02:30, 2 hours are removed, then 30
                // minutes.
                if (time.Hour > this.MaxHour)
                {
                    DateTime newTime = time.AddHours(-this.MaxHour);
                    this.timeDateTimePicker.Value =  time.AddHours(-newTime.Hour).AddMinutes(-time.Minute);
                }

                if (time.Hour == this.MaxHour &&
                    time.Minute > this.MaxMinute)
                {
                    DateTime newTime = time.AddMinutes(-this.MaxMinute);
                    this.timeDateTimePicker.Value =  time.AddMinutes(-newTime.Minute);
                }

                // Unlike the hour and minute checks, this one caps the seconds whatever the hour
                // and minute are, once the day count equals MaxDay.
                if (time.Second > this.MaxSecond)
                {
                    DateTime newTime = time.AddSeconds(-this.MaxSecond);
                    this.timeDateTimePicker.Value = time.AddSeconds(-newTime.Second);
                }
            }
        }

        protected void CheckTimeValue()
        {
            decimal day = this.daysNumericUpDown.Value;

            DateTime time = this.timeDateTimePicker.Value;

            // Any seconds are dropped first, so the time normally holds whole minutes.
            if (time.Second > 0)
            {
                this.timeDateTimePicker.Value = time.AddSeconds(-time.Second);
            }

            if (day == this.MaxDay)
            {

                // Keeps the minutes while capping the hour. For example, with MaxHour 8, 10:30:00
                // becomes 08:30:00 (newTime 02:30, 2 hours removed).
                if (time.Hour > this.MaxHour)
                {
                    DateTime newTime = time.AddHours(-this.MaxHour);
                    this.timeDateTimePicker.Value = time.AddHours(-newTime.Hour);
                }

                // Each check tests the time read at the start of this method, so this check
                // applies only when the entered hour was already exactly MaxHour.
                if (time.Hour == this.MaxHour &&
                    time.Minute > this.MaxMinute)
                {
                    DateTime newTime = time.AddMinutes(-this.MaxMinute);
                    this.timeDateTimePicker.Value = time.AddMinutes(-newTime.Minute);
                }

                if (time.Hour == this.MaxHour &&
                    time.Minute == this.MaxMinute &&
                    time.Second > this.MaxSecond)
                {
                    DateTime newTime = time.AddSeconds(-this.MaxSecond);
                    this.timeDateTimePicker.Value = time.AddSeconds(-newTime.Second);
                }
            }
        }

        protected void OnValueChanged()
        {
            // Raised after the check in either input handler, including when the check itself
            // changed the value.
            if (this._valueChanged != null)
            {
                this._valueChanged(this, EventArgs.Empty);
            }
        }

        private void daysNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            this.CheckDayValue();
            this.OnValueChanged();
        }

        private void timeTimeDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Any picker write inside CheckTimeValue raises the picker's ValueChanged again, which
            // reruns this handler until the value stops changing.
            this.CheckTimeValue();
            this.OnValueChanged();
        }
    }
}
