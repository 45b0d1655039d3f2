namespace SMSMenu.GUI
{
    partial class SmsResponsePanel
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmsResponsePanel));
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.idTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.idTextBox = new System.Windows.Forms.TextBox();
            this.imeiTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.imeiTextBox = new System.Windows.Forms.TextBox();
            this.timeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.timeTextBox = new System.Windows.Forms.TextBox();
            this.operatorTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.operatorTextBox = new System.Windows.Forms.TextBox();
            this.cellTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.cellTextBox = new System.Windows.Forms.TextBox();
            this.signalTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.signalProgressBar = new System.Windows.Forms.ProgressBar();
            this.batteryTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.batteryProgressBar = new System.Windows.Forms.ProgressBar();
            this.geofenceTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.geofenceTextBox = new System.Windows.Forms.TextBox();
            this.versionTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.versionTextBox = new System.Windows.Forms.TextBox();
            this.profileTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label11 = new System.Windows.Forms.Label();
            this.profileTextBox = new System.Windows.Forms.TextBox();
            this.liveTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.liveTextBox = new System.Windows.Forms.TextBox();
            this.satellitesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.satellitesTextBox = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.latitudeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.latitudeLinkLabel = new System.Windows.Forms.LinkLabel();
            this.longitudeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label13 = new System.Windows.Forms.Label();
            this.longitudeLinkLabel = new System.Windows.Forms.LinkLabel();
            this.causeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.causeTextBox = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.altTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label17 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.altTextBox = new System.Windows.Forms.TextBox();
            this.angleTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.label19 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.angleTextBox = new System.Windows.Forms.TextBox();
            this.speedTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.label21 = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.speedTextBox = new System.Windows.Forms.TextBox();
            this.usbTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.label23 = new System.Windows.Forms.Label();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.usbTextBox = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label18 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker4 = new System.ComponentModel.BackgroundWorker();
            this.flowLayoutPanel.SuspendLayout();
            this.idTableLayoutPanel.SuspendLayout();
            this.imeiTableLayoutPanel.SuspendLayout();
            this.timeTableLayoutPanel.SuspendLayout();
            this.operatorTableLayoutPanel.SuspendLayout();
            this.cellTableLayoutPanel.SuspendLayout();
            this.signalTableLayoutPanel.SuspendLayout();
            this.batteryTableLayoutPanel.SuspendLayout();
            this.geofenceTableLayoutPanel.SuspendLayout();
            this.versionTableLayoutPanel.SuspendLayout();
            this.profileTableLayoutPanel.SuspendLayout();
            this.liveTableLayoutPanel.SuspendLayout();
            this.satellitesTableLayoutPanel.SuspendLayout();
            this.latitudeTableLayoutPanel.SuspendLayout();
            this.longitudeTableLayoutPanel.SuspendLayout();
            this.causeTableLayoutPanel.SuspendLayout();
            this.altTableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.angleTableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.speedTableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.usbTableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Controls.Add(this.idTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.imeiTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.timeTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.operatorTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.cellTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.signalTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.batteryTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.geofenceTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.versionTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.profileTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.liveTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.satellitesTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.latitudeTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.longitudeTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.causeTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.altTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.angleTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.speedTableLayoutPanel);
            this.flowLayoutPanel.Controls.Add(this.usbTableLayoutPanel);
            resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            // 
            // idTableLayoutPanel
            // 
            resources.ApplyResources(this.idTableLayoutPanel, "idTableLayoutPanel");
            this.idTableLayoutPanel.Controls.Add(this.label1, 0, 0);
            this.idTableLayoutPanel.Controls.Add(this.idTextBox, 1, 0);
            this.idTableLayoutPanel.Name = "idTableLayoutPanel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // idTextBox
            // 
            resources.ApplyResources(this.idTextBox, "idTextBox");
            this.idTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.idTextBox.Name = "idTextBox";
            this.idTextBox.ReadOnly = true;
            // 
            // imeiTableLayoutPanel
            // 
            resources.ApplyResources(this.imeiTableLayoutPanel, "imeiTableLayoutPanel");
            this.imeiTableLayoutPanel.Controls.Add(this.label2, 0, 0);
            this.imeiTableLayoutPanel.Controls.Add(this.imeiTextBox, 1, 0);
            this.imeiTableLayoutPanel.Name = "imeiTableLayoutPanel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // imeiTextBox
            // 
            resources.ApplyResources(this.imeiTextBox, "imeiTextBox");
            this.imeiTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.imeiTextBox.Name = "imeiTextBox";
            this.imeiTextBox.ReadOnly = true;
            // 
            // timeTableLayoutPanel
            // 
            resources.ApplyResources(this.timeTableLayoutPanel, "timeTableLayoutPanel");
            this.timeTableLayoutPanel.Controls.Add(this.label3, 0, 0);
            this.timeTableLayoutPanel.Controls.Add(this.timeTextBox, 1, 0);
            this.timeTableLayoutPanel.Name = "timeTableLayoutPanel";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // timeTextBox
            // 
            resources.ApplyResources(this.timeTextBox, "timeTextBox");
            this.timeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.timeTextBox.Name = "timeTextBox";
            this.timeTextBox.ReadOnly = true;
            // 
            // operatorTableLayoutPanel
            // 
            resources.ApplyResources(this.operatorTableLayoutPanel, "operatorTableLayoutPanel");
            this.operatorTableLayoutPanel.Controls.Add(this.label5, 0, 0);
            this.operatorTableLayoutPanel.Controls.Add(this.operatorTextBox, 1, 0);
            this.operatorTableLayoutPanel.Name = "operatorTableLayoutPanel";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // operatorTextBox
            // 
            resources.ApplyResources(this.operatorTextBox, "operatorTextBox");
            this.operatorTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.operatorTextBox.Name = "operatorTextBox";
            this.operatorTextBox.ReadOnly = true;
            // 
            // cellTableLayoutPanel
            // 
            resources.ApplyResources(this.cellTableLayoutPanel, "cellTableLayoutPanel");
            this.cellTableLayoutPanel.Controls.Add(this.label6, 0, 0);
            this.cellTableLayoutPanel.Controls.Add(this.cellTextBox, 1, 0);
            this.cellTableLayoutPanel.Name = "cellTableLayoutPanel";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cellTextBox
            // 
            resources.ApplyResources(this.cellTextBox, "cellTextBox");
            this.cellTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cellTextBox.Name = "cellTextBox";
            this.cellTextBox.ReadOnly = true;
            // 
            // signalTableLayoutPanel
            // 
            resources.ApplyResources(this.signalTableLayoutPanel, "signalTableLayoutPanel");
            this.signalTableLayoutPanel.Controls.Add(this.label7, 0, 0);
            this.signalTableLayoutPanel.Controls.Add(this.signalProgressBar, 1, 0);
            this.signalTableLayoutPanel.Name = "signalTableLayoutPanel";
            this.signalTableLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.signalTableLayoutPanel_Paint);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // signalProgressBar
            // 
            resources.ApplyResources(this.signalProgressBar, "signalProgressBar");
            this.signalProgressBar.Maximum = 32;
            this.signalProgressBar.Name = "signalProgressBar";
            // 
            // batteryTableLayoutPanel
            // 
            resources.ApplyResources(this.batteryTableLayoutPanel, "batteryTableLayoutPanel");
            this.batteryTableLayoutPanel.Controls.Add(this.label8, 0, 0);
            this.batteryTableLayoutPanel.Controls.Add(this.batteryProgressBar, 1, 0);
            this.batteryTableLayoutPanel.Name = "batteryTableLayoutPanel";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // batteryProgressBar
            // 
            resources.ApplyResources(this.batteryProgressBar, "batteryProgressBar");
            this.batteryProgressBar.Name = "batteryProgressBar";
            // 
            // geofenceTableLayoutPanel
            // 
            resources.ApplyResources(this.geofenceTableLayoutPanel, "geofenceTableLayoutPanel");
            this.geofenceTableLayoutPanel.Controls.Add(this.label9, 0, 0);
            this.geofenceTableLayoutPanel.Controls.Add(this.geofenceTextBox, 1, 0);
            this.geofenceTableLayoutPanel.Name = "geofenceTableLayoutPanel";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // geofenceTextBox
            // 
            resources.ApplyResources(this.geofenceTextBox, "geofenceTextBox");
            this.geofenceTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.geofenceTextBox.Name = "geofenceTextBox";
            this.geofenceTextBox.ReadOnly = true;
            // 
            // versionTableLayoutPanel
            // 
            resources.ApplyResources(this.versionTableLayoutPanel, "versionTableLayoutPanel");
            this.versionTableLayoutPanel.Controls.Add(this.label10, 0, 0);
            this.versionTableLayoutPanel.Controls.Add(this.versionTextBox, 1, 0);
            this.versionTableLayoutPanel.Name = "versionTableLayoutPanel";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // versionTextBox
            // 
            resources.ApplyResources(this.versionTextBox, "versionTextBox");
            this.versionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.versionTextBox.Name = "versionTextBox";
            this.versionTextBox.ReadOnly = true;
            // 
            // profileTableLayoutPanel
            // 
            resources.ApplyResources(this.profileTableLayoutPanel, "profileTableLayoutPanel");
            this.profileTableLayoutPanel.Controls.Add(this.label11, 0, 0);
            this.profileTableLayoutPanel.Controls.Add(this.profileTextBox, 1, 0);
            this.profileTableLayoutPanel.Name = "profileTableLayoutPanel";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // profileTextBox
            // 
            resources.ApplyResources(this.profileTextBox, "profileTextBox");
            this.profileTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.profileTextBox.Name = "profileTextBox";
            this.profileTextBox.ReadOnly = true;
            // 
            // liveTableLayoutPanel
            // 
            resources.ApplyResources(this.liveTableLayoutPanel, "liveTableLayoutPanel");
            this.liveTableLayoutPanel.Controls.Add(this.label12, 0, 0);
            this.liveTableLayoutPanel.Controls.Add(this.liveTextBox, 1, 0);
            this.liveTableLayoutPanel.Name = "liveTableLayoutPanel";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // liveTextBox
            // 
            resources.ApplyResources(this.liveTextBox, "liveTextBox");
            this.liveTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.liveTextBox.Name = "liveTextBox";
            this.liveTextBox.ReadOnly = true;
            // 
            // satellitesTableLayoutPanel
            // 
            resources.ApplyResources(this.satellitesTableLayoutPanel, "satellitesTableLayoutPanel");
            this.satellitesTableLayoutPanel.Controls.Add(this.satellitesTextBox, 1, 0);
            this.satellitesTableLayoutPanel.Controls.Add(this.label14, 0, 0);
            this.satellitesTableLayoutPanel.Name = "satellitesTableLayoutPanel";
            // 
            // satellitesTextBox
            // 
            resources.ApplyResources(this.satellitesTextBox, "satellitesTextBox");
            this.satellitesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.satellitesTextBox.Name = "satellitesTextBox";
            this.satellitesTextBox.ReadOnly = true;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // latitudeTableLayoutPanel
            // 
            resources.ApplyResources(this.latitudeTableLayoutPanel, "latitudeTableLayoutPanel");
            this.latitudeTableLayoutPanel.Controls.Add(this.label4, 0, 0);
            this.latitudeTableLayoutPanel.Controls.Add(this.latitudeLinkLabel, 1, 0);
            this.latitudeTableLayoutPanel.Name = "latitudeTableLayoutPanel";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // latitudeLinkLabel
            // 
            resources.ApplyResources(this.latitudeLinkLabel, "latitudeLinkLabel");
            this.latitudeLinkLabel.Name = "latitudeLinkLabel";
            this.toolTip.SetToolTip(this.latitudeLinkLabel, resources.GetString("latitudeLinkLabel.ToolTip"));
            this.latitudeLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.latitudeLinkLabel_LinkClicked);
            // 
            // longitudeTableLayoutPanel
            // 
            resources.ApplyResources(this.longitudeTableLayoutPanel, "longitudeTableLayoutPanel");
            this.longitudeTableLayoutPanel.Controls.Add(this.label13, 0, 0);
            this.longitudeTableLayoutPanel.Controls.Add(this.longitudeLinkLabel, 1, 0);
            this.longitudeTableLayoutPanel.Name = "longitudeTableLayoutPanel";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // longitudeLinkLabel
            // 
            resources.ApplyResources(this.longitudeLinkLabel, "longitudeLinkLabel");
            this.longitudeLinkLabel.Name = "longitudeLinkLabel";
            this.toolTip.SetToolTip(this.longitudeLinkLabel, resources.GetString("longitudeLinkLabel.ToolTip"));
            this.longitudeLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.longitudeLinkLabel_LinkClicked);
            // 
            // causeTableLayoutPanel
            // 
            resources.ApplyResources(this.causeTableLayoutPanel, "causeTableLayoutPanel");
            this.causeTableLayoutPanel.Controls.Add(this.causeTextBox, 1, 0);
            this.causeTableLayoutPanel.Controls.Add(this.label15, 0, 0);
            this.causeTableLayoutPanel.Name = "causeTableLayoutPanel";
            // 
            // causeTextBox
            // 
            resources.ApplyResources(this.causeTextBox, "causeTextBox");
            this.causeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.causeTextBox.Name = "causeTextBox";
            this.causeTextBox.ReadOnly = true;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // altTableLayoutPanel
            // 
            resources.ApplyResources(this.altTableLayoutPanel, "altTableLayoutPanel");
            this.altTableLayoutPanel.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.altTableLayoutPanel.Controls.Add(this.label16, 0, 0);
            this.altTableLayoutPanel.Controls.Add(this.altTextBox, 1, 0);
            this.altTableLayoutPanel.Name = "altTableLayoutPanel";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label17, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.textBox2, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // altTextBox
            // 
            resources.ApplyResources(this.altTextBox, "altTextBox");
            this.altTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.altTextBox.Name = "altTextBox";
            this.altTextBox.ReadOnly = true;
            // 
            // angleTableLayoutPanel
            // 
            resources.ApplyResources(this.angleTableLayoutPanel, "angleTableLayoutPanel");
            this.angleTableLayoutPanel.Controls.Add(this.tableLayoutPanel6, 0, 1);
            this.angleTableLayoutPanel.Controls.Add(this.label20, 0, 0);
            this.angleTableLayoutPanel.Controls.Add(this.angleTextBox, 1, 0);
            this.angleTableLayoutPanel.Name = "angleTableLayoutPanel";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.label19, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.textBox4, 1, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // textBox4
            // 
            resources.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = true;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // angleTextBox
            // 
            resources.ApplyResources(this.angleTextBox, "angleTextBox");
            this.angleTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.angleTextBox.Name = "angleTextBox";
            this.angleTextBox.ReadOnly = true;
            // 
            // speedTableLayoutPanel
            // 
            resources.ApplyResources(this.speedTableLayoutPanel, "speedTableLayoutPanel");
            this.speedTableLayoutPanel.Controls.Add(this.tableLayoutPanel8, 0, 1);
            this.speedTableLayoutPanel.Controls.Add(this.label22, 0, 0);
            this.speedTableLayoutPanel.Controls.Add(this.speedTextBox, 1, 0);
            this.speedTableLayoutPanel.Name = "speedTableLayoutPanel";
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.label21, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.textBox6, 1, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // textBox6
            // 
            resources.ApplyResources(this.textBox6, "textBox6");
            this.textBox6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox6.Name = "textBox6";
            this.textBox6.ReadOnly = true;
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // speedTextBox
            // 
            resources.ApplyResources(this.speedTextBox, "speedTextBox");
            this.speedTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.speedTextBox.Name = "speedTextBox";
            this.speedTextBox.ReadOnly = true;
            // 
            // usbTableLayoutPanel
            // 
            resources.ApplyResources(this.usbTableLayoutPanel, "usbTableLayoutPanel");
            this.usbTableLayoutPanel.Controls.Add(this.tableLayoutPanel10, 0, 1);
            this.usbTableLayoutPanel.Controls.Add(this.label24, 0, 0);
            this.usbTableLayoutPanel.Controls.Add(this.usbTextBox, 1, 0);
            this.usbTableLayoutPanel.Name = "usbTableLayoutPanel";
            // 
            // tableLayoutPanel10
            // 
            resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10");
            this.tableLayoutPanel10.Controls.Add(this.label23, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.textBox8, 1, 0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // textBox8
            // 
            resources.ApplyResources(this.textBox8, "textBox8");
            this.textBox8.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox8.Name = "textBox8";
            this.textBox8.ReadOnly = true;
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // usbTextBox
            // 
            resources.ApplyResources(this.usbTextBox, "usbTextBox");
            this.usbTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.usbTextBox.Name = "usbTextBox";
            this.usbTextBox.ReadOnly = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.label18, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // textBox3
            // 
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            // 
            // SmsResponsePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "SmsResponsePanel";
            this.flowLayoutPanel.ResumeLayout(false);
            this.idTableLayoutPanel.ResumeLayout(false);
            this.idTableLayoutPanel.PerformLayout();
            this.imeiTableLayoutPanel.ResumeLayout(false);
            this.imeiTableLayoutPanel.PerformLayout();
            this.timeTableLayoutPanel.ResumeLayout(false);
            this.timeTableLayoutPanel.PerformLayout();
            this.operatorTableLayoutPanel.ResumeLayout(false);
            this.operatorTableLayoutPanel.PerformLayout();
            this.cellTableLayoutPanel.ResumeLayout(false);
            this.cellTableLayoutPanel.PerformLayout();
            this.signalTableLayoutPanel.ResumeLayout(false);
            this.signalTableLayoutPanel.PerformLayout();
            this.batteryTableLayoutPanel.ResumeLayout(false);
            this.batteryTableLayoutPanel.PerformLayout();
            this.geofenceTableLayoutPanel.ResumeLayout(false);
            this.geofenceTableLayoutPanel.PerformLayout();
            this.versionTableLayoutPanel.ResumeLayout(false);
            this.versionTableLayoutPanel.PerformLayout();
            this.profileTableLayoutPanel.ResumeLayout(false);
            this.profileTableLayoutPanel.PerformLayout();
            this.liveTableLayoutPanel.ResumeLayout(false);
            this.liveTableLayoutPanel.PerformLayout();
            this.satellitesTableLayoutPanel.ResumeLayout(false);
            this.satellitesTableLayoutPanel.PerformLayout();
            this.latitudeTableLayoutPanel.ResumeLayout(false);
            this.latitudeTableLayoutPanel.PerformLayout();
            this.longitudeTableLayoutPanel.ResumeLayout(false);
            this.longitudeTableLayoutPanel.PerformLayout();
            this.causeTableLayoutPanel.ResumeLayout(false);
            this.causeTableLayoutPanel.PerformLayout();
            this.altTableLayoutPanel.ResumeLayout(false);
            this.altTableLayoutPanel.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.angleTableLayoutPanel.ResumeLayout(false);
            this.angleTableLayoutPanel.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.speedTableLayoutPanel.ResumeLayout(false);
            this.speedTableLayoutPanel.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.usbTableLayoutPanel.ResumeLayout(false);
            this.usbTableLayoutPanel.PerformLayout();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel idTableLayoutPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox idTextBox;
        private System.Windows.Forms.TableLayoutPanel imeiTableLayoutPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox imeiTextBox;
        private System.Windows.Forms.TableLayoutPanel timeTableLayoutPanel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox timeTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel operatorTableLayoutPanel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox operatorTextBox;
        private System.Windows.Forms.TableLayoutPanel cellTableLayoutPanel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox cellTextBox;
        private System.Windows.Forms.TableLayoutPanel signalTableLayoutPanel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TableLayoutPanel batteryTableLayoutPanel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TableLayoutPanel geofenceTableLayoutPanel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox geofenceTextBox;
        private System.Windows.Forms.TableLayoutPanel versionTableLayoutPanel;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox versionTextBox;
        private System.Windows.Forms.TableLayoutPanel profileTableLayoutPanel;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox profileTextBox;
        private System.Windows.Forms.TableLayoutPanel liveTableLayoutPanel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox liveTextBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox satellitesTextBox;
        private System.Windows.Forms.ProgressBar batteryProgressBar;
        private System.Windows.Forms.ProgressBar signalProgressBar;
        private System.Windows.Forms.LinkLabel latitudeLinkLabel;
        private System.Windows.Forms.LinkLabel longitudeLinkLabel;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TableLayoutPanel latitudeTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel longitudeTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel satellitesTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel causeTableLayoutPanel;
        private System.Windows.Forms.TextBox causeTextBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TableLayoutPanel altTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox altTextBox;
        private System.Windows.Forms.TableLayoutPanel angleTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox angleTextBox;
        private System.Windows.Forms.TableLayoutPanel speedTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox speedTextBox;
        private System.Windows.Forms.TableLayoutPanel usbTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox usbTextBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox textBox3;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.ComponentModel.BackgroundWorker backgroundWorker3;
        private System.ComponentModel.BackgroundWorker backgroundWorker4;
    }
}
