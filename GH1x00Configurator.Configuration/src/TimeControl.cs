/*
 * A DateTimePicker narrowed to a time of day, shown as HH:mm:ss with up/down spinners on a fixed
 * date. Whenever the value or one of the MaxHour, MaxMinute and MaxSecond limits changes,
 * OnValueChanged pulls the time back to the limit. TotalMinutes and TotalSeconds turn the time
 * part into durations.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace GH1x00Configurator.Configuration
{
    public partial class TimeControl : DateTimePicker
    {
        #region constructor

        public TimeControl()
        {
            InitializeComponent();

            Format = DateTimePickerFormat.Custom;
            CustomFormat = @"HH:mm:ss";
            ShowUpDown = true;
            Value = new DateTime(_FixedYear, _FixedMonth, _FixedDay);
        }
        
        #endregion

        #region fields

        /// <summary>
        /// The date only carries the time; neither total reads it.
        /// </summary>
        private const int _FixedYear = 2001;
        private const int _FixedMonth = 1;
        private const int _FixedDay = 1;

        /// <summary>
        /// The defaults of 23:59:59 let every time of day through.
        /// </summary>
        private int _maxHour = 23;
        private int _maxMinute = 59;
        private int _maxSecond = 59;

        #endregion

        #region properties

        public int MaxHour 
        { 
            get { return _maxHour; } 
            set 
            { 
                _maxHour = value; 
                OnValueChanged(EventArgs.Empty); 
            } 
        }

        public int MaxMinute 
        { 
            get { return _maxMinute; } 
            set 
            { 
                _maxMinute = value; 
                OnValueChanged(EventArgs.Empty); 
            } 
        }

        public int MaxSecond 
        { 
            get { return _maxSecond; } 
            set 
            { 
                _maxSecond = value; 
                OnValueChanged(EventArgs.Empty); 
            } 
        }

        public double TotalMinutes
        {
            get
            {
                DateTime value = Value;
                TimeSpan ts = new TimeSpan(value.Hour, value.Minute, value.Second);
                // Seconds are dropped: 01:30:45 is 90.75 minutes and returns 90.
                return Math.Truncate(ts.TotalMinutes);
            }
        }

        public double TotalSeconds
        {
            get
            {
                DateTime value = Value;
                TimeSpan ts = new TimeSpan(value.Hour, value.Minute, value.Second);
                // For example, 01:30:45 gives 5445.
                return ts.TotalSeconds;
            }
        }

        #endregion

        #region methods

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);

            // Both checks below test this captured value, so they see the time as it was before
            // any clamp made in this call.
            DateTime value = Value;

            // With limits of 02:30:20, the seconds step subtracts 20 and then 30 seconds from
            // 02:30:50, landing on 02:30:20. The minutes step takes 02:45:10 back by 15 minutes
            // and 10 seconds, giving 02:30:00.
            if (value.Hour == MaxHour)
            {
                if (value.Minute == MaxMinute && value.Second > MaxSecond)
                {
                    DateTime ts = value.AddSeconds(-MaxSecond);
                    Value = value.AddSeconds(-ts.Second);
                }
                if (value.Minute > MaxMinute)
                {
                    DateTime ts = value.AddMinutes(-MaxMinute);
                    Value = value.AddMinutes(-ts.Minute).AddSeconds(-value.Second);
                }
            }
            // With MaxHour 5, 07:10:00 becomes 05:10:00. Assigning Value re-enters this method
            // when the value changes, and that call clamps the minutes and seconds for the new
            // hour.
            if (value.Hour > MaxHour)
            {
                DateTime ts = value.AddHours(-MaxHour);
                Value = value.AddHours(-ts.Hour);
            }

            Text = Value.ToString("HH:mm:ss");
        }
        #endregion

        #region overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
