namespace GH1x00Configurator.GUI
{
	partial class OptionsForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage gpsSerialPortOptionsTabPage;
		private System.Windows.Forms.TabPage trackOptionsTabPage;
		private System.Windows.Forms.CheckBox connectPushpinsCheckBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown trackLineWidthNumericUpDown;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.GroupBox groupBox2;
		private Com.Windows.Forms.ColorPicker trackLineColorPicker;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TrackBar trackLineOpacityTrackBar;
		private System.Windows.Forms.Label label20;
		private SerialPortOptionsUserControl gpsSerialPortOptionsUserControl;
		private System.Windows.Forms.TabPage gsmModemOptionsTabPage;
		private SerialPortOptionsUserControl gsmModemSerialPortOptionsUserControl;
		private System.Windows.Forms.TabPage geoFenceOptionsTabPage;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TrackBar geoFenceLineOpacityTrackBar;
		private System.Windows.Forms.CheckBox showGeoFenceThicknessCheckBox;
		private System.Windows.Forms.Label label13;
		private Com.Windows.Forms.ColorPicker geofencingZoneLineColorPicker;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown geofencingZoneLineWidthNumericUpDown;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TabPage smsTabPage;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.CheckBox moveSmsToComputerCheckBox;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.RadioButton smsNotificationAllwaysRadioButton;
		private System.Windows.Forms.RadioButton smsNotificationNotActiveRadioButton;
		private System.Windows.Forms.CheckBox smsNotificationCheckBox;
		private System.Windows.Forms.RadioButton moveSmsAskRadioButton;
		private System.Windows.Forms.RadioButton moveSmsAllRadioButton;
		private System.Windows.Forms.CheckBox smsPopupOnAlarmCheckbox;
		private System.Windows.Forms.CheckBox smsPlaySoundCheckbox;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Button playSmsAlarmSoundFile;
		private System.Windows.Forms.Button browseSmsAlarmSoundFileButton;
		private System.Windows.Forms.TextBox smsAlarmSoundFileTextBox;
		private System.Windows.Forms.ToolTip toolTipTZ;
		private System.Windows.Forms.TabPage generalOptionsTabPage;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox languageComboBox;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.CheckBox minimizeToTrayCheckBox;
		private System.Windows.Forms.CheckBox autoConnectModemCheckBox;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.generalOptionsTabPage = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.languageComboBox = new System.Windows.Forms.ComboBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.minimizeToTrayCheckBox = new System.Windows.Forms.CheckBox();
			this.autoConnectModemCheckBox = new System.Windows.Forms.CheckBox();
			this.smsTabPage = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.moveSmsAllRadioButton = new System.Windows.Forms.RadioButton();
			this.moveSmsAskRadioButton = new System.Windows.Forms.RadioButton();
			this.label18 = new System.Windows.Forms.Label();
			this.moveSmsToComputerCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.playSmsAlarmSoundFile = new System.Windows.Forms.Button();
			this.browseSmsAlarmSoundFileButton = new System.Windows.Forms.Button();
			this.smsAlarmSoundFileTextBox = new System.Windows.Forms.TextBox();
			this.smsPopupOnAlarmCheckbox = new System.Windows.Forms.CheckBox();
			this.smsPlaySoundCheckbox = new System.Windows.Forms.CheckBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.smsNotificationCheckBox = new System.Windows.Forms.CheckBox();
			this.smsNotificationNotActiveRadioButton = new System.Windows.Forms.RadioButton();
			this.smsNotificationAllwaysRadioButton = new System.Windows.Forms.RadioButton();
			this.trackOptionsTabPage = new System.Windows.Forms.TabPage();
			this.label20 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.trackLineOpacityTrackBar = new System.Windows.Forms.TrackBar();
			this.label12 = new System.Windows.Forms.Label();
			this.trackLineColorPicker = new Com.Windows.Forms.ColorPicker();
			this.connectPushpinsCheckBox = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.trackLineWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label9 = new System.Windows.Forms.Label();
			this.geoFenceOptionsTabPage = new System.Windows.Forms.TabPage();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.geoFenceLineOpacityTrackBar = new System.Windows.Forms.TrackBar();
			this.showGeoFenceThicknessCheckBox = new System.Windows.Forms.CheckBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.geofencingZoneLineWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.geofencingZoneLineColorPicker = new Com.Windows.Forms.ColorPicker();
			this.gpsSerialPortOptionsTabPage = new System.Windows.Forms.TabPage();
			this.gpsSerialPortOptionsUserControl = new SerialPortOptionsUserControl();
			this.gsmModemOptionsTabPage = new System.Windows.Forms.TabPage();
			this.gsmModemSerialPortOptionsUserControl = new SerialPortOptionsUserControl();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.toolTipTZ = new System.Windows.Forms.ToolTip(this.components);
			this.tabControl.SuspendLayout();
			this.generalOptionsTabPage.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.smsTabPage.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.trackOptionsTabPage.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackLineOpacityTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackLineWidthNumericUpDown)).BeginInit();
			this.geoFenceOptionsTabPage.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.geoFenceLineOpacityTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.geofencingZoneLineWidthNumericUpDown)).BeginInit();
			this.gpsSerialPortOptionsTabPage.SuspendLayout();
			this.gsmModemOptionsTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Image = global::GH1x00Configurator.Properties.Resources.ok;
			this.okButton.Name = "okButton";
			this.toolTipTZ.SetToolTip(this.okButton, resources.GetString("okButton.ToolTip"));
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.CausesValidation = false;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Image = global::GH1x00Configurator.Properties.Resources.cancel1;
			this.cancelButton.Name = "cancelButton";
			this.toolTipTZ.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// tabControl
			// 
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Controls.Add(this.generalOptionsTabPage);
			this.tabControl.Controls.Add(this.smsTabPage);
			this.tabControl.Controls.Add(this.trackOptionsTabPage);
			this.tabControl.Controls.Add(this.geoFenceOptionsTabPage);
			this.tabControl.Controls.Add(this.gpsSerialPortOptionsTabPage);
			this.tabControl.Controls.Add(this.gsmModemOptionsTabPage);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.toolTipTZ.SetToolTip(this.tabControl, resources.GetString("tabControl.ToolTip"));
			// 
			// generalOptionsTabPage
			// 
			resources.ApplyResources(this.generalOptionsTabPage, "generalOptionsTabPage");
			this.generalOptionsTabPage.Controls.Add(this.tableLayoutPanel1);
			this.generalOptionsTabPage.Name = "generalOptionsTabPage";
			this.toolTipTZ.SetToolTip(this.generalOptionsTabPage, resources.GetString("generalOptionsTabPage.ToolTip"));
			this.generalOptionsTabPage.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.groupBox3, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.groupBox4, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.groupBox8, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.toolTipTZ.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.tableLayoutPanel3);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			this.toolTipTZ.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.radioButton1, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.radioButton3, 4, 0);
			this.tableLayoutPanel3.Controls.Add(this.radioButton2, 2, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.toolTipTZ.SetToolTip(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.ToolTip"));
			// 
			// radioButton1
			// 
			resources.ApplyResources(this.radioButton1, "radioButton1");
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.TabStop = true;
			this.toolTipTZ.SetToolTip(this.radioButton1, resources.GetString("radioButton1.ToolTip"));
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// radioButton3
			// 
			resources.ApplyResources(this.radioButton3, "radioButton3");
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.TabStop = true;
			this.toolTipTZ.SetToolTip(this.radioButton3, resources.GetString("radioButton3.ToolTip"));
			this.radioButton3.UseVisualStyleBackColor = true;
			// 
			// radioButton2
			// 
			resources.ApplyResources(this.radioButton2, "radioButton2");
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.TabStop = true;
			this.toolTipTZ.SetToolTip(this.radioButton2, resources.GetString("radioButton2.ToolTip"));
			this.radioButton2.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Controls.Add(this.label4);
			this.groupBox4.Controls.Add(this.label2);
			this.groupBox4.Controls.Add(this.languageComboBox);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			this.toolTipTZ.SetToolTip(this.groupBox4, resources.GetString("groupBox4.ToolTip"));
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.toolTipTZ.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.toolTipTZ.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			// 
			// languageComboBox
			// 
			resources.ApplyResources(this.languageComboBox, "languageComboBox");
			this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.languageComboBox.FormattingEnabled = true;
			this.languageComboBox.Name = "languageComboBox";
			this.toolTipTZ.SetToolTip(this.languageComboBox, resources.GetString("languageComboBox.ToolTip"));
			// 
			// groupBox8
			// 
			resources.ApplyResources(this.groupBox8, "groupBox8");
			this.groupBox8.Controls.Add(this.minimizeToTrayCheckBox);
			this.groupBox8.Controls.Add(this.autoConnectModemCheckBox);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.TabStop = false;
			this.toolTipTZ.SetToolTip(this.groupBox8, resources.GetString("groupBox8.ToolTip"));
			// 
			// minimizeToTrayCheckBox
			// 
			resources.ApplyResources(this.minimizeToTrayCheckBox, "minimizeToTrayCheckBox");
			this.minimizeToTrayCheckBox.Name = "minimizeToTrayCheckBox";
			this.toolTipTZ.SetToolTip(this.minimizeToTrayCheckBox, resources.GetString("minimizeToTrayCheckBox.ToolTip"));
			this.minimizeToTrayCheckBox.UseVisualStyleBackColor = true;
			// 
			// autoConnectModemCheckBox
			// 
			resources.ApplyResources(this.autoConnectModemCheckBox, "autoConnectModemCheckBox");
			this.autoConnectModemCheckBox.Name = "autoConnectModemCheckBox";
			this.toolTipTZ.SetToolTip(this.autoConnectModemCheckBox, resources.GetString("autoConnectModemCheckBox.ToolTip"));
			this.autoConnectModemCheckBox.UseVisualStyleBackColor = true;
			// 
			// smsTabPage
			// 
			resources.ApplyResources(this.smsTabPage, "smsTabPage");
			this.smsTabPage.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.smsTabPage.Controls.Add(this.tableLayoutPanel2);
			this.smsTabPage.Name = "smsTabPage";
			this.toolTipTZ.SetToolTip(this.smsTabPage, resources.GetString("smsTabPage.ToolTip"));
			this.smsTabPage.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.groupBox5, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.groupBox7, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.groupBox6, 0, 1);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.toolTipTZ.SetToolTip(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTip"));
			// 
			// groupBox5
			// 
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Controls.Add(this.moveSmsAllRadioButton);
			this.groupBox5.Controls.Add(this.moveSmsAskRadioButton);
			this.groupBox5.Controls.Add(this.label18);
			this.groupBox5.Controls.Add(this.moveSmsToComputerCheckBox);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			this.toolTipTZ.SetToolTip(this.groupBox5, resources.GetString("groupBox5.ToolTip"));
			// 
			// moveSmsAllRadioButton
			// 
			resources.ApplyResources(this.moveSmsAllRadioButton, "moveSmsAllRadioButton");
			this.moveSmsAllRadioButton.Name = "moveSmsAllRadioButton";
			this.moveSmsAllRadioButton.TabStop = true;
			this.toolTipTZ.SetToolTip(this.moveSmsAllRadioButton, resources.GetString("moveSmsAllRadioButton.ToolTip"));
			this.moveSmsAllRadioButton.UseVisualStyleBackColor = true;
			// 
			// moveSmsAskRadioButton
			// 
			resources.ApplyResources(this.moveSmsAskRadioButton, "moveSmsAskRadioButton");
			this.moveSmsAskRadioButton.Name = "moveSmsAskRadioButton";
			this.moveSmsAskRadioButton.TabStop = true;
			this.toolTipTZ.SetToolTip(this.moveSmsAskRadioButton, resources.GetString("moveSmsAskRadioButton.ToolTip"));
			this.moveSmsAskRadioButton.UseVisualStyleBackColor = true;
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			this.toolTipTZ.SetToolTip(this.label18, resources.GetString("label18.ToolTip"));
			// 
			// moveSmsToComputerCheckBox
			// 
			resources.ApplyResources(this.moveSmsToComputerCheckBox, "moveSmsToComputerCheckBox");
			this.moveSmsToComputerCheckBox.Name = "moveSmsToComputerCheckBox";
			this.toolTipTZ.SetToolTip(this.moveSmsToComputerCheckBox, resources.GetString("moveSmsToComputerCheckBox.ToolTip"));
			this.moveSmsToComputerCheckBox.UseVisualStyleBackColor = true;
			this.moveSmsToComputerCheckBox.CheckedChanged += new System.EventHandler(this.moveSmsToComputerCheckBox_CheckedChanged);
			// 
			// groupBox7
			// 
			resources.ApplyResources(this.groupBox7, "groupBox7");
			this.groupBox7.Controls.Add(this.playSmsAlarmSoundFile);
			this.groupBox7.Controls.Add(this.browseSmsAlarmSoundFileButton);
			this.groupBox7.Controls.Add(this.smsAlarmSoundFileTextBox);
			this.groupBox7.Controls.Add(this.smsPopupOnAlarmCheckbox);
			this.groupBox7.Controls.Add(this.smsPlaySoundCheckbox);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.TabStop = false;
			this.toolTipTZ.SetToolTip(this.groupBox7, resources.GetString("groupBox7.ToolTip"));
			// 
			// playSmsAlarmSoundFile
			// 
			resources.ApplyResources(this.playSmsAlarmSoundFile, "playSmsAlarmSoundFile");
			this.playSmsAlarmSoundFile.Image = global::GH1x00Configurator.Properties.Resources.play;
			this.playSmsAlarmSoundFile.Name = "playSmsAlarmSoundFile";
			this.toolTipTZ.SetToolTip(this.playSmsAlarmSoundFile, resources.GetString("playSmsAlarmSoundFile.ToolTip"));
			this.playSmsAlarmSoundFile.UseVisualStyleBackColor = true;
			this.playSmsAlarmSoundFile.Click += new System.EventHandler(this.playSmsAlarmSoundFile_Click);
			// 
			// browseSmsAlarmSoundFileButton
			// 
			resources.ApplyResources(this.browseSmsAlarmSoundFileButton, "browseSmsAlarmSoundFileButton");
			this.browseSmsAlarmSoundFileButton.Name = "browseSmsAlarmSoundFileButton";
			this.toolTipTZ.SetToolTip(this.browseSmsAlarmSoundFileButton, resources.GetString("browseSmsAlarmSoundFileButton.ToolTip"));
			this.browseSmsAlarmSoundFileButton.UseVisualStyleBackColor = true;
			this.browseSmsAlarmSoundFileButton.Click += new System.EventHandler(this.browseSmsAlarmSoundFileButton_Click);
			// 
			// smsAlarmSoundFileTextBox
			// 
			resources.ApplyResources(this.smsAlarmSoundFileTextBox, "smsAlarmSoundFileTextBox");
			this.smsAlarmSoundFileTextBox.Name = "smsAlarmSoundFileTextBox";
			this.smsAlarmSoundFileTextBox.ReadOnly = true;
			this.toolTipTZ.SetToolTip(this.smsAlarmSoundFileTextBox, resources.GetString("smsAlarmSoundFileTextBox.ToolTip"));
			this.smsAlarmSoundFileTextBox.TextChanged += new System.EventHandler(this.smsAlarmSoundFileTextBox_TextChanged);
			// 
			// smsPopupOnAlarmCheckbox
			// 
			resources.ApplyResources(this.smsPopupOnAlarmCheckbox, "smsPopupOnAlarmCheckbox");
			this.smsPopupOnAlarmCheckbox.Name = "smsPopupOnAlarmCheckbox";
			this.toolTipTZ.SetToolTip(this.smsPopupOnAlarmCheckbox, resources.GetString("smsPopupOnAlarmCheckbox.ToolTip"));
			this.smsPopupOnAlarmCheckbox.UseVisualStyleBackColor = true;
			// 
			// smsPlaySoundCheckbox
			// 
			resources.ApplyResources(this.smsPlaySoundCheckbox, "smsPlaySoundCheckbox");
			this.smsPlaySoundCheckbox.Name = "smsPlaySoundCheckbox";
			this.toolTipTZ.SetToolTip(this.smsPlaySoundCheckbox, resources.GetString("smsPlaySoundCheckbox.ToolTip"));
			this.smsPlaySoundCheckbox.UseVisualStyleBackColor = true;
			this.smsPlaySoundCheckbox.CheckedChanged += new System.EventHandler(this.smsPlaySoundCheckbox_CheckedChanged);
			// 
			// groupBox6
			// 
			resources.ApplyResources(this.groupBox6, "groupBox6");
			this.groupBox6.Controls.Add(this.smsNotificationCheckBox);
			this.groupBox6.Controls.Add(this.smsNotificationNotActiveRadioButton);
			this.groupBox6.Controls.Add(this.smsNotificationAllwaysRadioButton);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.TabStop = false;
			this.toolTipTZ.SetToolTip(this.groupBox6, resources.GetString("groupBox6.ToolTip"));
			// 
			// smsNotificationCheckBox
			// 
			resources.ApplyResources(this.smsNotificationCheckBox, "smsNotificationCheckBox");
			this.smsNotificationCheckBox.Name = "smsNotificationCheckBox";
			this.toolTipTZ.SetToolTip(this.smsNotificationCheckBox, resources.GetString("smsNotificationCheckBox.ToolTip"));
			this.smsNotificationCheckBox.UseVisualStyleBackColor = true;
			this.smsNotificationCheckBox.CheckedChanged += new System.EventHandler(this.smsNotificationCheckBox_CheckedChanged);
			// 
			// smsNotificationNotActiveRadioButton
			// 
			resources.ApplyResources(this.smsNotificationNotActiveRadioButton, "smsNotificationNotActiveRadioButton");
			this.smsNotificationNotActiveRadioButton.Name = "smsNotificationNotActiveRadioButton";
			this.smsNotificationNotActiveRadioButton.TabStop = true;
			this.toolTipTZ.SetToolTip(this.smsNotificationNotActiveRadioButton, resources.GetString("smsNotificationNotActiveRadioButton.ToolTip"));
			this.smsNotificationNotActiveRadioButton.UseVisualStyleBackColor = true;
			// 
			// smsNotificationAllwaysRadioButton
			// 
			resources.ApplyResources(this.smsNotificationAllwaysRadioButton, "smsNotificationAllwaysRadioButton");
			this.smsNotificationAllwaysRadioButton.Name = "smsNotificationAllwaysRadioButton";
			this.smsNotificationAllwaysRadioButton.TabStop = true;
			this.toolTipTZ.SetToolTip(this.smsNotificationAllwaysRadioButton, resources.GetString("smsNotificationAllwaysRadioButton.ToolTip"));
			this.smsNotificationAllwaysRadioButton.UseVisualStyleBackColor = true;
			// 
			// trackOptionsTabPage
			// 
			resources.ApplyResources(this.trackOptionsTabPage, "trackOptionsTabPage");
			this.trackOptionsTabPage.Controls.Add(this.label20);
			this.trackOptionsTabPage.Controls.Add(this.groupBox2);
			this.trackOptionsTabPage.Name = "trackOptionsTabPage";
			this.toolTipTZ.SetToolTip(this.trackOptionsTabPage, resources.GetString("trackOptionsTabPage.ToolTip"));
			this.trackOptionsTabPage.UseVisualStyleBackColor = true;
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			this.toolTipTZ.SetToolTip(this.label20, resources.GetString("label20.ToolTip"));
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.label17);
			this.groupBox2.Controls.Add(this.trackLineOpacityTrackBar);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.trackLineColorPicker);
			this.groupBox2.Controls.Add(this.connectPushpinsCheckBox);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.trackLineWidthNumericUpDown);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			this.toolTipTZ.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			this.toolTipTZ.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			this.toolTipTZ.SetToolTip(this.label17, resources.GetString("label17.ToolTip"));
			// 
			// trackLineOpacityTrackBar
			// 
			resources.ApplyResources(this.trackLineOpacityTrackBar, "trackLineOpacityTrackBar");
			this.trackLineOpacityTrackBar.Name = "trackLineOpacityTrackBar";
			this.toolTipTZ.SetToolTip(this.trackLineOpacityTrackBar, resources.GetString("trackLineOpacityTrackBar.ToolTip"));
			this.trackLineOpacityTrackBar.Value = 5;
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			this.toolTipTZ.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
			// 
			// trackLineColorPicker
			// 
			resources.ApplyResources(this.trackLineColorPicker, "trackLineColorPicker");
			this.trackLineColorPicker.BackColor = System.Drawing.SystemColors.Window;
			this.trackLineColorPicker.Context = null;
			this.trackLineColorPicker.ForeColor = System.Drawing.SystemColors.WindowText;
			this.trackLineColorPicker.Name = "trackLineColorPicker";
			this.trackLineColorPicker.ReadOnly = false;
			this.toolTipTZ.SetToolTip(this.trackLineColorPicker, resources.GetString("trackLineColorPicker.ToolTip"));
			this.trackLineColorPicker.Value = System.Drawing.Color.White;
			// 
			// connectPushpinsCheckBox
			// 
			resources.ApplyResources(this.connectPushpinsCheckBox, "connectPushpinsCheckBox");
			this.connectPushpinsCheckBox.Name = "connectPushpinsCheckBox";
			this.toolTipTZ.SetToolTip(this.connectPushpinsCheckBox, resources.GetString("connectPushpinsCheckBox.ToolTip"));
			this.connectPushpinsCheckBox.UseVisualStyleBackColor = true;
			this.connectPushpinsCheckBox.CheckedChanged += new System.EventHandler(this.connectPushpinsCheckBox_CheckedChanged);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			this.toolTipTZ.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
			// 
			// trackLineWidthNumericUpDown
			// 
			resources.ApplyResources(this.trackLineWidthNumericUpDown, "trackLineWidthNumericUpDown");
			this.trackLineWidthNumericUpDown.Name = "trackLineWidthNumericUpDown";
			this.toolTipTZ.SetToolTip(this.trackLineWidthNumericUpDown, resources.GetString("trackLineWidthNumericUpDown.ToolTip"));
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			this.toolTipTZ.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
			// 
			// geoFenceOptionsTabPage
			// 
			resources.ApplyResources(this.geoFenceOptionsTabPage, "geoFenceOptionsTabPage");
			this.geoFenceOptionsTabPage.Controls.Add(this.label3);
			this.geoFenceOptionsTabPage.Controls.Add(this.groupBox1);
			this.geoFenceOptionsTabPage.Name = "geoFenceOptionsTabPage";
			this.toolTipTZ.SetToolTip(this.geoFenceOptionsTabPage, resources.GetString("geoFenceOptionsTabPage.ToolTip"));
			this.geoFenceOptionsTabPage.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.toolTipTZ.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.geoFenceLineOpacityTrackBar);
			this.groupBox1.Controls.Add(this.showGeoFenceThicknessCheckBox);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.geofencingZoneLineWidthNumericUpDown);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.geofencingZoneLineColorPicker);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this.toolTipTZ.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.toolTipTZ.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			this.toolTipTZ.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			this.toolTipTZ.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
			// 
			// geoFenceLineOpacityTrackBar
			// 
			resources.ApplyResources(this.geoFenceLineOpacityTrackBar, "geoFenceLineOpacityTrackBar");
			this.geoFenceLineOpacityTrackBar.Name = "geoFenceLineOpacityTrackBar";
			this.toolTipTZ.SetToolTip(this.geoFenceLineOpacityTrackBar, resources.GetString("geoFenceLineOpacityTrackBar.ToolTip"));
			this.geoFenceLineOpacityTrackBar.Value = 5;
			// 
			// showGeoFenceThicknessCheckBox
			// 
			resources.ApplyResources(this.showGeoFenceThicknessCheckBox, "showGeoFenceThicknessCheckBox");
			this.showGeoFenceThicknessCheckBox.Name = "showGeoFenceThicknessCheckBox";
			this.toolTipTZ.SetToolTip(this.showGeoFenceThicknessCheckBox, resources.GetString("showGeoFenceThicknessCheckBox.ToolTip"));
			this.showGeoFenceThicknessCheckBox.UseVisualStyleBackColor = true;
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			this.toolTipTZ.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			this.toolTipTZ.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
			// 
			// geofencingZoneLineWidthNumericUpDown
			// 
			resources.ApplyResources(this.geofencingZoneLineWidthNumericUpDown, "geofencingZoneLineWidthNumericUpDown");
			this.geofencingZoneLineWidthNumericUpDown.Name = "geofencingZoneLineWidthNumericUpDown";
			this.toolTipTZ.SetToolTip(this.geofencingZoneLineWidthNumericUpDown, resources.GetString("geofencingZoneLineWidthNumericUpDown.ToolTip"));
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			this.toolTipTZ.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
			// 
			// geofencingZoneLineColorPicker
			// 
			resources.ApplyResources(this.geofencingZoneLineColorPicker, "geofencingZoneLineColorPicker");
			this.geofencingZoneLineColorPicker.BackColor = System.Drawing.SystemColors.Window;
			this.geofencingZoneLineColorPicker.Context = null;
			this.geofencingZoneLineColorPicker.ForeColor = System.Drawing.SystemColors.WindowText;
			this.geofencingZoneLineColorPicker.Name = "geofencingZoneLineColorPicker";
			this.geofencingZoneLineColorPicker.ReadOnly = false;
			this.toolTipTZ.SetToolTip(this.geofencingZoneLineColorPicker, resources.GetString("geofencingZoneLineColorPicker.ToolTip"));
			this.geofencingZoneLineColorPicker.Value = System.Drawing.Color.White;
			// 
			// gpsSerialPortOptionsTabPage
			// 
			resources.ApplyResources(this.gpsSerialPortOptionsTabPage, "gpsSerialPortOptionsTabPage");
			this.gpsSerialPortOptionsTabPage.Controls.Add(this.gpsSerialPortOptionsUserControl);
			this.gpsSerialPortOptionsTabPage.Name = "gpsSerialPortOptionsTabPage";
			this.toolTipTZ.SetToolTip(this.gpsSerialPortOptionsTabPage, resources.GetString("gpsSerialPortOptionsTabPage.ToolTip"));
			this.gpsSerialPortOptionsTabPage.UseVisualStyleBackColor = true;
			// 
			// gpsSerialPortOptionsUserControl
			// 
			resources.ApplyResources(this.gpsSerialPortOptionsUserControl, "gpsSerialPortOptionsUserControl");
			this.gpsSerialPortOptionsUserControl.BaudRateEnabled = false;
			this.gpsSerialPortOptionsUserControl.DataBitsEnabled = false;
			this.gpsSerialPortOptionsUserControl.FlowControlEnabled = false;
			this.gpsSerialPortOptionsUserControl.HandshakeEnabled = false;
			this.gpsSerialPortOptionsUserControl.Name = "gpsSerialPortOptionsUserControl";
			this.gpsSerialPortOptionsUserControl.ParityEnabled = false;
			this.gpsSerialPortOptionsUserControl.SaveSettings = false;
			this.gpsSerialPortOptionsUserControl.SettingsKey = "GpsSerialPortOptions";
			this.gpsSerialPortOptionsUserControl.StopBitsEnabled = false;
			this.gpsSerialPortOptionsUserControl.TimeoutEnabled = true;
			this.toolTipTZ.SetToolTip(this.gpsSerialPortOptionsUserControl, resources.GetString("gpsSerialPortOptionsUserControl.ToolTip"));
			// 
			// gsmModemOptionsTabPage
			// 
			resources.ApplyResources(this.gsmModemOptionsTabPage, "gsmModemOptionsTabPage");
			this.gsmModemOptionsTabPage.Controls.Add(this.gsmModemSerialPortOptionsUserControl);
			this.gsmModemOptionsTabPage.Name = "gsmModemOptionsTabPage";
			this.toolTipTZ.SetToolTip(this.gsmModemOptionsTabPage, resources.GetString("gsmModemOptionsTabPage.ToolTip"));
			this.gsmModemOptionsTabPage.UseVisualStyleBackColor = true;
			// 
			// gsmModemSerialPortOptionsUserControl
			// 
			resources.ApplyResources(this.gsmModemSerialPortOptionsUserControl, "gsmModemSerialPortOptionsUserControl");
			this.gsmModemSerialPortOptionsUserControl.BaudRateEnabled = true;
			this.gsmModemSerialPortOptionsUserControl.DataBitsEnabled = true;
			this.gsmModemSerialPortOptionsUserControl.FlowControlEnabled = true;
			this.gsmModemSerialPortOptionsUserControl.HandshakeEnabled = true;
			this.gsmModemSerialPortOptionsUserControl.Name = "gsmModemSerialPortOptionsUserControl";
			this.gsmModemSerialPortOptionsUserControl.ParityEnabled = true;
			this.gsmModemSerialPortOptionsUserControl.SaveSettings = true;
			this.gsmModemSerialPortOptionsUserControl.SettingsKey = "GsmModemSerialPortOptions";
			this.gsmModemSerialPortOptionsUserControl.StopBitsEnabled = true;
			this.gsmModemSerialPortOptionsUserControl.TimeoutEnabled = true;
			this.toolTipTZ.SetToolTip(this.gsmModemSerialPortOptionsUserControl, resources.GetString("gsmModemSerialPortOptionsUserControl.ToolTip"));
			// 
			// colorDialog
			// 
			this.colorDialog.AllowFullOpen = false;
			this.colorDialog.SolidColorOnly = true;
			// 
			// toolTipTZ
			// 
			this.toolTipTZ.AutomaticDelay = 100;
			// 
			// OptionsForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.toolTipTZ.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.tabControl.ResumeLayout(false);
			this.generalOptionsTabPage.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.smsTabPage.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.trackOptionsTabPage.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackLineOpacityTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackLineWidthNumericUpDown)).EndInit();
			this.geoFenceOptionsTabPage.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.geoFenceLineOpacityTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.geofencingZoneLineWidthNumericUpDown)).EndInit();
			this.gpsSerialPortOptionsTabPage.ResumeLayout(false);
			this.gsmModemOptionsTabPage.ResumeLayout(false);
			((System.Configuration.IPersistComponentSettings)(this.gsmModemSerialPortOptionsUserControl)).LoadComponentSettings();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
