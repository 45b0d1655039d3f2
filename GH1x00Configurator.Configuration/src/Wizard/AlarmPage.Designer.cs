using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GH1x00Configurator.Configuration.Wizard
{
    public partial class AlarmPage
    {
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown maxAlarmTimeNumericUpDown;
        private System.Windows.Forms.Label smsPeriodLabel;
        private System.Windows.Forms.NumericUpDown smsPeriodNumericUpDown;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox num5TextBox;
        private System.Windows.Forms.TextBox num4TextBox;
        private System.Windows.Forms.TextBox num3TextBox;
        private System.Windows.Forms.TextBox num2TextBox;
        private System.Windows.Forms.TextBox num1TextBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button gprsSettingsButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ErrorProvider gprsErrorProvider;
        private System.Windows.Forms.ErrorProvider phoneErrorProvider;
        private GH1x00Configurator.Configuration.ControlsEx.HelpIcon helpIcon6;
        private GH1x00Configurator.Configuration.ControlsEx.HelpIcon helpIcon3;
        private GH1x00Configurator.Configuration.ControlsEx.HelpIcon helpIcon2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox keyboardLockCheckBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox callNumber1TextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox callNumber2TextBox;
        private System.Windows.Forms.CheckBox alarmTimeAlwaysCheckBox;
        private GH1x00Configurator.Configuration.Panels.AlarmSendMethodPanel alarmSendMethodPanel;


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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmPage));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.helpIcon3 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.smsPeriodNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.maxAlarmTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.smsPeriodLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.keyboardLockCheckBox = new System.Windows.Forms.CheckBox();
            this.helpIcon2 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.alarmTimeAlwaysCheckBox = new System.Windows.Forms.CheckBox();
            this.alarmSendMethodPanel = new GH1x00Configurator.Configuration.Panels.AlarmSendMethodPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.num5TextBox = new System.Windows.Forms.TextBox();
            this.num4TextBox = new System.Windows.Forms.TextBox();
            this.num3TextBox = new System.Windows.Forms.TextBox();
            this.num2TextBox = new System.Windows.Forms.TextBox();
            this.num1TextBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.gprsSettingsButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.helpIcon6 = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
            this.label6 = new System.Windows.Forms.Label();
            this.callNumber2TextBox = new System.Windows.Forms.TextBox();
            this.callNumber1TextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.gprsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.phoneErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.basePanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smsPeriodNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxAlarmTimeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon2)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gprsErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.Controls.Add(this.label10);
            this.basePanel.Controls.Add(this.groupBox2);
            this.basePanel.Controls.Add(this.groupBox1);
            this.basePanel.Controls.Add(this.label9);
            resources.ApplyResources(this.basePanel, "basePanel");
            this.localizedHelpProvider.SetShowHelp(this.basePanel, ((bool)(resources.GetObject("basePanel.ShowHelp"))));
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.localizedHelpProvider.SetShowHelp(this.titleLabel, ((bool)(resources.GetObject("titleLabel.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.helpIcon3, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.maxAlarmTimeNumericUpDown, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.smsPeriodLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.smsPeriodNumericUpDown, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.keyboardLockCheckBox, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.helpIcon2, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.alarmTimeAlwaysCheckBox, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.alarmSendMethodPanel, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.localizedHelpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // helpIcon3
            // 
            this.helpIcon3.AssociatedControl = this.smsPeriodNumericUpDown;
            this.helpIcon3.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon3.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.helpIcon3, "helpIcon3");
            this.helpIcon3.Name = "helpIcon3";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon3, ((bool)(resources.GetObject("helpIcon3.ShowHelp"))));
            this.helpIcon3.TabStop = false;
            // 
            // smsPeriodNumericUpDown
            // 
            resources.ApplyResources(this.smsPeriodNumericUpDown, "smsPeriodNumericUpDown");
            this.localizedHelpProvider.SetHelpKeyword(this.smsPeriodNumericUpDown, resources.GetString("smsPeriodNumericUpDown.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.smsPeriodNumericUpDown, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("smsPeriodNumericUpDown.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.smsPeriodNumericUpDown, resources.GetString("smsPeriodNumericUpDown.HelpString"));
            this.smsPeriodNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.smsPeriodNumericUpDown.Name = "smsPeriodNumericUpDown";
            this.localizedHelpProvider.SetShowHelp(this.smsPeriodNumericUpDown, ((bool)(resources.GetObject("smsPeriodNumericUpDown.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.localizedHelpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.localizedHelpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // maxAlarmTimeNumericUpDown
            // 
            resources.ApplyResources(this.maxAlarmTimeNumericUpDown, "maxAlarmTimeNumericUpDown");
            this.localizedHelpProvider.SetHelpKeyword(this.maxAlarmTimeNumericUpDown, resources.GetString("maxAlarmTimeNumericUpDown.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.maxAlarmTimeNumericUpDown, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("maxAlarmTimeNumericUpDown.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.maxAlarmTimeNumericUpDown, resources.GetString("maxAlarmTimeNumericUpDown.HelpString"));
            this.maxAlarmTimeNumericUpDown.Maximum = new decimal(new int[] {
            2592000,
            0,
            0,
            0});
            this.maxAlarmTimeNumericUpDown.Name = "maxAlarmTimeNumericUpDown";
            this.localizedHelpProvider.SetShowHelp(this.maxAlarmTimeNumericUpDown, ((bool)(resources.GetObject("maxAlarmTimeNumericUpDown.ShowHelp"))));
            this.maxAlarmTimeNumericUpDown.ValueChanged += new System.EventHandler(this.maxAlarmTimeNumericUpDown_ValueChanged);
            // 
            // smsPeriodLabel
            // 
            resources.ApplyResources(this.smsPeriodLabel, "smsPeriodLabel");
            this.smsPeriodLabel.Name = "smsPeriodLabel";
            this.localizedHelpProvider.SetShowHelp(this.smsPeriodLabel, ((bool)(resources.GetObject("smsPeriodLabel.ShowHelp"))));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.localizedHelpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // keyboardLockCheckBox
            // 
            resources.ApplyResources(this.keyboardLockCheckBox, "keyboardLockCheckBox");
            this.keyboardLockCheckBox.Name = "keyboardLockCheckBox";
            this.localizedHelpProvider.SetShowHelp(this.keyboardLockCheckBox, ((bool)(resources.GetObject("keyboardLockCheckBox.ShowHelp"))));
            this.keyboardLockCheckBox.UseVisualStyleBackColor = true;
            // 
            // helpIcon2
            // 
            this.helpIcon2.AssociatedControl = this.maxAlarmTimeNumericUpDown;
            this.helpIcon2.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon2.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.helpIcon2, "helpIcon2");
            this.helpIcon2.Name = "helpIcon2";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon2, ((bool)(resources.GetObject("helpIcon2.ShowHelp"))));
            this.helpIcon2.TabStop = false;
            // 
            // alarmTimeAlwaysCheckBox
            // 
            resources.ApplyResources(this.alarmTimeAlwaysCheckBox, "alarmTimeAlwaysCheckBox");
            this.alarmTimeAlwaysCheckBox.Name = "alarmTimeAlwaysCheckBox";
            this.alarmTimeAlwaysCheckBox.UseVisualStyleBackColor = true;
            this.alarmTimeAlwaysCheckBox.CheckedChanged += new System.EventHandler(this.alarmTimeAlwaysCheckBox_CheckedChanged);
            // 
            // alarmSendMethodPanel
            // 
            this.alarmSendMethodPanel.AlarmSendMethodValue = GH1x00Configurator.Common.Messages.AlarmSendMethod.SMS;
            resources.ApplyResources(this.alarmSendMethodPanel, "alarmSendMethodPanel");
            this.tableLayoutPanel1.SetColumnSpan(this.alarmSendMethodPanel, 2);
            this.alarmSendMethodPanel.Name = "alarmSendMethodPanel";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.localizedHelpProvider.SetHelpString(this.label9, resources.GetString("label9.HelpString"));
            this.label9.Name = "label9";
            this.localizedHelpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label10.Name = "label10";
            this.localizedHelpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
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
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.localizedHelpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.localizedHelpProvider.SetShowHelp(this.label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.localizedHelpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.localizedHelpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.localizedHelpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            // 
            // gprsSettingsButton
            // 
            resources.ApplyResources(this.gprsSettingsButton, "gprsSettingsButton");
            this.gprsSettingsButton.Name = "gprsSettingsButton";
            this.localizedHelpProvider.SetShowHelp(this.gprsSettingsButton, ((bool)(resources.GetObject("gprsSettingsButton.ShowHelp"))));
            this.gprsSettingsButton.UseVisualStyleBackColor = true;
            this.gprsSettingsButton.Click += new System.EventHandler(this.gprsSettingsButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Controls.Add(this.gprsSettingsButton);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.localizedHelpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.helpIcon6);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.callNumber2TextBox);
            this.groupBox2.Controls.Add(this.callNumber1TextBox);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.num5TextBox);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.num4TextBox);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.num3TextBox);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.num2TextBox);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.num1TextBox);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.localizedHelpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            // 
            // helpIcon6
            // 
            this.helpIcon6.AssociatedControl = this.label9;
            this.helpIcon6.AssociatedHelpProvider = this.localizedHelpProvider;
            this.helpIcon6.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.helpIcon6, "helpIcon6");
            this.helpIcon6.Name = "helpIcon6";
            this.localizedHelpProvider.SetShowHelp(this.helpIcon6, ((bool)(resources.GetObject("helpIcon6.ShowHelp"))));
            this.helpIcon6.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.localizedHelpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // callNumber2TextBox
            // 
            resources.ApplyResources(this.callNumber2TextBox, "callNumber2TextBox");
            this.callNumber2TextBox.Name = "callNumber2TextBox";
            this.localizedHelpProvider.SetShowHelp(this.callNumber2TextBox, ((bool)(resources.GetObject("callNumber2TextBox.ShowHelp"))));
            // 
            // callNumber1TextBox
            // 
            this.localizedHelpProvider.SetHelpKeyword(this.callNumber1TextBox, resources.GetString("callNumber1TextBox.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this.callNumber1TextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("callNumber1TextBox.HelpNavigator"))));
            resources.ApplyResources(this.callNumber1TextBox, "callNumber1TextBox");
            this.callNumber1TextBox.Name = "callNumber1TextBox";
            this.localizedHelpProvider.SetShowHelp(this.callNumber1TextBox, ((bool)(resources.GetObject("callNumber1TextBox.ShowHelp"))));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.localizedHelpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // gprsErrorProvider
            // 
            this.gprsErrorProvider.ContainerControl = this;
            // 
            // phoneErrorProvider
            // 
            this.phoneErrorProvider.ContainerControl = this;
            // 
            // AlarmPage
            // 
            resources.ApplyResources(this, "$this");
            this.localizedHelpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.localizedHelpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "AlarmPage";
            this.localizedHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.basePanel.ResumeLayout(false);
            this.basePanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smsPeriodNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxAlarmTimeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpIcon6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gprsErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.ComponentModel.IContainer components = null;
    }
}
