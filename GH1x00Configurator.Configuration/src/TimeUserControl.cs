/*
 * A WinForms control that edits a time of day in three side-by-side spin boxes for hours, minutes
 * and seconds. It exposes that time as a DateTime, as minute and second totals, and through a
 * single ValueChanged event. A change in any box is relayed through OnValueChanged, so subscribers
 * hear the same event whichever part moved. Each box's maximum can be lowered within clock ranges.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace GH1x00Configurator.Configuration
{
    public class TimeUserControl : UserControl
    {
        private NumericUpDown hourNumericUpDown;
        private NumericUpDown minNumericUpDown;
        private NumericUpDown secNumericUpDown;
        private System.ComponentModel.IContainer components = null;

        public TimeUserControl()
        {
            InitializeComponent();

            // The handlers are attached after InitializeComponent because the spin boxes only
            // exist once it has run.
            hourNumericUpDown.ValueChanged += new EventHandler(hourNumericUpDown_ValueChanged);
            minNumericUpDown.ValueChanged += new EventHandler(minNumericUpDown_ValueChanged);
            secNumericUpDown.ValueChanged += new EventHandler(secNumericUpDown_ValueChanged);
        }

        private void secNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void minNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void hourNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private event EventHandler _valueChanged;
        public event EventHandler ValueChanged
        {
            add { _valueChanged += value; }
            remove { _valueChanged -= value; }
        }

        public DateTime Value
        {
            get
            {
                int h = (int)hourNumericUpDown.Value;
                int m = (int)minNumericUpDown.Value;
                int s = (int)secNumericUpDown.Value;
                // The date is fixed at 2001-01-01, so only the time part carries meaning; for
                // example, 1, 2 and 3 give 2001-01-01 01:02:03.
                DateTime val = new DateTime(2001, 1, 1, h, m, s);
                return val;

            }
            set
            {
                // NumericUpDown throws ArgumentOutOfRangeException when a value exceeds its
                // Maximum, so with MaxHour set to 12, an hour of 15 fails here.
                hourNumericUpDown.Value = value.Hour;
                minNumericUpDown.Value = value.Minute;
                secNumericUpDown.Value = value.Second;
                // Each box whose value actually changed has already raised the event, so
                // subscribers can receive up to four notifications per assignment.
                OnValueChanged();
            }
        }

        private int _maxHour;
        public int MaxHour
        {
            get { return _maxHour; }
            set
            {
                // Values outside 0..23 are ignored and the previous limit stays. The backing field
                // reads 0 until set, even though the box starts with a maximum of 23.
                if (value >= 0 && value <= 23)
                {
                    _maxHour = value;
                    hourNumericUpDown.Maximum = _maxHour;
                }
            }
        }

        private int _maxMin;
        public int MaxMin
        {
            get { return _maxMin; }
            set
            {
                if (value >= 0 && value <= 59)
                {
                    _maxMin = value;
                    minNumericUpDown.Maximum = _maxMin;
                }
            }
        }

        private int _maxSec;
        public int MaxSec
        {
            get { return _maxSec; }
            set
            {
                if (value >= 0 && value <= 59)
                {
                    _maxSec = value;
                    secNumericUpDown.Maximum = _maxSec;
                }
            }
        }

        public int TotalMinutes
        {
            get
            {
                int h = (int)hourNumericUpDown.Value;
                int m = (int)minNumericUpDown.Value;
                // For example, 2 hours and 30 minutes give 2 * 60 + 30 = 150.
                return h * 60 + m;
            }
        }

        public int TotalSeconds
        {
            get
            {
                int s = (int)secNumericUpDown.Value;
                // For example, 150 minutes and 15 seconds give 150 * 60 + 15 = 9015.
                return this.TotalMinutes * 60 + s;
            }
        }

        private void OnValueChanged()
        {
            // With no subscribers the delegate is null, so invoking it without this check would
            // throw.
            if (_valueChanged != null)
            {
                _valueChanged(this, EventArgs.Empty);
            }
        }

        #region Component Designer generated code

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
            this.hourNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.minNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.secNumericUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.hourNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // hourNumericUpDown
            // 
            this.hourNumericUpDown.Location = new System.Drawing.Point(0, 0);
            this.hourNumericUpDown.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.hourNumericUpDown.Name = "hourNumericUpDown";
            this.hourNumericUpDown.Size = new System.Drawing.Size(44, 20);
            this.hourNumericUpDown.TabIndex = 0;
            // 
            // minNumericUpDown
            // 
            this.minNumericUpDown.Location = new System.Drawing.Point(44, 0);
            this.minNumericUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.minNumericUpDown.Name = "minNumericUpDown";
            this.minNumericUpDown.Size = new System.Drawing.Size(44, 20);
            this.minNumericUpDown.TabIndex = 1;
            // 
            // secNumericUpDown
            // 
            this.secNumericUpDown.Location = new System.Drawing.Point(88, 0);
            this.secNumericUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.secNumericUpDown.Name = "secNumericUpDown";
            this.secNumericUpDown.Size = new System.Drawing.Size(44, 20);
            this.secNumericUpDown.TabIndex = 2;
            // 
            // TimeUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.secNumericUpDown);
            this.Controls.Add(this.minNumericUpDown);
            this.Controls.Add(this.hourNumericUpDown);
            this.Name = "TimeUserControl";
            this.Size = new System.Drawing.Size(134, 22);
            ((System.ComponentModel.ISupportInitialize)(this.hourNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
