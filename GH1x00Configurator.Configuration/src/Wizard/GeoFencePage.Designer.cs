namespace GH1x00Configurator.Configuration.Wizard
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    partial class GeoFencePage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeoFencePage));
            this.zone9TextBox = new System.Windows.Forms.TextBox();
            this.zone10TextBox = new System.Windows.Forms.TextBox();
            this.zone7TextBox = new System.Windows.Forms.TextBox();
            this.zone8TextBox = new System.Windows.Forms.TextBox();
            this.zone5TextBox = new System.Windows.Forms.TextBox();
            this.zone6TextBox = new System.Windows.Forms.TextBox();
            this.zone4TextBox = new System.Windows.Forms.TextBox();
            this.zone3TextBox = new System.Windows.Forms.TextBox();
            this.zone1TextBox = new System.Windows.Forms.TextBox();
            this.zone2TextBox = new System.Windows.Forms.TextBox();
            this.zone1CheckBox = new System.Windows.Forms.CheckBox();
            this.zone2CheckBox = new System.Windows.Forms.CheckBox();
            this.zone3CheckBox = new System.Windows.Forms.CheckBox();
            this.zone4CheckBox = new System.Windows.Forms.CheckBox();
            this.zone5CheckBox = new System.Windows.Forms.CheckBox();
            this.zone6CheckBox = new System.Windows.Forms.CheckBox();
            this.zone7CheckBox = new System.Windows.Forms.CheckBox();
            this.zone8CheckBox = new System.Windows.Forms.CheckBox();
            this.zone9CheckBox = new System.Windows.Forms.CheckBox();
            this.zone10CheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.basePanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.Controls.Add(this.groupBox1);
            this.localizedHelpProvider.SetShowHelp(this.basePanel, ((bool)(resources.GetObject("basePanel.ShowHelp"))));
            resources.ApplyResources(this.basePanel, "basePanel");
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.localizedHelpProvider.SetShowHelp(this.titleLabel, ((bool)(resources.GetObject("titleLabel.ShowHelp"))));
            // 
            // zone9TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.zone9TextBox, resources.GetString("zone9TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone9TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone9TextBox.HelpNavigator"))));
            resources.ApplyResources(this.zone9TextBox, "zone9TextBox");
            this.zone9TextBox.Name = "zone9TextBox";
            this.localizedHelpProvider.SetShowHelp(this.zone9TextBox, ((bool)(resources.GetObject("zone9TextBox.ShowHelp"))));
            // 
            // zone10TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.zone10TextBox, resources.GetString("zone10TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone10TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone10TextBox.HelpNavigator"))));
            resources.ApplyResources(this.zone10TextBox, "zone10TextBox");
            this.zone10TextBox.Name = "zone10TextBox";
            this.localizedHelpProvider.SetShowHelp(this.zone10TextBox, ((bool)(resources.GetObject("zone10TextBox.ShowHelp"))));
            // 
            // zone7TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.zone7TextBox, resources.GetString("zone7TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone7TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone7TextBox.HelpNavigator"))));
            resources.ApplyResources(this.zone7TextBox, "zone7TextBox");
            this.zone7TextBox.Name = "zone7TextBox";
            this.localizedHelpProvider.SetShowHelp(this.zone7TextBox, ((bool)(resources.GetObject("zone7TextBox.ShowHelp"))));
            // 
            // zone8TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.zone8TextBox, resources.GetString("zone8TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone8TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone8TextBox.HelpNavigator"))));
            resources.ApplyResources(this.zone8TextBox, "zone8TextBox");
            this.zone8TextBox.Name = "zone8TextBox";
            this.localizedHelpProvider.SetShowHelp(this.zone8TextBox, ((bool)(resources.GetObject("zone8TextBox.ShowHelp"))));
            // 
            // zone5TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.zone5TextBox, resources.GetString("zone5TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone5TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone5TextBox.HelpNavigator"))));
            resources.ApplyResources(this.zone5TextBox, "zone5TextBox");
            this.zone5TextBox.Name = "zone5TextBox";
            this.localizedHelpProvider.SetShowHelp(this.zone5TextBox, ((bool)(resources.GetObject("zone5TextBox.ShowHelp"))));
            // 
            // zone6TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.zone6TextBox, resources.GetString("zone6TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone6TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone6TextBox.HelpNavigator"))));
            resources.ApplyResources(this.zone6TextBox, "zone6TextBox");
            this.zone6TextBox.Name = "zone6TextBox";
            this.localizedHelpProvider.SetShowHelp(this.zone6TextBox, ((bool)(resources.GetObject("zone6TextBox.ShowHelp"))));
            // 
            // zone4TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.zone4TextBox, resources.GetString("zone4TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone4TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone4TextBox.HelpNavigator"))));
            resources.ApplyResources(this.zone4TextBox, "zone4TextBox");
            this.zone4TextBox.Name = "zone4TextBox";
            this.localizedHelpProvider.SetShowHelp(this.zone4TextBox, ((bool)(resources.GetObject("zone4TextBox.ShowHelp"))));
            // 
            // zone3TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.zone3TextBox, resources.GetString("zone3TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone3TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone3TextBox.HelpNavigator"))));
            resources.ApplyResources(this.zone3TextBox, "zone3TextBox");
            this.zone3TextBox.Name = "zone3TextBox";
            this.localizedHelpProvider.SetShowHelp(this.zone3TextBox, ((bool)(resources.GetObject("zone3TextBox.ShowHelp"))));
            // 
            // zone1TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.zone1TextBox, resources.GetString("zone1TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone1TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone1TextBox.HelpNavigator"))));
            resources.ApplyResources(this.zone1TextBox, "zone1TextBox");
            this.zone1TextBox.Name = "zone1TextBox";
            this.localizedHelpProvider.SetShowHelp(this.zone1TextBox, ((bool)(resources.GetObject("zone1TextBox.ShowHelp"))));
            // 
            // zone2TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.zone2TextBox, resources.GetString("zone2TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone2TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone2TextBox.HelpNavigator"))));
            resources.ApplyResources(this.zone2TextBox, "zone2TextBox");
            this.zone2TextBox.Name = "zone2TextBox";
            this.localizedHelpProvider.SetShowHelp(this.zone2TextBox, ((bool)(resources.GetObject("zone2TextBox.ShowHelp"))));
            // 
            // zone1CheckBox
            // 
            resources.ApplyResources(this.zone1CheckBox, "zone1CheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.zone1CheckBox, resources.GetString("zone1CheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone1CheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone1CheckBox.HelpNavigator"))));
            this.zone1CheckBox.Name = "zone1CheckBox";
            this.localizedHelpProvider.SetShowHelp(this.zone1CheckBox, ((bool)(resources.GetObject("zone1CheckBox.ShowHelp"))));
            this.zone1CheckBox.UseVisualStyleBackColor = true;
            this.zone1CheckBox.CheckedChanged += new System.EventHandler(this.zone1CheckBox_CheckedChanged);
            // 
            // zone2CheckBox
            // 
            resources.ApplyResources(this.zone2CheckBox, "zone2CheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.zone2CheckBox, resources.GetString("zone2CheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone2CheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone2CheckBox.HelpNavigator"))));
            this.zone2CheckBox.Name = "zone2CheckBox";
            this.localizedHelpProvider.SetShowHelp(this.zone2CheckBox, ((bool)(resources.GetObject("zone2CheckBox.ShowHelp"))));
            this.zone2CheckBox.UseVisualStyleBackColor = true;
            this.zone2CheckBox.CheckedChanged += new System.EventHandler(this.zone2CheckBox_CheckedChanged);
            // 
            // zone3CheckBox
            // 
            resources.ApplyResources(this.zone3CheckBox, "zone3CheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.zone3CheckBox, resources.GetString("zone3CheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone3CheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone3CheckBox.HelpNavigator"))));
            this.zone3CheckBox.Name = "zone3CheckBox";
            this.localizedHelpProvider.SetShowHelp(this.zone3CheckBox, ((bool)(resources.GetObject("zone3CheckBox.ShowHelp"))));
            this.zone3CheckBox.UseVisualStyleBackColor = true;
            this.zone3CheckBox.CheckedChanged += new System.EventHandler(this.zone3CheckBox_CheckedChanged);
            // 
            // zone4CheckBox
            // 
            resources.ApplyResources(this.zone4CheckBox, "zone4CheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.zone4CheckBox, resources.GetString("zone4CheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone4CheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone4CheckBox.HelpNavigator"))));
            this.zone4CheckBox.Name = "zone4CheckBox";
            this.localizedHelpProvider.SetShowHelp(this.zone4CheckBox, ((bool)(resources.GetObject("zone4CheckBox.ShowHelp"))));
            this.zone4CheckBox.UseVisualStyleBackColor = true;
            this.zone4CheckBox.CheckedChanged += new System.EventHandler(this.zone4CheckBox_CheckedChanged);
            // 
            // zone5CheckBox
            // 
            resources.ApplyResources(this.zone5CheckBox, "zone5CheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.zone5CheckBox, resources.GetString("zone5CheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone5CheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone5CheckBox.HelpNavigator"))));
            this.zone5CheckBox.Name = "zone5CheckBox";
            this.localizedHelpProvider.SetShowHelp(this.zone5CheckBox, ((bool)(resources.GetObject("zone5CheckBox.ShowHelp"))));
            this.zone5CheckBox.UseVisualStyleBackColor = true;
            this.zone5CheckBox.CheckedChanged += new System.EventHandler(this.zone5CheckBox_CheckedChanged);
            // 
            // zone6CheckBox
            // 
            resources.ApplyResources(this.zone6CheckBox, "zone6CheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.zone6CheckBox, resources.GetString("zone6CheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone6CheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone6CheckBox.HelpNavigator"))));
            this.zone6CheckBox.Name = "zone6CheckBox";
            this.localizedHelpProvider.SetShowHelp(this.zone6CheckBox, ((bool)(resources.GetObject("zone6CheckBox.ShowHelp"))));
            this.zone6CheckBox.UseVisualStyleBackColor = true;
            this.zone6CheckBox.CheckedChanged += new System.EventHandler(this.zone6CheckBox_CheckedChanged);
            // 
            // zone7CheckBox
            // 
            resources.ApplyResources(this.zone7CheckBox, "zone7CheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.zone7CheckBox, resources.GetString("zone7CheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone7CheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone7CheckBox.HelpNavigator"))));
            this.zone7CheckBox.Name = "zone7CheckBox";
            this.localizedHelpProvider.SetShowHelp(this.zone7CheckBox, ((bool)(resources.GetObject("zone7CheckBox.ShowHelp"))));
            this.zone7CheckBox.UseVisualStyleBackColor = true;
            this.zone7CheckBox.CheckedChanged += new System.EventHandler(this.zone7CheckBox_CheckedChanged);
            // 
            // zone8CheckBox
            // 
            resources.ApplyResources(this.zone8CheckBox, "zone8CheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.zone8CheckBox, resources.GetString("zone8CheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone8CheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone8CheckBox.HelpNavigator"))));
            this.zone8CheckBox.Name = "zone8CheckBox";
            this.localizedHelpProvider.SetShowHelp(this.zone8CheckBox, ((bool)(resources.GetObject("zone8CheckBox.ShowHelp"))));
            this.zone8CheckBox.UseVisualStyleBackColor = true;
            this.zone8CheckBox.CheckedChanged += new System.EventHandler(this.zone8CheckBox_CheckedChanged);
            // 
            // zone9CheckBox
            // 
            resources.ApplyResources(this.zone9CheckBox, "zone9CheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.zone9CheckBox, resources.GetString("zone9CheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone9CheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone9CheckBox.HelpNavigator"))));
            this.zone9CheckBox.Name = "zone9CheckBox";
            this.localizedHelpProvider.SetShowHelp(this.zone9CheckBox, ((bool)(resources.GetObject("zone9CheckBox.ShowHelp"))));
            this.zone9CheckBox.UseVisualStyleBackColor = true;
            this.zone9CheckBox.CheckedChanged += new System.EventHandler(this.zone9CheckBox_CheckedChanged);
            // 
            // zone10CheckBox
            // 
            resources.ApplyResources(this.zone10CheckBox, "zone10CheckBox");
            this.localizedHelpProvider.SetHelpKeyword(this.zone10CheckBox, resources.GetString("zone10CheckBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.zone10CheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("zone10CheckBox.HelpNavigator"))));
            this.zone10CheckBox.Name = "zone10CheckBox";
            this.localizedHelpProvider.SetShowHelp(this.zone10CheckBox, ((bool)(resources.GetObject("zone10CheckBox.ShowHelp"))));
            this.zone10CheckBox.UseVisualStyleBackColor = true;
            this.zone10CheckBox.CheckedChanged += new System.EventHandler(this.zone10CheckBox_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.zone1CheckBox);
            this.groupBox1.Controls.Add(this.zone10CheckBox);
            this.groupBox1.Controls.Add(this.zone4TextBox);
            this.groupBox1.Controls.Add(this.zone9CheckBox);
            this.groupBox1.Controls.Add(this.zone5TextBox);
            this.groupBox1.Controls.Add(this.zone10TextBox);
            this.groupBox1.Controls.Add(this.zone6TextBox);
            this.groupBox1.Controls.Add(this.zone9TextBox);
            this.groupBox1.Controls.Add(this.zone3TextBox);
            this.groupBox1.Controls.Add(this.zone8CheckBox);
            this.groupBox1.Controls.Add(this.zone2TextBox);
            this.groupBox1.Controls.Add(this.zone7CheckBox);
            this.groupBox1.Controls.Add(this.zone1TextBox);
            this.groupBox1.Controls.Add(this.zone6CheckBox);
            this.groupBox1.Controls.Add(this.zone7TextBox);
            this.groupBox1.Controls.Add(this.zone2CheckBox);
            this.groupBox1.Controls.Add(this.zone5CheckBox);
            this.groupBox1.Controls.Add(this.zone3CheckBox);
            this.groupBox1.Controls.Add(this.zone4CheckBox);
            this.groupBox1.Controls.Add(this.zone8TextBox);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.localizedHelpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.localizedHelpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.localizedHelpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // GeoFencePage
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "GeoFencePage";
            this.localizedHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.basePanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox zone1TextBox;
        private System.Windows.Forms.TextBox zone6TextBox;
        private System.Windows.Forms.TextBox zone3TextBox;
        private System.Windows.Forms.TextBox zone4TextBox;
        private System.Windows.Forms.TextBox zone5TextBox;
        private System.Windows.Forms.TextBox zone2TextBox;
        private System.Windows.Forms.TextBox zone7TextBox;
        private System.Windows.Forms.TextBox zone8TextBox;
        private System.Windows.Forms.TextBox zone9TextBox;
        private System.Windows.Forms.TextBox zone10TextBox;
        private System.Windows.Forms.CheckBox zone3CheckBox;
        private System.Windows.Forms.CheckBox zone2CheckBox;
        private System.Windows.Forms.CheckBox zone1CheckBox;
        private System.Windows.Forms.CheckBox zone10CheckBox;
        private System.Windows.Forms.CheckBox zone9CheckBox;
        private System.Windows.Forms.CheckBox zone8CheckBox;
        private System.Windows.Forms.CheckBox zone7CheckBox;
        private System.Windows.Forms.CheckBox zone6CheckBox;
        private System.Windows.Forms.CheckBox zone5CheckBox;
        private System.Windows.Forms.CheckBox zone4CheckBox;
        private GroupBox groupBox1;
        private Label label3;
        private Label label1;
    }
}
