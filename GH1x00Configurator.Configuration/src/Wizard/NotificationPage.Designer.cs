using System.ComponentModel;
namespace GH1x00Configurator.Configuration.Wizard
{
    partial class NotificationPage
    {
        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationPage));
            this.vibrationCheckBox = new System.Windows.Forms.CheckBox();
            this.melodyComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.ringLevelLabel = new System.Windows.Forms.Label();
            this.ringLevelTrackBar = new System.Windows.Forms.TrackBar();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelWarning = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.smsOutNotificationCheckBox = new System.Windows.Forms.CheckBox();
            this.smsInNotificationCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.playRingtoneButton = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.speakerLevelTrackBar = new System.Windows.Forms.TrackBar();
            this.speakerLevelLabel = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lowBattCheckBox = new System.Windows.Forms.CheckBox();
            this.basePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ringLevelTrackBar)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speakerLevelTrackBar)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.AccessibleDescription = null;
            this.basePanel.AccessibleName = null;
            resources.ApplyResources(this.basePanel, "basePanel");
            this.basePanel.BackgroundImage = null;
            this.basePanel.Controls.Add(this.groupBox4);
            this.basePanel.Controls.Add(this.groupBox3);
            this.basePanel.Controls.Add(this.groupBox1);
            this.basePanel.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.basePanel, null);
            localizedHelpProvider.SetHelpNavigator(this.basePanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("basePanel.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.basePanel, null);
            localizedHelpProvider.SetShowHelp(this.basePanel, ((bool)(resources.GetObject("basePanel.ShowHelp"))));
            // 
            // titleLabel
            // 
            this.titleLabel.AccessibleDescription = null;
            this.titleLabel.AccessibleName = null;
            resources.ApplyResources(this.titleLabel, "titleLabel");
            localizedHelpProvider.SetHelpKeyword(this.titleLabel, null);
            localizedHelpProvider.SetHelpNavigator(this.titleLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("titleLabel.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.titleLabel, null);
            localizedHelpProvider.SetShowHelp(this.titleLabel, ((bool)(resources.GetObject("titleLabel.ShowHelp"))));
            // 
            // localizedHelpProvider
            // 
            localizedHelpProvider.HelpNamespace = null;
            // 
            // vibrationCheckBox
            // 
            this.vibrationCheckBox.AccessibleDescription = null;
            this.vibrationCheckBox.AccessibleName = null;
            resources.ApplyResources(this.vibrationCheckBox, "vibrationCheckBox");
            this.vibrationCheckBox.BackgroundImage = null;
            this.vibrationCheckBox.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.vibrationCheckBox, null);
            localizedHelpProvider.SetHelpNavigator(this.vibrationCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("vibrationCheckBox.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.vibrationCheckBox, null);
            this.vibrationCheckBox.Name = "vibrationCheckBox";
            localizedHelpProvider.SetShowHelp(this.vibrationCheckBox, ((bool)(resources.GetObject("vibrationCheckBox.ShowHelp"))));
            this.vibrationCheckBox.UseVisualStyleBackColor = true;
            // 
            // melodyComboBox
            // 
            this.melodyComboBox.AccessibleDescription = null;
            this.melodyComboBox.AccessibleName = null;
            resources.ApplyResources(this.melodyComboBox, "melodyComboBox");
            this.melodyComboBox.BackgroundImage = null;
            this.melodyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.melodyComboBox.Font = null;
            this.melodyComboBox.FormattingEnabled = true;
            localizedHelpProvider.SetHelpKeyword(this.melodyComboBox, null);
            localizedHelpProvider.SetHelpNavigator(this.melodyComboBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("melodyComboBox.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.melodyComboBox, null);
            this.melodyComboBox.Items.AddRange(new object[] {
            resources.GetString("melodyComboBox.Items"),
            resources.GetString("melodyComboBox.Items1"),
            resources.GetString("melodyComboBox.Items2"),
            resources.GetString("melodyComboBox.Items3"),
            resources.GetString("melodyComboBox.Items4"),
            resources.GetString("melodyComboBox.Items5"),
            resources.GetString("melodyComboBox.Items6"),
            resources.GetString("melodyComboBox.Items7"),
            resources.GetString("melodyComboBox.Items8")});
            this.melodyComboBox.Name = "melodyComboBox";
            localizedHelpProvider.SetShowHelp(this.melodyComboBox, ((bool)(resources.GetObject("melodyComboBox.ShowHelp"))));
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.label4, null);
            localizedHelpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.label4, null);
            this.label4.Name = "label4";
            localizedHelpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.label7, null);
            localizedHelpProvider.SetHelpNavigator(this.label7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label7.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.label7, null);
            this.label7.Name = "label7";
            localizedHelpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            // 
            // ringLevelLabel
            // 
            this.ringLevelLabel.AccessibleDescription = null;
            this.ringLevelLabel.AccessibleName = null;
            resources.ApplyResources(this.ringLevelLabel, "ringLevelLabel");
            this.ringLevelLabel.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.ringLevelLabel, null);
            localizedHelpProvider.SetHelpNavigator(this.ringLevelLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ringLevelLabel.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.ringLevelLabel, null);
            this.ringLevelLabel.Name = "ringLevelLabel";
            localizedHelpProvider.SetShowHelp(this.ringLevelLabel, ((bool)(resources.GetObject("ringLevelLabel.ShowHelp"))));
            // 
            // ringLevelTrackBar
            // 
            this.ringLevelTrackBar.AccessibleDescription = null;
            this.ringLevelTrackBar.AccessibleName = null;
            resources.ApplyResources(this.ringLevelTrackBar, "ringLevelTrackBar");
            this.ringLevelTrackBar.BackgroundImage = null;
            this.ringLevelTrackBar.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.ringLevelTrackBar, null);
            localizedHelpProvider.SetHelpNavigator(this.ringLevelTrackBar, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ringLevelTrackBar.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.ringLevelTrackBar, null);
            this.ringLevelTrackBar.LargeChange = 1;
            this.ringLevelTrackBar.Maximum = 5;
            this.ringLevelTrackBar.Name = "ringLevelTrackBar";
            localizedHelpProvider.SetShowHelp(this.ringLevelTrackBar, ((bool)(resources.GetObject("ringLevelTrackBar.ShowHelp"))));
            this.ringLevelTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.ringLevelTrackBar.ValueChanged += new System.EventHandler(this.ringLevelTrackBar_ValueChanged);
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.label5, null);
            localizedHelpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.label5, null);
            this.label5.Name = "label5";
            localizedHelpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.labelWarning);
            this.groupBox1.Controls.Add(this.pictureBox);
            this.groupBox1.Controls.Add(this.smsOutNotificationCheckBox);
            this.groupBox1.Controls.Add(this.smsInNotificationCheckBox);
            this.groupBox1.Controls.Add(this.vibrationCheckBox);
            this.groupBox1.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.groupBox1, null);
            localizedHelpProvider.SetHelpNavigator(this.groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.groupBox1, null);
            this.groupBox1.Name = "groupBox1";
            localizedHelpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            // 
            // labelWarning
            // 
            this.labelWarning.AccessibleDescription = null;
            this.labelWarning.AccessibleName = null;
            resources.ApplyResources(this.labelWarning, "labelWarning");
            localizedHelpProvider.SetHelpKeyword(this.labelWarning, null);
            localizedHelpProvider.SetHelpNavigator(this.labelWarning, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelWarning.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.labelWarning, null);
            this.labelWarning.Name = "labelWarning";
            localizedHelpProvider.SetShowHelp(this.labelWarning, ((bool)(resources.GetObject("labelWarning.ShowHelp"))));
            // 
            // pictureBox
            // 
            this.pictureBox.AccessibleDescription = null;
            this.pictureBox.AccessibleName = null;
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.BackgroundImage = null;
            this.pictureBox.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.pictureBox, null);
            localizedHelpProvider.SetHelpNavigator(this.pictureBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureBox.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.pictureBox, null);
            this.pictureBox.Image = global::GH1x00Configurator.Configuration.Properties.Resources.warning_icon;
            this.pictureBox.ImageLocation = null;
            this.pictureBox.Name = "pictureBox";
            localizedHelpProvider.SetShowHelp(this.pictureBox, ((bool)(resources.GetObject("pictureBox.ShowHelp"))));
            this.pictureBox.TabStop = false;
            // 
            // smsOutNotificationCheckBox
            // 
            this.smsOutNotificationCheckBox.AccessibleDescription = null;
            this.smsOutNotificationCheckBox.AccessibleName = null;
            resources.ApplyResources(this.smsOutNotificationCheckBox, "smsOutNotificationCheckBox");
            this.smsOutNotificationCheckBox.BackgroundImage = null;
            this.smsOutNotificationCheckBox.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.smsOutNotificationCheckBox, null);
            localizedHelpProvider.SetHelpNavigator(this.smsOutNotificationCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("smsOutNotificationCheckBox.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.smsOutNotificationCheckBox, null);
            this.smsOutNotificationCheckBox.Name = "smsOutNotificationCheckBox";
            localizedHelpProvider.SetShowHelp(this.smsOutNotificationCheckBox, ((bool)(resources.GetObject("smsOutNotificationCheckBox.ShowHelp"))));
            this.smsOutNotificationCheckBox.UseVisualStyleBackColor = true;
            // 
            // smsInNotificationCheckBox
            // 
            this.smsInNotificationCheckBox.AccessibleDescription = null;
            this.smsInNotificationCheckBox.AccessibleName = null;
            resources.ApplyResources(this.smsInNotificationCheckBox, "smsInNotificationCheckBox");
            this.smsInNotificationCheckBox.BackgroundImage = null;
            this.smsInNotificationCheckBox.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.smsInNotificationCheckBox, null);
            localizedHelpProvider.SetHelpNavigator(this.smsInNotificationCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("smsInNotificationCheckBox.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.smsInNotificationCheckBox, null);
            this.smsInNotificationCheckBox.Name = "smsInNotificationCheckBox";
            localizedHelpProvider.SetShowHelp(this.smsInNotificationCheckBox, ((bool)(resources.GetObject("smsInNotificationCheckBox.ShowHelp"))));
            this.smsInNotificationCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add(this.playRingtoneButton);
            this.groupBox3.Controls.Add(this.melodyComboBox);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.speakerLevelTrackBar);
            this.groupBox3.Controls.Add(this.speakerLevelLabel);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.ringLevelTrackBar);
            this.groupBox3.Controls.Add(this.ringLevelLabel);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.groupBox3, null);
            localizedHelpProvider.SetHelpNavigator(this.groupBox3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox3.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.groupBox3, null);
            this.groupBox3.Name = "groupBox3";
            localizedHelpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.groupBox3.TabStop = false;
            // 
            // playRingtoneButton
            // 
            this.playRingtoneButton.AccessibleDescription = null;
            this.playRingtoneButton.AccessibleName = null;
            resources.ApplyResources(this.playRingtoneButton, "playRingtoneButton");
            this.playRingtoneButton.BackgroundImage = null;
            this.playRingtoneButton.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.playRingtoneButton, null);
            localizedHelpProvider.SetHelpNavigator(this.playRingtoneButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("playRingtoneButton.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.playRingtoneButton, null);
            this.playRingtoneButton.Name = "playRingtoneButton";
            localizedHelpProvider.SetShowHelp(this.playRingtoneButton, ((bool)(resources.GetObject("playRingtoneButton.ShowHelp"))));
            this.playRingtoneButton.UseVisualStyleBackColor = true;
            this.playRingtoneButton.Click += new System.EventHandler(this.playRingtoneButton_Click);
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.label8, null);
            localizedHelpProvider.SetHelpNavigator(this.label8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label8.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.label8, null);
            this.label8.Name = "label8";
            localizedHelpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            // 
            // speakerLevelTrackBar
            // 
            this.speakerLevelTrackBar.AccessibleDescription = null;
            this.speakerLevelTrackBar.AccessibleName = null;
            resources.ApplyResources(this.speakerLevelTrackBar, "speakerLevelTrackBar");
            this.speakerLevelTrackBar.BackgroundImage = null;
            this.speakerLevelTrackBar.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.speakerLevelTrackBar, null);
            localizedHelpProvider.SetHelpNavigator(this.speakerLevelTrackBar, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("speakerLevelTrackBar.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.speakerLevelTrackBar, null);
            this.speakerLevelTrackBar.Minimum = 1;
            this.speakerLevelTrackBar.Name = "speakerLevelTrackBar";
            localizedHelpProvider.SetShowHelp(this.speakerLevelTrackBar, ((bool)(resources.GetObject("speakerLevelTrackBar.ShowHelp"))));
            this.speakerLevelTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.speakerLevelTrackBar.Value = 1;
            this.speakerLevelTrackBar.ValueChanged += new System.EventHandler(this.speakerLevelTrackBar_ValueChanged);
            // 
            // speakerLevelLabel
            // 
            this.speakerLevelLabel.AccessibleDescription = null;
            this.speakerLevelLabel.AccessibleName = null;
            resources.ApplyResources(this.speakerLevelLabel, "speakerLevelLabel");
            this.speakerLevelLabel.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.speakerLevelLabel, null);
            localizedHelpProvider.SetHelpNavigator(this.speakerLevelLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("speakerLevelLabel.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.speakerLevelLabel, null);
            this.speakerLevelLabel.Name = "speakerLevelLabel";
            localizedHelpProvider.SetShowHelp(this.speakerLevelLabel, ((bool)(resources.GetObject("speakerLevelLabel.ShowHelp"))));
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.label6, null);
            localizedHelpProvider.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.label6, null);
            this.label6.Name = "label6";
            localizedHelpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // groupBox4
            // 
            this.groupBox4.AccessibleDescription = null;
            this.groupBox4.AccessibleName = null;
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.BackgroundImage = null;
            this.groupBox4.Controls.Add(this.lowBattCheckBox);
            this.groupBox4.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.groupBox4, null);
            localizedHelpProvider.SetHelpNavigator(this.groupBox4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox4.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.groupBox4, null);
            this.groupBox4.Name = "groupBox4";
            localizedHelpProvider.SetShowHelp(this.groupBox4, ((bool)(resources.GetObject("groupBox4.ShowHelp"))));
            this.groupBox4.TabStop = false;
            // 
            // lowBattCheckBox
            // 
            this.lowBattCheckBox.AccessibleDescription = null;
            this.lowBattCheckBox.AccessibleName = null;
            resources.ApplyResources(this.lowBattCheckBox, "lowBattCheckBox");
            this.lowBattCheckBox.BackgroundImage = null;
            this.lowBattCheckBox.Font = null;
            localizedHelpProvider.SetHelpKeyword(this.lowBattCheckBox, null);
            localizedHelpProvider.SetHelpNavigator(this.lowBattCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lowBattCheckBox.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this.lowBattCheckBox, null);
            this.lowBattCheckBox.Name = "lowBattCheckBox";
            localizedHelpProvider.SetShowHelp(this.lowBattCheckBox, ((bool)(resources.GetObject("lowBattCheckBox.ShowHelp"))));
            this.lowBattCheckBox.UseVisualStyleBackColor = true;
            // 
            // NotificationPage
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Font = null;
            localizedHelpProvider.SetHelpKeyword(this, null);
            localizedHelpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            localizedHelpProvider.SetHelpString(this, null);
            this.Name = "NotificationPage";
            localizedHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.basePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ringLevelTrackBar)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speakerLevelTrackBar)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox vibrationCheckBox;
        private System.Windows.Forms.ComboBox melodyComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label ringLevelLabel;
        private System.Windows.Forms.TrackBar ringLevelTrackBar;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox lowBattCheckBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TrackBar speakerLevelTrackBar;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label speakerLevelLabel;
        private System.Windows.Forms.CheckBox smsOutNotificationCheckBox;
        private System.Windows.Forms.CheckBox smsInNotificationCheckBox;
    }
}
