namespace GH1x00Configurator.Configuration
{
    partial class CallTabsUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallTabsUserControl));
            this.configGroupLabel = new System.Windows.Forms.Label();
            this.separatorLabel = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.callGroupUserControl1 = new GH1x00Configurator.Configuration.CallGroupUserControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.callGroupUserControl2 = new GH1x00Configurator.Configuration.CallGroupUserControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.callGroupUserControl3 = new GH1x00Configurator.Configuration.CallGroupUserControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.callGroupUserControl4 = new GH1x00Configurator.Configuration.CallGroupUserControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.callGroupUserControl5 = new GH1x00Configurator.Configuration.CallGroupUserControl();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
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
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.callGroupUserControl1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // callGroupUserControl1
            // 
            this.callGroupUserControl1.InternalNumber = 0;
            resources.ApplyResources(this.callGroupUserControl1, "callGroupUserControl1");
            this.callGroupUserControl1.Name = "callGroupUserControl1";
            this.callGroupUserControl1.Number = 0;
            this.callGroupUserControl1.ReadOnly = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.callGroupUserControl2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // callGroupUserControl2
            // 
            this.callGroupUserControl2.InternalNumber = 1;
            resources.ApplyResources(this.callGroupUserControl2, "callGroupUserControl2");
            this.callGroupUserControl2.Name = "callGroupUserControl2";
            this.callGroupUserControl2.Number = 0;
            this.callGroupUserControl2.ReadOnly = false;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.callGroupUserControl3);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // callGroupUserControl3
            // 
            this.callGroupUserControl3.InternalNumber = 2;
            resources.ApplyResources(this.callGroupUserControl3, "callGroupUserControl3");
            this.callGroupUserControl3.Name = "callGroupUserControl3";
            this.callGroupUserControl3.Number = 0;
            this.callGroupUserControl3.ReadOnly = false;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.callGroupUserControl4);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // callGroupUserControl4
            // 
            this.callGroupUserControl4.InternalNumber = 3;
            resources.ApplyResources(this.callGroupUserControl4, "callGroupUserControl4");
            this.callGroupUserControl4.Name = "callGroupUserControl4";
            this.callGroupUserControl4.Number = 0;
            this.callGroupUserControl4.ReadOnly = false;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.callGroupUserControl5);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // callGroupUserControl5
            // 
            this.callGroupUserControl5.InternalNumber = 4;
            resources.ApplyResources(this.callGroupUserControl5, "callGroupUserControl5");
            this.callGroupUserControl5.Name = "callGroupUserControl5";
            this.callGroupUserControl5.Number = 0;
            this.callGroupUserControl5.ReadOnly = false;
            // 
            // CallTabsUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.configGroupLabel);
            this.Name = "CallTabsUserControl";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label configGroupLabel;
        private System.Windows.Forms.Label separatorLabel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private GH1x00Configurator.Configuration.CallGroupUserControl callGroupUserControl1;
        private GH1x00Configurator.Configuration.CallGroupUserControl callGroupUserControl2;
        private System.Windows.Forms.TabPage tabPage3;
        private GH1x00Configurator.Configuration.CallGroupUserControl callGroupUserControl3;
        private System.Windows.Forms.TabPage tabPage4;
        private GH1x00Configurator.Configuration.CallGroupUserControl callGroupUserControl4;
        private System.Windows.Forms.TabPage tabPage5;
        private GH1x00Configurator.Configuration.CallGroupUserControl callGroupUserControl5;
    }
}
