namespace SMSMenu.GUI
{
    partial class SmsCommands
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmsCommands));
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.positionTabPage = new System.Windows.Forms.TabPage();
            this.positionGroupBox = new System.Windows.Forms.GroupBox();
            this.getPositionButton = new System.Windows.Forms.Button();
            this.alarmTabPage = new System.Windows.Forms.TabPage();
            this.alarmGroupBox = new System.Windows.Forms.GroupBox();
            this.stopAlarmButton = new System.Windows.Forms.Button();
            this.startAlarmButton = new System.Windows.Forms.Button();
            this.sysInfoTabPage = new System.Windows.Forms.TabPage();
            this.infoGroupBox = new System.Windows.Forms.GroupBox();
            this.restartDeviceButton = new System.Windows.Forms.Button();
            this.getSystemInfoButton = new System.Windows.Forms.Button();
            this.geofenceTabPage = new System.Windows.Forms.TabPage();
            this.geofenceGroupBox = new System.Windows.Forms.GroupBox();
            this.geofenceButton = new System.Windows.Forms.Button();
            this.miscTabPage = new System.Windows.Forms.TabPage();
            this.miscGroupBox = new System.Windows.Forms.GroupBox();
            this.cfComboBox = new System.Windows.Forms.ComboBox();
            this.CFButton = new System.Windows.Forms.Button();
            this.trackOffButton = new System.Windows.Forms.Button();
            this.trackOnButton = new System.Windows.Forms.Button();
            this.sendTrackButton = new System.Windows.Forms.Button();
            this.silentCallButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dateFromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.locationSmsResponsePanel = new SmsResponsePanel();
            this.alarmSmsResponsePanel = new SmsResponsePanel();
            this.infoSmsResponsePanel = new SmsResponsePanel();
            this.geofenceSmsResponsePanel = new SmsResponsePanel();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.positionTabPage.SuspendLayout();
            this.positionGroupBox.SuspendLayout();
            this.alarmTabPage.SuspendLayout();
            this.alarmGroupBox.SuspendLayout();
            this.sysInfoTabPage.SuspendLayout();
            this.infoGroupBox.SuspendLayout();
            this.geofenceTabPage.SuspendLayout();
            this.geofenceGroupBox.SuspendLayout();
            this.miscTabPage.SuspendLayout();
            this.miscGroupBox.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            resources.ApplyResources(this.panel, "panel");
            this.panel.Controls.Add(this.panel1);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.flowLayoutPanel);
            this.panel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // flowLayoutPanel
            // 
            resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
            this.flowLayoutPanel.Controls.Add(this.tabControl1);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Resize += new System.EventHandler(this.flowLayoutPanel_Resize);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.positionTabPage);
            this.tabControl1.Controls.Add(this.alarmTabPage);
            this.tabControl1.Controls.Add(this.sysInfoTabPage);
            this.tabControl1.Controls.Add(this.geofenceTabPage);
            this.tabControl1.Controls.Add(this.miscTabPage);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // positionTabPage
            // 
            this.positionTabPage.Controls.Add(this.positionGroupBox);
            resources.ApplyResources(this.positionTabPage, "positionTabPage");
            this.positionTabPage.Name = "positionTabPage";
            this.positionTabPage.UseVisualStyleBackColor = true;
            // 
            // positionGroupBox
            // 
            this.positionGroupBox.Controls.Add(this.getPositionButton);
            this.positionGroupBox.Controls.Add(this.locationSmsResponsePanel);
            resources.ApplyResources(this.positionGroupBox, "positionGroupBox");
            this.positionGroupBox.Name = "positionGroupBox";
            this.positionGroupBox.TabStop = false;
            this.positionGroupBox.Resize += new System.EventHandler(this.positionGroupBox_Resize);
            // 
            // getPositionButton
            // 
            resources.ApplyResources(this.getPositionButton, "getPositionButton");
            this.getPositionButton.Name = "getPositionButton";
            this.getPositionButton.UseVisualStyleBackColor = true;
            this.getPositionButton.Click += new System.EventHandler(this.getPositionButton_Click);
            // 
            // alarmTabPage
            // 
            this.alarmTabPage.Controls.Add(this.alarmGroupBox);
            resources.ApplyResources(this.alarmTabPage, "alarmTabPage");
            this.alarmTabPage.Name = "alarmTabPage";
            this.alarmTabPage.UseVisualStyleBackColor = true;
            // 
            // alarmGroupBox
            // 
            this.alarmGroupBox.Controls.Add(this.stopAlarmButton);
            this.alarmGroupBox.Controls.Add(this.startAlarmButton);
            this.alarmGroupBox.Controls.Add(this.alarmSmsResponsePanel);
            resources.ApplyResources(this.alarmGroupBox, "alarmGroupBox");
            this.alarmGroupBox.Name = "alarmGroupBox";
            this.alarmGroupBox.TabStop = false;
            this.alarmGroupBox.Resize += new System.EventHandler(this.alarmGroupBox_Resize);
            // 
            // stopAlarmButton
            // 
            resources.ApplyResources(this.stopAlarmButton, "stopAlarmButton");
            this.stopAlarmButton.Name = "stopAlarmButton";
            this.stopAlarmButton.UseVisualStyleBackColor = true;
            this.stopAlarmButton.Click += new System.EventHandler(this.stopAlarmButton_Click);
            // 
            // startAlarmButton
            // 
            resources.ApplyResources(this.startAlarmButton, "startAlarmButton");
            this.startAlarmButton.Name = "startAlarmButton";
            this.startAlarmButton.UseVisualStyleBackColor = true;
            this.startAlarmButton.Click += new System.EventHandler(this.startAlarmButton_Click);
            // 
            // sysInfoTabPage
            // 
            this.sysInfoTabPage.Controls.Add(this.infoGroupBox);
            resources.ApplyResources(this.sysInfoTabPage, "sysInfoTabPage");
            this.sysInfoTabPage.Name = "sysInfoTabPage";
            this.sysInfoTabPage.UseVisualStyleBackColor = true;
            // 
            // infoGroupBox
            // 
            this.infoGroupBox.Controls.Add(this.restartDeviceButton);
            this.infoGroupBox.Controls.Add(this.getSystemInfoButton);
            this.infoGroupBox.Controls.Add(this.infoSmsResponsePanel);
            resources.ApplyResources(this.infoGroupBox, "infoGroupBox");
            this.infoGroupBox.Name = "infoGroupBox";
            this.infoGroupBox.TabStop = false;
            this.infoGroupBox.Resize += new System.EventHandler(this.infoGroupBox_Resize);
            // 
            // restartDeviceButton
            // 
            resources.ApplyResources(this.restartDeviceButton, "restartDeviceButton");
            this.restartDeviceButton.Name = "restartDeviceButton";
            this.restartDeviceButton.UseVisualStyleBackColor = true;
            this.restartDeviceButton.Click += new System.EventHandler(this.restartDeviceButton_Click);
            // 
            // getSystemInfoButton
            // 
            resources.ApplyResources(this.getSystemInfoButton, "getSystemInfoButton");
            this.getSystemInfoButton.Name = "getSystemInfoButton";
            this.getSystemInfoButton.UseVisualStyleBackColor = true;
            this.getSystemInfoButton.Click += new System.EventHandler(this.getSystemInfoButton_Click);
            // 
            // geofenceTabPage
            // 
            this.geofenceTabPage.Controls.Add(this.geofenceGroupBox);
            resources.ApplyResources(this.geofenceTabPage, "geofenceTabPage");
            this.geofenceTabPage.Name = "geofenceTabPage";
            this.geofenceTabPage.UseVisualStyleBackColor = true;
            // 
            // geofenceGroupBox
            // 
            this.geofenceGroupBox.Controls.Add(this.geofenceButton);
            this.geofenceGroupBox.Controls.Add(this.geofenceSmsResponsePanel);
            resources.ApplyResources(this.geofenceGroupBox, "geofenceGroupBox");
            this.geofenceGroupBox.Name = "geofenceGroupBox";
            this.geofenceGroupBox.TabStop = false;
            this.geofenceGroupBox.Resize += new System.EventHandler(this.geofenceGroupBox_Resize);
            // 
            // geofenceButton
            // 
            resources.ApplyResources(this.geofenceButton, "geofenceButton");
            this.geofenceButton.Name = "geofenceButton";
            this.geofenceButton.UseVisualStyleBackColor = true;
            this.geofenceButton.Click += new System.EventHandler(this.geofenceButton_Click);
            // 
            // miscTabPage
            // 
            this.miscTabPage.Controls.Add(this.miscGroupBox);
            resources.ApplyResources(this.miscTabPage, "miscTabPage");
            this.miscTabPage.Name = "miscTabPage";
            this.miscTabPage.UseVisualStyleBackColor = true;
            // 
            // miscGroupBox
            // 
            this.miscGroupBox.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.miscGroupBox, "miscGroupBox");
            this.miscGroupBox.Name = "miscGroupBox";
            this.miscGroupBox.TabStop = false;
            // 
            // cfComboBox
            // 
            resources.ApplyResources(this.cfComboBox, "cfComboBox");
            this.cfComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cfComboBox.FormattingEnabled = true;
            this.cfComboBox.Name = "cfComboBox";
            // 
            // CFButton
            // 
            resources.ApplyResources(this.CFButton, "CFButton");
            this.CFButton.Name = "CFButton";
            this.CFButton.UseVisualStyleBackColor = true;
            this.CFButton.Click += new System.EventHandler(this.CFButton_Click);
            // 
            // trackOffButton
            // 
            resources.ApplyResources(this.trackOffButton, "trackOffButton");
            this.trackOffButton.Name = "trackOffButton";
            this.trackOffButton.UseVisualStyleBackColor = true;
            this.trackOffButton.Click += new System.EventHandler(this.trackOffButton_Click);
            // 
            // trackOnButton
            // 
            resources.ApplyResources(this.trackOnButton, "trackOnButton");
            this.trackOnButton.Name = "trackOnButton";
            this.trackOnButton.UseVisualStyleBackColor = true;
            this.trackOnButton.Click += new System.EventHandler(this.trackOnButton_Click);
            // 
            // sendTrackButton
            // 
            resources.ApplyResources(this.sendTrackButton, "sendTrackButton");
            this.sendTrackButton.Name = "sendTrackButton";
            this.toolTip.SetToolTip(this.sendTrackButton, resources.GetString("sendTrackButton.ToolTip"));
            this.sendTrackButton.UseVisualStyleBackColor = true;
            this.sendTrackButton.Click += new System.EventHandler(this.sendTrackButton_Click);
            // 
            // silentCallButton
            // 
            resources.ApplyResources(this.silentCallButton, "silentCallButton");
            this.silentCallButton.Name = "silentCallButton";
            this.silentCallButton.UseVisualStyleBackColor = true;
            this.silentCallButton.Click += new System.EventHandler(this.silentCallButton_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dateFromDateTimePicker, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // dateFromDateTimePicker
            // 
            resources.ApplyResources(this.dateFromDateTimePicker, "dateFromDateTimePicker");
            this.dateFromDateTimePicker.Name = "dateFromDateTimePicker";
            this.dateFromDateTimePicker.ValueChanged += new System.EventHandler(this.dateFromDateTimePicker_ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon.BalloonTipClicked += new System.EventHandler(this.notifyIcon_BalloonTipClicked);
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.sendTrackButton, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.silentCallButton, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.cfComboBox, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.trackOnButton, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.CFButton, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.trackOffButton, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // locationSmsResponsePanel
            // 
            resources.ApplyResources(this.locationSmsResponsePanel, "locationSmsResponsePanel");
            this.locationSmsResponsePanel.Name = "locationSmsResponsePanel";
            this.locationSmsResponsePanel.SmsResponse = null;
            // 
            // alarmSmsResponsePanel
            // 
            resources.ApplyResources(this.alarmSmsResponsePanel, "alarmSmsResponsePanel");
            this.alarmSmsResponsePanel.Name = "alarmSmsResponsePanel";
            this.alarmSmsResponsePanel.SmsResponse = null;
            // 
            // infoSmsResponsePanel
            // 
            resources.ApplyResources(this.infoSmsResponsePanel, "infoSmsResponsePanel");
            this.infoSmsResponsePanel.Name = "infoSmsResponsePanel";
            this.infoSmsResponsePanel.SmsResponse = null;
            // 
            // geofenceSmsResponsePanel
            // 
            resources.ApplyResources(this.geofenceSmsResponsePanel, "geofenceSmsResponsePanel");
            this.geofenceSmsResponsePanel.Name = "geofenceSmsResponsePanel";
            this.geofenceSmsResponsePanel.SmsResponse = null;
            // 
            // SmsCommands
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SmsCommands";
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.flowLayoutPanel.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.positionTabPage.ResumeLayout(false);
            this.positionGroupBox.ResumeLayout(false);
            this.alarmTabPage.ResumeLayout(false);
            this.alarmGroupBox.ResumeLayout(false);
            this.sysInfoTabPage.ResumeLayout(false);
            this.infoGroupBox.ResumeLayout(false);
            this.geofenceTabPage.ResumeLayout(false);
            this.geofenceGroupBox.ResumeLayout(false);
            this.miscTabPage.ResumeLayout(false);
            this.miscGroupBox.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox positionGroupBox;
        private System.Windows.Forms.Button getPositionButton;
        private System.Windows.Forms.GroupBox alarmGroupBox;
        private System.Windows.Forms.Button stopAlarmButton;
        private System.Windows.Forms.Button startAlarmButton;
        private System.Windows.Forms.Button restartDeviceButton;
        private System.Windows.Forms.Button getSystemInfoButton;
        private System.Windows.Forms.GroupBox miscGroupBox;
        private System.Windows.Forms.Button silentCallButton;
        private System.Windows.Forms.Button sendTrackButton;
        private System.Windows.Forms.ToolTip toolTip;
        private SmsResponsePanel locationSmsResponsePanel;
        private SmsResponsePanel alarmSmsResponsePanel;
        private SmsResponsePanel infoSmsResponsePanel;
        private System.Windows.Forms.GroupBox infoGroupBox;
        private System.Windows.Forms.GroupBox geofenceGroupBox;
        private SmsResponsePanel geofenceSmsResponsePanel;
        private System.Windows.Forms.Button geofenceButton;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateFromDateTimePicker;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.Button CFButton;
        private System.Windows.Forms.Button trackOffButton;
        private System.Windows.Forms.Button trackOnButton;
        private System.Windows.Forms.ComboBox cfComboBox;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage positionTabPage;
        private System.Windows.Forms.TabPage alarmTabPage;
        private System.Windows.Forms.TabPage sysInfoTabPage;
        private System.Windows.Forms.TabPage geofenceTabPage;
        private System.Windows.Forms.TabPage miscTabPage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    }
}
