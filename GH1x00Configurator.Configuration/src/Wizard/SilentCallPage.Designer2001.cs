/*
 * The designer part of the silent-call wizard page. It lays out a group box holding an on/off
 * combo box, five number text boxes with their labels, and an error provider for those boxes.
 * Text, layout and help settings come from the page's resources.
 */
namespace GH1x00Configurator.Configuration.Wizard
{
    partial class SilentCallPage
    {
        private System.Windows.Forms.ComboBox silentCallComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox num5TextBox;
        private System.Windows.Forms.TextBox num4TextBox;
        private System.Windows.Forms.TextBox num3TextBox;
        private System.Windows.Forms.TextBox num2TextBox;
        private System.Windows.Forms.TextBox num1TextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// It is created with the components container, so disposing that container in Dispose also
        /// releases it.
        /// </summary>
        private System.Windows.Forms.ErrorProvider phoneErrorProvider;
        private System.Windows.Forms.Label label10;
        private System.ComponentModel.IContainer components = null;

        #region Menedzhera resursov

        /// <summary>
        /// Osvobodite vse ispol'zuemye resursy.
        /// </summary>
        /// <param name="disposing">true, esli upravlyaemyy resurs dolzhen byt' osvobozhden; v protivnom sluchae - false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Kod daizaynera komponentov

        /// <summary>
        /// All five number boxes share the same Validating and Validated handlers, and the group
        /// box is placed on the page's basePanel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SilentCallPage));
            this.label1 = new System.Windows.Forms.Label();
            this.silentCallComboBox = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.num5TextBox = new System.Windows.Forms.TextBox();
            this.num4TextBox = new System.Windows.Forms.TextBox();
            this.num3TextBox = new System.Windows.Forms.TextBox();
            this.num2TextBox = new System.Windows.Forms.TextBox();
            this.num1TextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.phoneErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.basePanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phoneErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.Controls.Add(this.groupBox1);
            this.localizedHelpProvider.SetShowHelp(this.basePanel, ((bool)(resources.GetObject("basePanel.ShowHelp"))));
            resources.ApplyResources(this.basePanel, "basePanel");
            this.localizedHelpProvider.SetShowHelp(this.titleLabel, ((bool)(resources.GetObject("titleLabel.ShowHelp"))));
            resources.ApplyResources(this.titleLabel, "titleLabel");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.localizedHelpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // silentCallComboBox
            // 
            this.silentCallComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.silentCallComboBox.FormattingEnabled = true;
            this.localizedHelpProvider.SetHelpKeyword(this.silentCallComboBox, resources.GetString("silentCallComboBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.silentCallComboBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("silentCallComboBox.HelpNavigator"))));
            resources.ApplyResources(this.silentCallComboBox, "silentCallComboBox");
            this.silentCallComboBox.Name = "silentCallComboBox";
            this.localizedHelpProvider.SetShowHelp(this.silentCallComboBox, ((bool)(resources.GetObject("silentCallComboBox.ShowHelp"))));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label8.Name = "label8";
            this.localizedHelpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            // 
            // num5TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.num5TextBox, resources.GetString("num5TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.num5TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("num5TextBox.HelpNavigator"))));
            resources.ApplyResources(this.num5TextBox, "num5TextBox");
            this.num5TextBox.Name = "num5TextBox";
            this.localizedHelpProvider.SetShowHelp(this.num5TextBox, ((bool)(resources.GetObject("num5TextBox.ShowHelp"))));
            this.num5TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.num5TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // num4TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.num4TextBox, resources.GetString("num4TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.num4TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("num4TextBox.HelpNavigator"))));
            resources.ApplyResources(this.num4TextBox, "num4TextBox");
            this.num4TextBox.Name = "num4TextBox";
            this.localizedHelpProvider.SetShowHelp(this.num4TextBox, ((bool)(resources.GetObject("num4TextBox.ShowHelp"))));
            this.num4TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.num4TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // num3TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.num3TextBox, resources.GetString("num3TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.num3TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("num3TextBox.HelpNavigator"))));
            resources.ApplyResources(this.num3TextBox, "num3TextBox");
            this.num3TextBox.Name = "num3TextBox";
            this.localizedHelpProvider.SetShowHelp(this.num3TextBox, ((bool)(resources.GetObject("num3TextBox.ShowHelp"))));
            this.num3TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.num3TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // num2TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.num2TextBox, resources.GetString("num2TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.num2TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("num2TextBox.HelpNavigator"))));
            resources.ApplyResources(this.num2TextBox, "num2TextBox");
            this.num2TextBox.Name = "num2TextBox";
            this.localizedHelpProvider.SetShowHelp(this.num2TextBox, ((bool)(resources.GetObject("num2TextBox.ShowHelp"))));
            this.num2TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.num2TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // num1TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.num1TextBox, resources.GetString("num1TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.num1TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("num1TextBox.HelpNavigator"))));
            resources.ApplyResources(this.num1TextBox, "num1TextBox");
            this.num1TextBox.Name = "num1TextBox";
            this.localizedHelpProvider.SetShowHelp(this.num1TextBox, ((bool)(resources.GetObject("num1TextBox.ShowHelp"))));
            this.num1TextBox.Validated += new System.EventHandler(this.numTextBox_Validated);
            this.num1TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.numTextBox_Validating);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.localizedHelpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.localizedHelpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.localizedHelpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.localizedHelpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.localizedHelpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.localizedHelpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.silentCallComboBox);
            this.groupBox1.Controls.Add(this.num5TextBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.num4TextBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.num3TextBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.num2TextBox);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.num1TextBox);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label7);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.localizedHelpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            // 
            // label10
            // 
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.localizedHelpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            // 
            // label9
            // 
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.localizedHelpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            // 
            // phoneErrorProvider
            // 
            this.phoneErrorProvider.ContainerControl = this;
            // 
            // SilentCallPage
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "SilentCallPage";
            this.localizedHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.basePanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phoneErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
