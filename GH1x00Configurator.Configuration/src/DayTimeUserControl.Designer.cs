namespace GH1x00Configurator.Configuration
{
    partial class DayTimeUserControl
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DayTimeUserControl));
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.timeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.daysNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.daysLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daysNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.timeDateTimePicker, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.daysNumericUpDown, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.daysLabel, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // timeDateTimePicker
            // 
            resources.ApplyResources(this.timeDateTimePicker, "timeDateTimePicker");
            this.timeDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeDateTimePicker.Name = "timeDateTimePicker";
            this.timeDateTimePicker.ShowUpDown = true;
            this.timeDateTimePicker.Value = new System.DateTime(2006, 12, 14, 0, 0, 0, 0);
            this.timeDateTimePicker.ValueChanged += new System.EventHandler(this.timeTimeDateTimePicker_ValueChanged);
            // 
            // daysNumericUpDown
            // 
            resources.ApplyResources(this.daysNumericUpDown, "daysNumericUpDown");
            this.daysNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.daysNumericUpDown.Name = "daysNumericUpDown";
            this.daysNumericUpDown.ValueChanged += new System.EventHandler(this.daysNumericUpDown_ValueChanged);
            // 
            // daysLabel
            // 
            resources.ApplyResources(this.daysLabel, "daysLabel");
            this.daysLabel.Name = "daysLabel";
            // 
            // DayTimeUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "DayTimeUserControl";
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daysNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.DateTimePicker timeDateTimePicker;
        private System.Windows.Forms.NumericUpDown daysNumericUpDown;
        private System.Windows.Forms.Label daysLabel;
    }
}
