namespace GH1x00Configurator.Configuration
{
    partial class DataGroupUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataGroupUserControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.maskGlobalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.subMask1NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.subMask2NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.subMask3NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.subMask4NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maskGlobalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subMask1NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subMask2NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subMask3NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subMask4NumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label5, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label12, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label17, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.maskGlobalNumericUpDown, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.subMask1NumericUpDown, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label9, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label10, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label11, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.subMask2NumericUpDown, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.subMask3NumericUpDown, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.subMask4NumericUpDown, 2, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // maskGlobalNumericUpDown
            // 
            resources.ApplyResources(this.maskGlobalNumericUpDown, "maskGlobalNumericUpDown");
            this.maskGlobalNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.maskGlobalNumericUpDown.Name = "maskGlobalNumericUpDown";
            this.maskGlobalNumericUpDown.ValueChanged += new System.EventHandler(this.maskGlobalNumericUpDown_ValueChanged);
            // 
            // subMask1NumericUpDown
            // 
            resources.ApplyResources(this.subMask1NumericUpDown, "subMask1NumericUpDown");
            this.subMask1NumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.subMask1NumericUpDown.Name = "subMask1NumericUpDown";
            this.subMask1NumericUpDown.ValueChanged += new System.EventHandler(this.maskGpsNumericUpDown_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // subMask2NumericUpDown
            // 
            resources.ApplyResources(this.subMask2NumericUpDown, "subMask2NumericUpDown");
            this.subMask2NumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.subMask2NumericUpDown.Name = "subMask2NumericUpDown";
            this.subMask2NumericUpDown.ValueChanged += new System.EventHandler(this.subMask2NumericUpDown_ValueChanged);
            // 
            // subMask3NumericUpDown
            // 
            resources.ApplyResources(this.subMask3NumericUpDown, "subMask3NumericUpDown");
            this.subMask3NumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.subMask3NumericUpDown.Name = "subMask3NumericUpDown";
            this.subMask3NumericUpDown.ValueChanged += new System.EventHandler(this.subMask3NumericUpDown_ValueChanged);
            // 
            // subMask4NumericUpDown
            // 
            resources.ApplyResources(this.subMask4NumericUpDown, "subMask4NumericUpDown");
            this.subMask4NumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.subMask4NumericUpDown.Name = "subMask4NumericUpDown";
            this.subMask4NumericUpDown.ValueChanged += new System.EventHandler(this.subMask4NumericUpDown_ValueChanged);
            // 
            // DataGroupUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DataGroupUserControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maskGlobalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subMask1NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subMask2NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subMask3NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subMask4NumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown maskGlobalNumericUpDown;
        private System.Windows.Forms.NumericUpDown subMask1NumericUpDown;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown subMask2NumericUpDown;
        private System.Windows.Forms.NumericUpDown subMask3NumericUpDown;
        private System.Windows.Forms.NumericUpDown subMask4NumericUpDown;
    }
}
