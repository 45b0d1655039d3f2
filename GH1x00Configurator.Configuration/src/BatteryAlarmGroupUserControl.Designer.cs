namespace GH1x00Configurator.Configuration
{
	partial class BatteryAlarmGroupUserControl
	{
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
            this.configGroupLabel = new System.Windows.Forms.Label();
            this.separatorLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label141 = new System.Windows.Forms.Label();
            this.label142 = new System.Windows.Forms.Label();
            this.criticalLevelLabel = new System.Windows.Forms.Label();
            this.percentLabel = new System.Windows.Forms.Label();
            this.alarmRepeatTimeLabel = new System.Windows.Forms.Label();
            this.minuteLabel = new System.Windows.Forms.Label();
            this.repeatIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.criticalLevelNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repeatIntervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.criticalLevelNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // configGroupLabel
            // 
            this.configGroupLabel.AutoSize = true;
            this.configGroupLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.configGroupLabel.Location = new System.Drawing.Point(10, 4);
            this.configGroupLabel.Name = "configGroupLabel";
            this.configGroupLabel.Size = new System.Drawing.Size(167, 17);
            this.configGroupLabel.TabIndex = 0;
            this.configGroupLabel.Text = "Battery alarm settings";
            // 
            // separatorLabel
            // 
            this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.separatorLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.separatorLabel.Location = new System.Drawing.Point(11, 30);
            this.separatorLabel.Name = "separatorLabel";
            this.separatorLabel.Size = new System.Drawing.Size(510, 2);
            this.separatorLabel.TabIndex = 7;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tableLayoutPanel.Controls.Add(this.label141, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.label142, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.criticalLevelLabel, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.percentLabel, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.alarmRepeatTimeLabel, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.minuteLabel, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.repeatIntervalNumericUpDown, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.criticalLevelNumericUpDown, 2, 0);
            this.tableLayoutPanel.Location = new System.Drawing.Point(11, 45);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(510, 55);
            this.tableLayoutPanel.TabIndex = 8;
            // 
            // label141
            // 
            this.label141.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label141.AutoSize = true;
            this.label141.Location = new System.Drawing.Point(4, 7);
            this.label141.Name = "label141";
            this.label141.Size = new System.Drawing.Size(30, 13);
            this.label141.TabIndex = 0;
            this.label141.Text = "14/1";
            // 
            // label142
            // 
            this.label142.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label142.AutoSize = true;
            this.label142.Location = new System.Drawing.Point(4, 34);
            this.label142.Name = "label142";
            this.label142.Size = new System.Drawing.Size(30, 13);
            this.label142.TabIndex = 1;
            this.label142.Text = "14/2";
            // 
            // criticalLevelLabel
            // 
            this.criticalLevelLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.criticalLevelLabel.AutoSize = true;
            this.criticalLevelLabel.Location = new System.Drawing.Point(45, 7);
            this.criticalLevelLabel.Name = "criticalLevelLabel";
            this.criticalLevelLabel.Size = new System.Drawing.Size(104, 13);
            this.criticalLevelLabel.TabIndex = 2;
            this.criticalLevelLabel.Text = "Battery critical level :";
            // 
            // percentLabel
            // 
            this.percentLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.percentLabel.AutoSize = true;
            this.percentLabel.Location = new System.Drawing.Point(459, 7);
            this.percentLabel.Name = "percentLabel";
            this.percentLabel.Size = new System.Drawing.Size(15, 13);
            this.percentLabel.TabIndex = 4;
            this.percentLabel.Text = "%";
            // 
            // alarmRepeatTimeLabel
            // 
            this.alarmRepeatTimeLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.alarmRepeatTimeLabel.AutoSize = true;
            this.alarmRepeatTimeLabel.Location = new System.Drawing.Point(45, 34);
            this.alarmRepeatTimeLabel.Name = "alarmRepeatTimeLabel";
            this.alarmRepeatTimeLabel.Size = new System.Drawing.Size(144, 13);
            this.alarmRepeatTimeLabel.TabIndex = 5;
            this.alarmRepeatTimeLabel.Text = "Battery alarm repeat interval :";
            // 
            // minuteLabel
            // 
            this.minuteLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.minuteLabel.AutoSize = true;
            this.minuteLabel.Location = new System.Drawing.Point(459, 34);
            this.minuteLabel.Name = "minuteLabel";
            this.minuteLabel.Size = new System.Drawing.Size(26, 13);
            this.minuteLabel.TabIndex = 6;
            this.minuteLabel.Text = "min.";
            // 
            // repeatIntervalNumericUpDown
            // 
            this.repeatIntervalNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.repeatIntervalNumericUpDown.Location = new System.Drawing.Point(392, 31);
            this.repeatIntervalNumericUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.repeatIntervalNumericUpDown.Name = "repeatIntervalNumericUpDown";
            this.repeatIntervalNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.repeatIntervalNumericUpDown.TabIndex = 7;
            this.repeatIntervalNumericUpDown.ValueChanged += new System.EventHandler(this.repeatIntervalNumericUpDown_ValueChanged);
            // 
            // criticalLevelNumericUpDown
            // 
            this.criticalLevelNumericUpDown.Location = new System.Drawing.Point(392, 4);
            this.criticalLevelNumericUpDown.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.criticalLevelNumericUpDown.Name = "criticalLevelNumericUpDown";
            this.criticalLevelNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.criticalLevelNumericUpDown.TabIndex = 8;
            this.criticalLevelNumericUpDown.ValueChanged += new System.EventHandler(this.criticalLevelNumericUpDown_ValueChanged);
            // 
            // BatteryAlarmGroupUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.configGroupLabel);
            this.Name = "BatteryAlarmGroupUserControl";
            this.Size = new System.Drawing.Size(524, 150);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repeatIntervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.criticalLevelNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

        private System.Windows.Forms.Label configGroupLabel;
        private System.Windows.Forms.Label separatorLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label label141;
        private System.Windows.Forms.Label label142;
        private System.Windows.Forms.Label criticalLevelLabel;
        private System.Windows.Forms.Label alarmRepeatTimeLabel;
        private System.Windows.Forms.NumericUpDown criticalLevelNumericUpDown;
        private System.Windows.Forms.NumericUpDown repeatIntervalNumericUpDown;
        private System.Windows.Forms.Label percentLabel;
        private System.Windows.Forms.Label minuteLabel;
    }
}
