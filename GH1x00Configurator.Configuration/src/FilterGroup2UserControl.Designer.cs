namespace GH1x00Configurator.Configuration
{
    partial class FilterGroup2UserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterGroup2UserControl));
            this.configGroupLabel = new System.Windows.Forms.Label();
            this.separatorLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label151 = new System.Windows.Forms.Label();
            this.label152 = new System.Windows.Forms.Label();
            this.label153 = new System.Windows.Forms.Label();
            this.label154 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.enableCheckBox = new System.Windows.Forms.CheckBox();
            this.minAltitudeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxAltitudeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxSpeedNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.metersLabel = new System.Windows.Forms.Label();
            this.metersLabel2 = new System.Windows.Forms.Label();
            this.kmPerHourLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minAltitudeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxAltitudeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxSpeedNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // configGroupLabel
            // 
            resources.ApplyResources(this.configGroupLabel, "configGroupLabel");
            this.configGroupLabel.Name = "configGroupLabel";
            // 
            // separatorLabel
            // 
            this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.separatorLabel, "separatorLabel");
            this.separatorLabel.Name = "separatorLabel";
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.label151, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.label152, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.label153, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.label154, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.label2, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.label3, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.label4, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.enableCheckBox, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.minAltitudeNumericUpDown, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.maxAltitudeNumericUpDown, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.maxSpeedNumericUpDown, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.metersLabel, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.metersLabel2, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.kmPerHourLabel, 3, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // label151
            // 
            resources.ApplyResources(this.label151, "label151");
            this.label151.Name = "label151";
            // 
            // label152
            // 
            resources.ApplyResources(this.label152, "label152");
            this.label152.Name = "label152";
            // 
            // label153
            // 
            resources.ApplyResources(this.label153, "label153");
            this.label153.Name = "label153";
            // 
            // label154
            // 
            resources.ApplyResources(this.label154, "label154");
            this.label154.Name = "label154";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // enableCheckBox
            // 
            resources.ApplyResources(this.enableCheckBox, "enableCheckBox");
            this.enableCheckBox.Name = "enableCheckBox";
            this.enableCheckBox.UseVisualStyleBackColor = true;
            this.enableCheckBox.CheckedChanged += new System.EventHandler(this.enableCheckBox_CheckedChanged);
            // 
            // minAltitudeNumericUpDown
            // 
            resources.ApplyResources(this.minAltitudeNumericUpDown, "minAltitudeNumericUpDown");
            this.minAltitudeNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.minAltitudeNumericUpDown.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            -2147483648});
            this.minAltitudeNumericUpDown.Name = "minAltitudeNumericUpDown";
            // 
            // maxAltitudeNumericUpDown
            // 
            resources.ApplyResources(this.maxAltitudeNumericUpDown, "maxAltitudeNumericUpDown");
            this.maxAltitudeNumericUpDown.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            this.maxAltitudeNumericUpDown.Minimum = new decimal(new int[] {
            400,
            0,
            0,
            -2147483648});
            this.maxAltitudeNumericUpDown.Name = "maxAltitudeNumericUpDown";
            // 
            // maxSpeedNumericUpDown
            // 
            resources.ApplyResources(this.maxSpeedNumericUpDown, "maxSpeedNumericUpDown");
            this.maxSpeedNumericUpDown.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.maxSpeedNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.maxSpeedNumericUpDown.Name = "maxSpeedNumericUpDown";
            this.maxSpeedNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // metersLabel
            // 
            resources.ApplyResources(this.metersLabel, "metersLabel");
            this.metersLabel.Name = "metersLabel";
            // 
            // metersLabel2
            // 
            resources.ApplyResources(this.metersLabel2, "metersLabel2");
            this.metersLabel2.Name = "metersLabel2";
            // 
            // kmPerHourLabel
            // 
            resources.ApplyResources(this.kmPerHourLabel, "kmPerHourLabel");
            this.kmPerHourLabel.Name = "kmPerHourLabel";
            // 
            // FilterGroup2UserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.configGroupLabel);
            this.Name = "FilterGroup2UserControl";
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minAltitudeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxAltitudeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxSpeedNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label configGroupLabel;
        private System.Windows.Forms.Label separatorLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label label151;
        private System.Windows.Forms.Label label152;
        private System.Windows.Forms.Label label153;
        private System.Windows.Forms.Label label154;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox enableCheckBox;
        private System.Windows.Forms.NumericUpDown minAltitudeNumericUpDown;
        private System.Windows.Forms.NumericUpDown maxAltitudeNumericUpDown;
        private System.Windows.Forms.NumericUpDown maxSpeedNumericUpDown;
        private System.Windows.Forms.Label metersLabel;
        private System.Windows.Forms.Label metersLabel2;
        private System.Windows.Forms.Label kmPerHourLabel;
    }
}
