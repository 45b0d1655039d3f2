/*
 * Shows the application's options dialog. On construction it copies current values from the shared
 * AppConfig.Default into the controls and, when OK is pressed, writes each group of settings back
 * and saves the configuration once more. Check-box handlers keep dependent radio buttons and
 * buttons enabled only while their parent option is on. The SMS, track and geofence pages are
 * built but then taken out of the tab control, so only the general, GPS port and modem port tabs
 * are shown; the SMS controls are still loaded and saved. A language change sets a flag that makes
 * OK offer an application restart, and a separate handler tests network reach to a fixed host.
 */
namespace GH1x00Configurator.GUI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Media;
    using System.Windows.Forms;
    using GH1x00Configurator.Common;
    using GH1x00Configurator.Common.Config;
    using GH1x00Configurator.Properties;
    using GH1x00Configurator.GUI;
    using GH1x00Configurator.Common.GUI;
    using Jalterex.Windows.Forms;
    using Jalterex.Localization;
    using System.Reflection;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;

    /// <summary>
    /// Modal dialog that closes with OK only through okButton_Click, which sets DialogResult, while
    /// the cancel button closes it through its own DialogResult without saving anything.
    /// </summary>
    public class OptionsForm : Form
    {
        private Button okButton;
        private Button cancelButton;
        private TabControl tabControl;
        private TabPage gpsSerialPortOptionsTabPage;
        private TabPage trackOptionsTabPage;
        private CheckBox connectPushpinsCheckBox;
        private Label label8;
        private NumericUpDown trackLineWidthNumericUpDown;
        private Label label9;
        private ColorDialog colorDialog;
        private GroupBox groupBox2;
        private Com.Windows.Forms.ColorPicker trackLineColorPicker;
        private Label label12;
        private Label label16;
        private Label label17;
        private TrackBar trackLineOpacityTrackBar;
        private Label label20;
        private SerialPortOptionsUserControl gpsSerialPortOptionsUserControl;
        private TabPage gsmModemOptionsTabPage;
        private SerialPortOptionsUserControl gsmModemSerialPortOptionsUserControl;
        private TabPage geoFenceOptionsTabPage;
        private GroupBox groupBox1;
        private Label label15;
        private Label label14;
        private TrackBar geoFenceLineOpacityTrackBar;
        private CheckBox showGeoFenceThicknessCheckBox;
        private Label label13;
        private Com.Windows.Forms.ColorPicker geofencingZoneLineColorPicker;
        private Label label10;
        private NumericUpDown geofencingZoneLineWidthNumericUpDown;
        private Label label11;
        private Label label3;
        private Label label5;
        private TabPage smsTabPage;
        private GroupBox groupBox5;
        private Label label18;
        private CheckBox moveSmsToComputerCheckBox;
        private GroupBox groupBox6;
        private RadioButton smsNotificationAllwaysRadioButton;
        private RadioButton smsNotificationNotActiveRadioButton;
        private CheckBox smsNotificationCheckBox;
        private RadioButton moveSmsAskRadioButton;
        private RadioButton moveSmsAllRadioButton;
        private CheckBox smsPopupOnAlarmCheckbox;
        private CheckBox smsPlaySoundCheckbox;
        private GroupBox groupBox7;
        private Button playSmsAlarmSoundFile;
        private Button browseSmsAlarmSoundFileButton;
        private TextBox smsAlarmSoundFileTextBox;
        private ToolTip toolTipTZ;
        private TabPage generalOptionsTabPage;
        private GroupBox groupBox3;
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private GroupBox groupBox4;
        private Label label4;
        private Label label2;
        private ComboBox languageComboBox;
        private GroupBox groupBox8;
        private CheckBox minimizeToTrayCheckBox;
        private CheckBox autoConnectModemCheckBox;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private GroupBox groupBox9;
        private CheckBox agpsUpdateCheckBox;

        /// <summary>
        /// Logger for this type, used to record sound preview failures.
        /// </summary>
        private Jalterex.Logging.ILog _logger;
        private IContainer components = null;
        /// <summary>
        /// One player, created in the constructor, reused for every preview of the chosen SMS event
        /// sound.
        /// </summary>
        private SoundPlayer _soundPlayer;
        private double previousTimeOffset = double.NaN;
        /// <summary>
        /// Set only by saveLanguageConfig when the chosen culture differs from the stored one, and
        /// read by okButton_Click to decide whether to offer a restart; nothing here resets it for
        /// this instance.
        /// </summary>
        private bool willTakeEffectAfterRestart;
        /// <summary>
        /// Most recently constructed form, assigned at the end of the constructor, so Instance
        /// returns null until one has been built.
        /// </summary>
        private static OptionsForm instance;

        public OptionsForm()
        {
            // Controls must exist before the Initialize helpers below write config values into
            // them.
            InitializeComponent();
            _logger = Jalterex.Logging.LogManager.GetLogger(this.GetType());
            _soundPlayer = new SoundPlayer();
            // Runs while all six tab pages are still in the tab control, so every page gets its
            // back color setting before three are removed.
            this.InitializeUI();
            this.InitializeMapOptions();
            this.InitializeTimeOptions();
            this.InitializeLangugeOptions();
            this.InitializeSmsOptions();
            this.InitializeMiscOptions();
            this.InitializeAgpsOption();
            instance = this;
            // Removing these pages hides them, but their controls stay alive, so saveSmsConfig
            // still writes whatever values InitializeSmsOptions loaded into them.
            tabControl.Controls.Remove(smsTabPage);
            tabControl.Controls.Remove(trackOptionsTabPage);
            tabControl.Controls.Remove(geoFenceOptionsTabPage);
        }

        public event SaveTime SaveTime_OK;

        private void InitializeUI()
        {
            // Clears UseVisualStyleBackColor on each page that the tab control holds at this
            // point.
            for (int i = 0; i < this.tabControl.TabCount; i++)
            {
                this.tabControl.TabPages[i].UseVisualStyleBackColor = false;
            }
        }

        private void InitializeMiscOptions()
        {
            autoConnectModemCheckBox.Checked = AppConfig.Default.AutoConnectModem;
            minimizeToTrayCheckBox.Checked = AppConfig.Default.MinimizeToTrayAfterStart;
        }

        private void InitializeAgpsOption()
        {
            agpsUpdateCheckBox.Checked = AppConfig.Default.AutoUpdateAGPS;
        }

        private void InitializeMapOptions()
        {
           
        }

        private void InitializeTimeOptions()
        {
           
        }

        private void InitializeLangugeOptions()
        {
            // Candidate languages are the cultures for which the executing assembly has localized
            // resources, minus the ones skipped in the switch below.
            LocalizedCultureCollection cultures = new LocalizedCultureCollection(Assembly.GetExecutingAssembly());
            List<CultureInfo> list = new List<CultureInfo>();
            foreach (CultureInfo info in cultures)
            {
                switch (info.Name)
                {
                    // We don't need the following translations at the moment.
                    case "lt":
                    case "nl":
                    case "pt":

                        continue;
                }
                list.Add(info);
            }
            // Items display their NativeName, while SelectedValue is the culture Name string that
            // saveLanguageConfig compares with the stored UICulture.
            languageComboBox.DataSource = list;
            languageComboBox.DisplayMember = "NativeName";
            languageComboBox.ValueMember = "Name";
            // Selection falls back in four steps: stored culture, its parent, the current UI
            // culture, then that culture's parent. For example, a stored "de-AT" with only "de" in
            // the list selects "de". If nothing matches, the selection made by binding the data
            // source is left as it is.
            CultureInfo uICulture = new CultureInfo(AppConfig.Default.UICulture);
            if (list.Contains(uICulture))
            {
                languageComboBox.SelectedValue = uICulture.Name;
            }
            else if ((uICulture.Parent != null) && list.Contains(uICulture.Parent))
            {
                languageComboBox.SelectedValue = uICulture.Parent.Name;
            }
            else if (list.Contains(CultureInfo.CurrentUICulture))
            {
                languageComboBox.SelectedValue = CultureInfo.CurrentUICulture.Name;
            }
            else if ((CultureInfo.CurrentUICulture.Parent != null) && list.Contains(CultureInfo.CurrentUICulture.Parent))
            {
                languageComboBox.SelectedValue = CultureInfo.CurrentUICulture.Parent.Name;
            }
        }

        private void InitializeSmsOptions()
        {
            // The check box is on for any type other than None, and each radio button reflects its
            // own enum value.
            moveSmsToComputerCheckBox.Checked = AppConfig.Default.MoveSmsToComputerType != MoveSmsToComputerType.None;
            moveSmsAskRadioButton.Checked = AppConfig.Default.MoveSmsToComputerType == MoveSmsToComputerType.Ask;
            moveSmsAllRadioButton.Checked = AppConfig.Default.MoveSmsToComputerType == MoveSmsToComputerType.All;
            moveSmsAskRadioButton.Enabled = moveSmsToComputerCheckBox.Checked;
            moveSmsAllRadioButton.Enabled = moveSmsToComputerCheckBox.Checked;
            // With the option off, Ask is pre-selected so that one radio button is already chosen
            // if the user ticks the box later.
            if (!moveSmsToComputerCheckBox.Checked)
            {
                moveSmsAskRadioButton.Checked = true;
            }
            smsNotificationCheckBox.Checked = AppConfig.Default.NewSmsNotificationType != NewSmsNotificationType.None;
            smsNotificationAllwaysRadioButton.Checked = AppConfig.Default.NewSmsNotificationType == NewSmsNotificationType.Allways;
            smsNotificationNotActiveRadioButton.Checked = AppConfig.Default.NewSmsNotificationType == NewSmsNotificationType.OnlyWhenNotActive;
            smsNotificationAllwaysRadioButton.Enabled = smsNotificationCheckBox.Checked;
            smsNotificationNotActiveRadioButton.Enabled = smsNotificationCheckBox.Checked;
            // Same pattern as above: with notifications off, OnlyWhenNotActive is pre-selected as
            // the default choice.
            if (!smsNotificationCheckBox.Checked)
            {
                smsNotificationNotActiveRadioButton.Checked = true;
            }
            // AutomaticallyPopupSmsEvents is tested as a flag set, so the box is ticked when the
            // Alarm bit is present, whatever other bits are set.
            smsPopupOnAlarmCheckbox.Checked = (AppConfig.Default.AutomaticallyPopupSmsEvents & SmsEventType.Alarm) == SmsEventType.Alarm;
            smsPlaySoundCheckbox.Checked = AppConfig.Default.PlaySoundOnSmsEvent;
            smsAlarmSoundFileTextBox.Text = AppConfig.Default.SmsEventSoundFilePath;
            // The play button starts enabled according to the config flag, not according to
            // whether a path is present.
            playSmsAlarmSoundFile.Enabled = AppConfig.Default.PlaySoundOnSmsEvent;
        }

        public static OptionsForm Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Returns whatever configuration the GPS port control currently holds.
        /// </summary>
        public SerialPortConfig GpsSerialPortConfig
        {
            get
            {
                return this.gpsSerialPortOptionsUserControl.Configuration;
            }
        }

        public SerialPortConfig GsmModemPortConfig
        {
            get
            {
                return this.gsmModemSerialPortOptionsUserControl.Configuration;
            }
        }

        private void saveMapConfig()
        {
            
        }

        /// <summary>
        /// All three track line settings are editable only while connecting pushpins is ticked.
        /// </summary>
        private void checkIfConnectPushpinsEnabled()
        {
            this.trackLineWidthNumericUpDown.Enabled = this.connectPushpinsCheckBox.Checked;
            this.trackLineColorPicker.Enabled = this.connectPushpinsCheckBox.Checked;
            this.trackLineOpacityTrackBar.Enabled = this.connectPushpinsCheckBox.Checked;
        }

        /// <summary>
        /// Delegates to the OnSaveTime hook, which does nothing in this class but can be
        /// overridden.
        /// </summary>
        private void saveTimeConfig()
        {
            OnSaveTime();
        }

        private void saveMiscConfig()
        {
            AppConfig.Default.AutoConnectModem = autoConnectModemCheckBox.Checked;
            AppConfig.Default.MinimizeToTrayAfterStart = minimizeToTrayCheckBox.Checked;
        }

        private void SaveAgpsOption()
        {
            AppConfig.Default.AutoUpdateAGPS = agpsUpdateCheckBox.Checked;
        }

        private void saveLanguageConfig()
        {
            // Acts only when a culture is selected and it differs from the stored one, so
            // reopening the dialog and pressing OK without a change does not trigger the restart
            // prompt.
            if ((languageComboBox.SelectedValue != null) && (languageComboBox.SelectedValue.ToString() != AppConfig.Default.UICulture))
            {
                willTakeEffectAfterRestart = true;
                AppConfig.Default.UICulture = languageComboBox.SelectedValue.ToString();
                // Saves right away, before the remaining groups are written; okButton_Click saves
                // again after all of them.
                AppConfig.Default.Save();

                CultureInfo lang = new CultureInfo(AppConfig.Default.UICulture);
                // Language stores the culture's KeyboardLayoutId in its decimal string form.
                AppConfig.Default.Language = lang.KeyboardLayoutId.ToString();
            }
        }

        private void saveSmsConfig()
        {
            // A radio button counts only while the check box is ticked; any other combination
            // saves None.
            if (moveSmsToComputerCheckBox.Checked && moveSmsAskRadioButton.Checked)
            {
                AppConfig.Default.MoveSmsToComputerType = MoveSmsToComputerType.Ask;
            }
            else if (moveSmsToComputerCheckBox.Checked && moveSmsAllRadioButton.Checked)
            {
                AppConfig.Default.MoveSmsToComputerType = MoveSmsToComputerType.All;
                // Clears the stored per-modem item settings for both the All and the None choices,
                // while the Ask choice keeps them.
                AppConfig.Default.ModemItemConfigs = null;
            }
            else
            {
                AppConfig.Default.MoveSmsToComputerType = MoveSmsToComputerType.None;
                AppConfig.Default.ModemItemConfigs = null;
            }

            // The same rule applies to notifications: a ticked box plus a radio button gives
            // Allways or OnlyWhenNotActive, otherwise None.
            if (smsNotificationCheckBox.Checked && smsNotificationAllwaysRadioButton.Checked)
            {
                AppConfig.Default.NewSmsNotificationType = NewSmsNotificationType.Allways;
            }
            else if (smsNotificationCheckBox.Checked && smsNotificationNotActiveRadioButton.Checked)
            {
                AppConfig.Default.NewSmsNotificationType = NewSmsNotificationType.OnlyWhenNotActive;
            }
            else
            {
                AppConfig.Default.NewSmsNotificationType = NewSmsNotificationType.None;
            }

            // Overwrites the whole flag set, so any event flags other than Alarm that the config
            // held are dropped on save.
            AppConfig.Default.AutomaticallyPopupSmsEvents = smsPopupOnAlarmCheckbox.Checked ? SmsEventType.Alarm : SmsEventType.None;
            AppConfig.Default.PlaySoundOnSmsEvent = smsPlaySoundCheckbox.Checked;
            // The path is stored even when sound playing is off, so it survives toggling the
            // option.
            AppConfig.Default.SmsEventSoundFilePath = smsAlarmSoundFileTextBox.Text;
        }

        /// <summary>
        /// Extension point called from saveTimeConfig when OK is pressed.
        /// </summary>
        protected virtual void OnSaveTime()
        {
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Both port controls persist their own settings first, then each settings group is
            // written to AppConfig.Default, and a single Save at the end commits everything.
            gpsSerialPortOptionsUserControl.Save();
            gsmModemSerialPortOptionsUserControl.Save();
            saveMapConfig();
            saveTimeConfig();
            saveLanguageConfig();
            saveSmsConfig();
            saveMiscConfig();
            SaveAgpsOption();
            AppConfig.Default.Save();

            // The prompt appears only after all settings are saved, so answering No keeps the
            // changes, and the new language applies at the next start.
            if (willTakeEffectAfterRestart)
            {
                DialogResult result = RtlAwareMessageBox.Show(this, String.Format(CultureInfo.InvariantCulture, "{1}{0}{2}",
                    Environment.NewLine,
                    Resources.OptionsChangesAfterRestartInfo,
                    Resources.OptionsChangesAfterRestartQuestion),
                    Resources.OptionsChangesAfterRestartTitle,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // The main form's mutex is released and closed before Application.Restart so
                    // that the restarted process can acquire it.
                    MainForm._AppMutex.ReleaseMutex();
                    MainForm._AppMutex.Close();
                    Application.Restart();
                }
            }

            // This is the only place OK sets a result, which closes the modal dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void connectPushpinsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            checkIfConnectPushpinsEnabled();
        }

        /// <summary>
        /// Mirrors the enabling rule from InitializeSmsOptions whenever the user toggles
        /// notifications.
        /// </summary>
        private void smsNotificationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            smsNotificationAllwaysRadioButton.Enabled = smsNotificationCheckBox.Checked;
            smsNotificationNotActiveRadioButton.Enabled = smsNotificationCheckBox.Checked;
        }

        private void moveSmsToComputerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            moveSmsAllRadioButton.Enabled = moveSmsToComputerCheckBox.Checked;
            moveSmsAskRadioButton.Enabled = moveSmsToComputerCheckBox.Checked;
        }


        /// <summary>
        /// Opens a WAV file picker that starts in the user's Music folder. The text box changes
        /// only when the dialog returns OK, and its TextChanged handler then updates the play
        /// button.
        /// </summary>
        private void browseSmsAlarmSoundFileButton_Click(object sender, EventArgs e)
        {
            using (FileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.Filter = Resources.FileFilter_WAV;
                fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                fileDialog.RestoreDirectory = false;
                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    smsAlarmSoundFileTextBox.Text = fileDialog.FileName;
                }
            }
        }

        private void playSmsAlarmSoundFile_Click(object sender, EventArgs e)
        {
            // A path that no longer exists does nothing at all, with no message.
            if (File.Exists(smsAlarmSoundFileTextBox.Text))
            {
                Exception exc = null;
                string errorMsg = null;
                try
                {
                    // Setting SoundLocation and calling Play loads and starts the file. The four
                    // exception types caught below are each mapped to their own resource message,
                    // and any other exception propagates.
                    _soundPlayer.SoundLocation = smsAlarmSoundFileTextBox.Text;
                    _soundPlayer.Play();
                }
                catch (TimeoutException e1)
                {
                    exc = e1;
                    errorMsg = Resources.PlaySoundFile_Timeout;
                }
                catch (InvalidOperationException e2)
                {
                    exc = e2;
                    errorMsg = Resources.PlaySoundFile_Corrupted;
                }
                catch (FileNotFoundException e3)
                {
                    exc = e3;
                    errorMsg = Resources.PlaySoundFile_FileNotFound;
                }
                catch (System.Security.SecurityException e4)
                {
                    exc = e4;
                    errorMsg = Resources.PlaySoundFile_PermissionRequired;
                }
                // On failure the user hears a beep, the error is logged with its exception, and an
                // error box shows the mapped message.
                if (exc != null)
                {
                    SystemSounds.Beep.Play();
                    _logger.Error(errorMsg, exc);
                    RtlAwareMessageBox.Show(this, errorMsg, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Ticking enables browsing, and enables play only when a path is already present.
        /// Unticking disables both buttons.
        /// </summary>
        private void smsPlaySoundCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (smsPlaySoundCheckbox.Checked)
            {
                browseSmsAlarmSoundFileButton.Enabled = true;
                if (smsAlarmSoundFileTextBox.Text.Length > 0)
                {
                    playSmsAlarmSoundFile.Enabled = true;
                }
            }
            else
            {
                browseSmsAlarmSoundFileButton.Enabled = false;
                playSmsAlarmSoundFile.Enabled = false;
            }
        }

        /// <summary>
        /// The play button follows whether the path text is empty.
        /// </summary>
        private void smsAlarmSoundFileTextBox_TextChanged(object sender, EventArgs e)
        {
            if (smsAlarmSoundFileTextBox.Text.Length > 0)
            {
                playSmsAlarmSoundFile.Enabled = true;
            }
            else
            {
                playSmsAlarmSoundFile.Enabled = false;
            }
        }

        private void timeZoneComboBox_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            
        }

        private void timeZoneComboBox_Enter(object sender, EventArgs e)
        {
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            testConnection();
        }

        /// <summary>
        /// Reports reachability of a fixed host in three stages, moving the progress form to 30, 60
        /// and 90: DNS lookup, then a ping to the first resolved address, then a TCP connect to
        /// port 80. A failed ping skips the connect and shows the timeout message. An empty address
        /// list shows the invalid address message, and any exception is shown in an error box.
        /// </summary>
        private void testConnection()
        {
            Form progress = new Showprogress();
            progress.Show();
            Showprogress sp = (Showprogress)progress;
            sp.renewStatus("Testing connectivity");
            try
            {
                string url = "alp.u-blox.com";
              

                IPHostEntry hostEntry = Dns.Resolve(url);
                if (hostEntry.AddressList.Length > 0 && url != "")
                {
                    // Only the first address from the lookup is tried, and the socket is IPv4 TCP,
                    // matching the InterNetwork family.
                    IPAddress ip = hostEntry.AddressList[0];
                    IPEndPoint hostEndPoint = new IPEndPoint(ip, 80);
                    Socket m_socClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    sp.StepP(30);
                    Ping pingSender = new Ping();
                    PingReply reply = pingSender.Send(ip);
                    sp.StepP(60);
                    if (reply.Status == IPStatus.Success)
                    {
                        m_socClient.Connect(hostEndPoint);
                        sp.StepP(90);
                        // A connect that completes without throwing reports success. A refused or
                        // unreachable connect throws and lands in the catch block.
                        if (m_socClient.Connected)
                        {
                            sp.Finish();
                            MessageBox.Show(Resources.SeverConnectionEstablished);
                        }
                        else
                        {
                            sp.Finish();
                            MessageBox.Show(Resources.ServerConnectionPingTimeOut);
                        }
                    }
                    else
                    {
                        sp.Finish();
                        MessageBox.Show(Resources.ServerConnectionPingTimeOut);
                    }
                }
                else
                {
                    sp.Finish();
                    MessageBox.Show(Resources.IpAddressIsNotValid);
                }
            }
            catch (Exception exc)
            {
                sp.Finish();
                MessageBox.Show(this, exc.Message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Finish runs here on every path, in addition to the calls in each branch.
                sp.Finish();
            }
        }

        /// <summary>
        /// Disposes the designer container, which holds the tooltip component, then lets the base
        /// form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds all six tab pages and applies localized layout and text from the form's
        /// resources. The GPS port control allows only the timeout to be edited and does not save
        /// its settings, while the modem control allows every serial setting to be edited, saves
        /// under its settings key, and loads those stored settings in the final step before layout
        /// resumes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionsForm));
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.tabControl = new TabControl();
            this.generalOptionsTabPage = new TabPage();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.groupBox9 = new GroupBox();
            this.agpsUpdateCheckBox = new CheckBox();
            this.groupBox3 = new GroupBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.radioButton1 = new RadioButton();
            this.radioButton3 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.groupBox4 = new GroupBox();
            this.label4 = new Label();
            this.label2 = new Label();
            this.languageComboBox = new ComboBox();
            this.groupBox8 = new GroupBox();
            this.minimizeToTrayCheckBox = new CheckBox();
            this.autoConnectModemCheckBox = new CheckBox();
            this.smsTabPage = new TabPage();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.groupBox5 = new GroupBox();
            this.moveSmsAllRadioButton = new RadioButton();
            this.moveSmsAskRadioButton = new RadioButton();
            this.label18 = new Label();
            this.moveSmsToComputerCheckBox = new CheckBox();
            this.groupBox7 = new GroupBox();
            this.playSmsAlarmSoundFile = new Button();
            this.browseSmsAlarmSoundFileButton = new Button();
            this.smsAlarmSoundFileTextBox = new TextBox();
            this.smsPopupOnAlarmCheckbox = new CheckBox();
            this.smsPlaySoundCheckbox = new CheckBox();
            this.groupBox6 = new GroupBox();
            this.smsNotificationCheckBox = new CheckBox();
            this.smsNotificationNotActiveRadioButton = new RadioButton();
            this.smsNotificationAllwaysRadioButton = new RadioButton();
            this.trackOptionsTabPage = new TabPage();
            this.label20 = new Label();
            this.groupBox2 = new GroupBox();
            this.label16 = new Label();
            this.label17 = new Label();
            this.trackLineOpacityTrackBar = new TrackBar();
            this.label12 = new Label();
            this.trackLineColorPicker = new Com.Windows.Forms.ColorPicker();
            this.connectPushpinsCheckBox = new CheckBox();
            this.label8 = new Label();
            this.trackLineWidthNumericUpDown = new NumericUpDown();
            this.label9 = new Label();
            this.geoFenceOptionsTabPage = new TabPage();
            this.label3 = new Label();
            this.groupBox1 = new GroupBox();
            this.label5 = new Label();
            this.label15 = new Label();
            this.label14 = new Label();
            this.geoFenceLineOpacityTrackBar = new TrackBar();
            this.showGeoFenceThicknessCheckBox = new CheckBox();
            this.label13 = new Label();
            this.label10 = new Label();
            this.geofencingZoneLineWidthNumericUpDown = new NumericUpDown();
            this.label11 = new Label();
            this.geofencingZoneLineColorPicker = new Com.Windows.Forms.ColorPicker();
            this.gpsSerialPortOptionsTabPage = new TabPage();
            this.gpsSerialPortOptionsUserControl = new SerialPortOptionsUserControl();
            this.gsmModemOptionsTabPage = new TabPage();
            this.gsmModemSerialPortOptionsUserControl = new SerialPortOptionsUserControl();
            this.colorDialog = new ColorDialog();
            this.toolTipTZ = new ToolTip(this.components);
            this.tabControl.SuspendLayout();
            this.generalOptionsTabPage.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox9.SuspendLayout();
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
            ((ISupportInitialize)(this.trackLineOpacityTrackBar)).BeginInit();
            ((ISupportInitialize)(this.trackLineWidthNumericUpDown)).BeginInit();
            this.geoFenceOptionsTabPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.geoFenceLineOpacityTrackBar)).BeginInit();
            ((ISupportInitialize)(this.geofencingZoneLineWidthNumericUpDown)).BeginInit();
            this.gpsSerialPortOptionsTabPage.SuspendLayout();
            this.gsmModemOptionsTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.AccessibleDescription = null;
            this.okButton.AccessibleName = null;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.BackgroundImage = null;
            this.okButton.Font = null;
            this.okButton.Image = Resources.ok;
            this.okButton.Name = "okButton";
            this.toolTipTZ.SetToolTip(this.okButton, resources.GetString("okButton.ToolTip"));
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleDescription = null;
            this.cancelButton.AccessibleName = null;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackgroundImage = null;
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Font = null;
            this.cancelButton.Image = Resources.cancel1;
            this.cancelButton.Name = "cancelButton";
            this.toolTipTZ.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            this.tabControl.AccessibleDescription = null;
            this.tabControl.AccessibleName = null;
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.BackgroundImage = null;
            this.tabControl.Controls.Add(this.generalOptionsTabPage);
            this.tabControl.Controls.Add(this.smsTabPage);
            this.tabControl.Controls.Add(this.trackOptionsTabPage);
            this.tabControl.Controls.Add(this.geoFenceOptionsTabPage);
            this.tabControl.Controls.Add(this.gpsSerialPortOptionsTabPage);
            this.tabControl.Controls.Add(this.gsmModemOptionsTabPage);
            this.tabControl.Font = null;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.toolTipTZ.SetToolTip(this.tabControl, resources.GetString("tabControl.ToolTip"));
            // 
            // generalOptionsTabPage
            // 
            this.generalOptionsTabPage.AccessibleDescription = null;
            this.generalOptionsTabPage.AccessibleName = null;
            resources.ApplyResources(this.generalOptionsTabPage, "generalOptionsTabPage");
            this.generalOptionsTabPage.BackgroundImage = null;
            this.generalOptionsTabPage.Controls.Add(this.tableLayoutPanel1);
            this.generalOptionsTabPage.Font = null;
            this.generalOptionsTabPage.Name = "generalOptionsTabPage";
            this.toolTipTZ.SetToolTip(this.generalOptionsTabPage, resources.GetString("generalOptionsTabPage.ToolTip"));
            this.generalOptionsTabPage.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AccessibleDescription = null;
            this.tableLayoutPanel1.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackgroundImage = null;
            this.tableLayoutPanel1.Controls.Add(this.groupBox9, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.groupBox3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox8, 0, 2);
            this.tableLayoutPanel1.Font = null;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.toolTipTZ.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            // 
            // groupBox9
            // 
            this.groupBox9.AccessibleDescription = null;
            this.groupBox9.AccessibleName = null;
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.BackgroundImage = null;
            this.groupBox9.Controls.Add(this.agpsUpdateCheckBox);
            this.groupBox9.Font = null;
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            this.toolTipTZ.SetToolTip(this.groupBox9, resources.GetString("groupBox9.ToolTip"));
            // 
            // agpsUpdateCheckBox
            // 
            this.agpsUpdateCheckBox.AccessibleDescription = null;
            this.agpsUpdateCheckBox.AccessibleName = null;
            resources.ApplyResources(this.agpsUpdateCheckBox, "agpsUpdateCheckBox");
            this.agpsUpdateCheckBox.BackgroundImage = null;
            this.agpsUpdateCheckBox.Font = null;
            this.agpsUpdateCheckBox.Name = "agpsUpdateCheckBox";
            this.toolTipTZ.SetToolTip(this.agpsUpdateCheckBox, resources.GetString("agpsUpdateCheckBox.ToolTip"));
            this.agpsUpdateCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add(this.tableLayoutPanel3);
            this.groupBox3.Font = null;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            this.toolTipTZ.SetToolTip(this.groupBox3, resources.GetString("groupBox3.ToolTip"));
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AccessibleDescription = null;
            this.tableLayoutPanel3.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.BackgroundImage = null;
            this.tableLayoutPanel3.Controls.Add(this.radioButton1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.radioButton3, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.radioButton2, 2, 0);
            this.tableLayoutPanel3.Font = null;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.toolTipTZ.SetToolTip(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.ToolTip"));
            // 
            // radioButton1
            // 
            this.radioButton1.AccessibleDescription = null;
            this.radioButton1.AccessibleName = null;
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.BackgroundImage = null;
            this.radioButton1.Font = null;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.toolTipTZ.SetToolTip(this.radioButton1, resources.GetString("radioButton1.ToolTip"));
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AccessibleDescription = null;
            this.radioButton3.AccessibleName = null;
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.BackgroundImage = null;
            this.radioButton3.Font = null;
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabStop = true;
            this.toolTipTZ.SetToolTip(this.radioButton3, resources.GetString("radioButton3.ToolTip"));
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AccessibleDescription = null;
            this.radioButton2.AccessibleName = null;
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.BackgroundImage = null;
            this.radioButton2.Font = null;
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabStop = true;
            this.toolTipTZ.SetToolTip(this.radioButton2, resources.GetString("radioButton2.ToolTip"));
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.AccessibleDescription = null;
            this.groupBox4.AccessibleName = null;
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.BackgroundImage = null;
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.languageComboBox);
            this.groupBox4.Font = null;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            this.toolTipTZ.SetToolTip(this.groupBox4, resources.GetString("groupBox4.ToolTip"));
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            this.toolTipTZ.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            this.toolTipTZ.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // languageComboBox
            // 
            this.languageComboBox.AccessibleDescription = null;
            this.languageComboBox.AccessibleName = null;
            resources.ApplyResources(this.languageComboBox, "languageComboBox");
            this.languageComboBox.BackgroundImage = null;
            this.languageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.languageComboBox.Font = null;
            this.languageComboBox.FormattingEnabled = true;
            this.languageComboBox.Name = "languageComboBox";
            this.toolTipTZ.SetToolTip(this.languageComboBox, resources.GetString("languageComboBox.ToolTip"));
            // 
            // groupBox8
            // 
            this.groupBox8.AccessibleDescription = null;
            this.groupBox8.AccessibleName = null;
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.BackgroundImage = null;
            this.groupBox8.Controls.Add(this.minimizeToTrayCheckBox);
            this.groupBox8.Controls.Add(this.autoConnectModemCheckBox);
            this.groupBox8.Font = null;
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            this.toolTipTZ.SetToolTip(this.groupBox8, resources.GetString("groupBox8.ToolTip"));
            // 
            // minimizeToTrayCheckBox
            // 
            this.minimizeToTrayCheckBox.AccessibleDescription = null;
            this.minimizeToTrayCheckBox.AccessibleName = null;
            resources.ApplyResources(this.minimizeToTrayCheckBox, "minimizeToTrayCheckBox");
            this.minimizeToTrayCheckBox.BackgroundImage = null;
            this.minimizeToTrayCheckBox.Font = null;
            this.minimizeToTrayCheckBox.Name = "minimizeToTrayCheckBox";
            this.toolTipTZ.SetToolTip(this.minimizeToTrayCheckBox, resources.GetString("minimizeToTrayCheckBox.ToolTip"));
            this.minimizeToTrayCheckBox.UseVisualStyleBackColor = true;
            // 
            // autoConnectModemCheckBox
            // 
            this.autoConnectModemCheckBox.AccessibleDescription = null;
            this.autoConnectModemCheckBox.AccessibleName = null;
            resources.ApplyResources(this.autoConnectModemCheckBox, "autoConnectModemCheckBox");
            this.autoConnectModemCheckBox.BackgroundImage = null;
            this.autoConnectModemCheckBox.Font = null;
            this.autoConnectModemCheckBox.Name = "autoConnectModemCheckBox";
            this.toolTipTZ.SetToolTip(this.autoConnectModemCheckBox, resources.GetString("autoConnectModemCheckBox.ToolTip"));
            this.autoConnectModemCheckBox.UseVisualStyleBackColor = true;
            // 
            // smsTabPage
            // 
            this.smsTabPage.AccessibleDescription = null;
            this.smsTabPage.AccessibleName = null;
            this.smsTabPage.AccessibleRole = AccessibleRole.None;
            resources.ApplyResources(this.smsTabPage, "smsTabPage");
            this.smsTabPage.BackgroundImage = null;
            this.smsTabPage.Controls.Add(this.tableLayoutPanel2);
            this.smsTabPage.Font = null;
            this.smsTabPage.Name = "smsTabPage";
            this.toolTipTZ.SetToolTip(this.smsTabPage, resources.GetString("smsTabPage.ToolTip"));
            this.smsTabPage.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AccessibleDescription = null;
            this.tableLayoutPanel2.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.BackgroundImage = null;
            this.tableLayoutPanel2.Controls.Add(this.groupBox5, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupBox7, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.groupBox6, 0, 1);
            this.tableLayoutPanel2.Font = null;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.toolTipTZ.SetToolTip(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTip"));
            // 
            // groupBox5
            // 
            this.groupBox5.AccessibleDescription = null;
            this.groupBox5.AccessibleName = null;
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.BackgroundImage = null;
            this.groupBox5.Controls.Add(this.moveSmsAllRadioButton);
            this.groupBox5.Controls.Add(this.moveSmsAskRadioButton);
            this.groupBox5.Controls.Add(this.label18);
            this.groupBox5.Controls.Add(this.moveSmsToComputerCheckBox);
            this.groupBox5.Font = null;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            this.toolTipTZ.SetToolTip(this.groupBox5, resources.GetString("groupBox5.ToolTip"));
            // 
            // moveSmsAllRadioButton
            // 
            this.moveSmsAllRadioButton.AccessibleDescription = null;
            this.moveSmsAllRadioButton.AccessibleName = null;
            resources.ApplyResources(this.moveSmsAllRadioButton, "moveSmsAllRadioButton");
            this.moveSmsAllRadioButton.BackgroundImage = null;
            this.moveSmsAllRadioButton.Font = null;
            this.moveSmsAllRadioButton.Name = "moveSmsAllRadioButton";
            this.moveSmsAllRadioButton.TabStop = true;
            this.toolTipTZ.SetToolTip(this.moveSmsAllRadioButton, resources.GetString("moveSmsAllRadioButton.ToolTip"));
            this.moveSmsAllRadioButton.UseVisualStyleBackColor = true;
            // 
            // moveSmsAskRadioButton
            // 
            this.moveSmsAskRadioButton.AccessibleDescription = null;
            this.moveSmsAskRadioButton.AccessibleName = null;
            resources.ApplyResources(this.moveSmsAskRadioButton, "moveSmsAskRadioButton");
            this.moveSmsAskRadioButton.BackgroundImage = null;
            this.moveSmsAskRadioButton.Font = null;
            this.moveSmsAskRadioButton.Name = "moveSmsAskRadioButton";
            this.moveSmsAskRadioButton.TabStop = true;
            this.toolTipTZ.SetToolTip(this.moveSmsAskRadioButton, resources.GetString("moveSmsAskRadioButton.ToolTip"));
            this.moveSmsAskRadioButton.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AccessibleDescription = null;
            this.label18.AccessibleName = null;
            resources.ApplyResources(this.label18, "label18");
            this.label18.Font = null;
            this.label18.Name = "label18";
            this.toolTipTZ.SetToolTip(this.label18, resources.GetString("label18.ToolTip"));
            // 
            // moveSmsToComputerCheckBox
            // 
            this.moveSmsToComputerCheckBox.AccessibleDescription = null;
            this.moveSmsToComputerCheckBox.AccessibleName = null;
            resources.ApplyResources(this.moveSmsToComputerCheckBox, "moveSmsToComputerCheckBox");
            this.moveSmsToComputerCheckBox.BackgroundImage = null;
            this.moveSmsToComputerCheckBox.Font = null;
            this.moveSmsToComputerCheckBox.Name = "moveSmsToComputerCheckBox";
            this.toolTipTZ.SetToolTip(this.moveSmsToComputerCheckBox, resources.GetString("moveSmsToComputerCheckBox.ToolTip"));
            this.moveSmsToComputerCheckBox.UseVisualStyleBackColor = true;
            this.moveSmsToComputerCheckBox.CheckedChanged += new EventHandler(this.moveSmsToComputerCheckBox_CheckedChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.AccessibleDescription = null;
            this.groupBox7.AccessibleName = null;
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.BackgroundImage = null;
            this.groupBox7.Controls.Add(this.playSmsAlarmSoundFile);
            this.groupBox7.Controls.Add(this.browseSmsAlarmSoundFileButton);
            this.groupBox7.Controls.Add(this.smsAlarmSoundFileTextBox);
            this.groupBox7.Controls.Add(this.smsPopupOnAlarmCheckbox);
            this.groupBox7.Controls.Add(this.smsPlaySoundCheckbox);
            this.groupBox7.Font = null;
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            this.toolTipTZ.SetToolTip(this.groupBox7, resources.GetString("groupBox7.ToolTip"));
            // 
            // playSmsAlarmSoundFile
            // 
            this.playSmsAlarmSoundFile.AccessibleDescription = null;
            this.playSmsAlarmSoundFile.AccessibleName = null;
            resources.ApplyResources(this.playSmsAlarmSoundFile, "playSmsAlarmSoundFile");
            this.playSmsAlarmSoundFile.BackgroundImage = null;
            this.playSmsAlarmSoundFile.Font = null;
            this.playSmsAlarmSoundFile.Image = Resources.play;
            this.playSmsAlarmSoundFile.Name = "playSmsAlarmSoundFile";
            this.toolTipTZ.SetToolTip(this.playSmsAlarmSoundFile, resources.GetString("playSmsAlarmSoundFile.ToolTip"));
            this.playSmsAlarmSoundFile.UseVisualStyleBackColor = true;
            this.playSmsAlarmSoundFile.Click += new EventHandler(this.playSmsAlarmSoundFile_Click);
            // 
            // browseSmsAlarmSoundFileButton
            // 
            this.browseSmsAlarmSoundFileButton.AccessibleDescription = null;
            this.browseSmsAlarmSoundFileButton.AccessibleName = null;
            resources.ApplyResources(this.browseSmsAlarmSoundFileButton, "browseSmsAlarmSoundFileButton");
            this.browseSmsAlarmSoundFileButton.BackgroundImage = null;
            this.browseSmsAlarmSoundFileButton.Font = null;
            this.browseSmsAlarmSoundFileButton.Name = "browseSmsAlarmSoundFileButton";
            this.toolTipTZ.SetToolTip(this.browseSmsAlarmSoundFileButton, resources.GetString("browseSmsAlarmSoundFileButton.ToolTip"));
            this.browseSmsAlarmSoundFileButton.UseVisualStyleBackColor = true;
            this.browseSmsAlarmSoundFileButton.Click += new EventHandler(this.browseSmsAlarmSoundFileButton_Click);
            // 
            // smsAlarmSoundFileTextBox
            // 
            this.smsAlarmSoundFileTextBox.AccessibleDescription = null;
            this.smsAlarmSoundFileTextBox.AccessibleName = null;
            resources.ApplyResources(this.smsAlarmSoundFileTextBox, "smsAlarmSoundFileTextBox");
            this.smsAlarmSoundFileTextBox.BackgroundImage = null;
            this.smsAlarmSoundFileTextBox.Font = null;
            this.smsAlarmSoundFileTextBox.Name = "smsAlarmSoundFileTextBox";
            this.smsAlarmSoundFileTextBox.ReadOnly = true;
            this.toolTipTZ.SetToolTip(this.smsAlarmSoundFileTextBox, resources.GetString("smsAlarmSoundFileTextBox.ToolTip"));
            this.smsAlarmSoundFileTextBox.TextChanged += new EventHandler(this.smsAlarmSoundFileTextBox_TextChanged);
            // 
            // smsPopupOnAlarmCheckbox
            // 
            this.smsPopupOnAlarmCheckbox.AccessibleDescription = null;
            this.smsPopupOnAlarmCheckbox.AccessibleName = null;
            resources.ApplyResources(this.smsPopupOnAlarmCheckbox, "smsPopupOnAlarmCheckbox");
            this.smsPopupOnAlarmCheckbox.BackgroundImage = null;
            this.smsPopupOnAlarmCheckbox.Font = null;
            this.smsPopupOnAlarmCheckbox.Name = "smsPopupOnAlarmCheckbox";
            this.toolTipTZ.SetToolTip(this.smsPopupOnAlarmCheckbox, resources.GetString("smsPopupOnAlarmCheckbox.ToolTip"));
            this.smsPopupOnAlarmCheckbox.UseVisualStyleBackColor = true;
            // 
            // smsPlaySoundCheckbox
            // 
            this.smsPlaySoundCheckbox.AccessibleDescription = null;
            this.smsPlaySoundCheckbox.AccessibleName = null;
            resources.ApplyResources(this.smsPlaySoundCheckbox, "smsPlaySoundCheckbox");
            this.smsPlaySoundCheckbox.BackgroundImage = null;
            this.smsPlaySoundCheckbox.Font = null;
            this.smsPlaySoundCheckbox.Name = "smsPlaySoundCheckbox";
            this.toolTipTZ.SetToolTip(this.smsPlaySoundCheckbox, resources.GetString("smsPlaySoundCheckbox.ToolTip"));
            this.smsPlaySoundCheckbox.UseVisualStyleBackColor = true;
            this.smsPlaySoundCheckbox.CheckedChanged += new EventHandler(this.smsPlaySoundCheckbox_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.AccessibleDescription = null;
            this.groupBox6.AccessibleName = null;
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.BackgroundImage = null;
            this.groupBox6.Controls.Add(this.smsNotificationCheckBox);
            this.groupBox6.Controls.Add(this.smsNotificationNotActiveRadioButton);
            this.groupBox6.Controls.Add(this.smsNotificationAllwaysRadioButton);
            this.groupBox6.Font = null;
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            this.toolTipTZ.SetToolTip(this.groupBox6, resources.GetString("groupBox6.ToolTip"));
            // 
            // smsNotificationCheckBox
            // 
            this.smsNotificationCheckBox.AccessibleDescription = null;
            this.smsNotificationCheckBox.AccessibleName = null;
            resources.ApplyResources(this.smsNotificationCheckBox, "smsNotificationCheckBox");
            this.smsNotificationCheckBox.BackgroundImage = null;
            this.smsNotificationCheckBox.Font = null;
            this.smsNotificationCheckBox.Name = "smsNotificationCheckBox";
            this.toolTipTZ.SetToolTip(this.smsNotificationCheckBox, resources.GetString("smsNotificationCheckBox.ToolTip"));
            this.smsNotificationCheckBox.UseVisualStyleBackColor = true;
            this.smsNotificationCheckBox.CheckedChanged += new EventHandler(this.smsNotificationCheckBox_CheckedChanged);
            // 
            // smsNotificationNotActiveRadioButton
            // 
            this.smsNotificationNotActiveRadioButton.AccessibleDescription = null;
            this.smsNotificationNotActiveRadioButton.AccessibleName = null;
            resources.ApplyResources(this.smsNotificationNotActiveRadioButton, "smsNotificationNotActiveRadioButton");
            this.smsNotificationNotActiveRadioButton.BackgroundImage = null;
            this.smsNotificationNotActiveRadioButton.Font = null;
            this.smsNotificationNotActiveRadioButton.Name = "smsNotificationNotActiveRadioButton";
            this.smsNotificationNotActiveRadioButton.TabStop = true;
            this.toolTipTZ.SetToolTip(this.smsNotificationNotActiveRadioButton, resources.GetString("smsNotificationNotActiveRadioButton.ToolTip"));
            this.smsNotificationNotActiveRadioButton.UseVisualStyleBackColor = true;
            // 
            // smsNotificationAllwaysRadioButton
            // 
            this.smsNotificationAllwaysRadioButton.AccessibleDescription = null;
            this.smsNotificationAllwaysRadioButton.AccessibleName = null;
            resources.ApplyResources(this.smsNotificationAllwaysRadioButton, "smsNotificationAllwaysRadioButton");
            this.smsNotificationAllwaysRadioButton.BackgroundImage = null;
            this.smsNotificationAllwaysRadioButton.Font = null;
            this.smsNotificationAllwaysRadioButton.Name = "smsNotificationAllwaysRadioButton";
            this.smsNotificationAllwaysRadioButton.TabStop = true;
            this.toolTipTZ.SetToolTip(this.smsNotificationAllwaysRadioButton, resources.GetString("smsNotificationAllwaysRadioButton.ToolTip"));
            this.smsNotificationAllwaysRadioButton.UseVisualStyleBackColor = true;
            // 
            // trackOptionsTabPage
            // 
            this.trackOptionsTabPage.AccessibleDescription = null;
            this.trackOptionsTabPage.AccessibleName = null;
            resources.ApplyResources(this.trackOptionsTabPage, "trackOptionsTabPage");
            this.trackOptionsTabPage.BackgroundImage = null;
            this.trackOptionsTabPage.Controls.Add(this.label20);
            this.trackOptionsTabPage.Controls.Add(this.groupBox2);
            this.trackOptionsTabPage.Font = null;
            this.trackOptionsTabPage.Name = "trackOptionsTabPage";
            this.toolTipTZ.SetToolTip(this.trackOptionsTabPage, resources.GetString("trackOptionsTabPage.ToolTip"));
            this.trackOptionsTabPage.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.AccessibleDescription = null;
            this.label20.AccessibleName = null;
            resources.ApplyResources(this.label20, "label20");
            this.label20.Font = null;
            this.label20.Name = "label20";
            this.toolTipTZ.SetToolTip(this.label20, resources.GetString("label20.ToolTip"));
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.trackLineOpacityTrackBar);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.trackLineColorPicker);
            this.groupBox2.Controls.Add(this.connectPushpinsCheckBox);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.trackLineWidthNumericUpDown);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.toolTipTZ.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            // 
            // label16
            // 
            this.label16.AccessibleDescription = null;
            this.label16.AccessibleName = null;
            resources.ApplyResources(this.label16, "label16");
            this.label16.Font = null;
            this.label16.Name = "label16";
            this.toolTipTZ.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
            // 
            // label17
            // 
            this.label17.AccessibleDescription = null;
            this.label17.AccessibleName = null;
            resources.ApplyResources(this.label17, "label17");
            this.label17.Font = null;
            this.label17.Name = "label17";
            this.toolTipTZ.SetToolTip(this.label17, resources.GetString("label17.ToolTip"));
            // 
            // trackLineOpacityTrackBar
            // 
            this.trackLineOpacityTrackBar.AccessibleDescription = null;
            this.trackLineOpacityTrackBar.AccessibleName = null;
            resources.ApplyResources(this.trackLineOpacityTrackBar, "trackLineOpacityTrackBar");
            this.trackLineOpacityTrackBar.BackgroundImage = null;
            this.trackLineOpacityTrackBar.Font = null;
            this.trackLineOpacityTrackBar.Name = "trackLineOpacityTrackBar";
            this.toolTipTZ.SetToolTip(this.trackLineOpacityTrackBar, resources.GetString("trackLineOpacityTrackBar.ToolTip"));
            this.trackLineOpacityTrackBar.Value = 5;
            // 
            // label12
            // 
            this.label12.AccessibleDescription = null;
            this.label12.AccessibleName = null;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Font = null;
            this.label12.Name = "label12";
            this.toolTipTZ.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
            // 
            // trackLineColorPicker
            // 
            this.trackLineColorPicker.AccessibleDescription = null;
            this.trackLineColorPicker.AccessibleName = null;
            resources.ApplyResources(this.trackLineColorPicker, "trackLineColorPicker");
            this.trackLineColorPicker.BackColor = SystemColors.Window;
            this.trackLineColorPicker.BackgroundImage = null;
            this.trackLineColorPicker.Context = null;
            this.trackLineColorPicker.Font = null;
            this.trackLineColorPicker.ForeColor = SystemColors.WindowText;
            this.trackLineColorPicker.Name = "trackLineColorPicker";
            this.trackLineColorPicker.ReadOnly = false;
            this.toolTipTZ.SetToolTip(this.trackLineColorPicker, resources.GetString("trackLineColorPicker.ToolTip"));
            this.trackLineColorPicker.Value = Color.White;
            // 
            // connectPushpinsCheckBox
            // 
            this.connectPushpinsCheckBox.AccessibleDescription = null;
            this.connectPushpinsCheckBox.AccessibleName = null;
            resources.ApplyResources(this.connectPushpinsCheckBox, "connectPushpinsCheckBox");
            this.connectPushpinsCheckBox.BackgroundImage = null;
            this.connectPushpinsCheckBox.Font = null;
            this.connectPushpinsCheckBox.Name = "connectPushpinsCheckBox";
            this.toolTipTZ.SetToolTip(this.connectPushpinsCheckBox, resources.GetString("connectPushpinsCheckBox.ToolTip"));
            this.connectPushpinsCheckBox.UseVisualStyleBackColor = true;
            this.connectPushpinsCheckBox.CheckedChanged += new EventHandler(this.connectPushpinsCheckBox_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            this.label8.Name = "label8";
            this.toolTipTZ.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // trackLineWidthNumericUpDown
            // 
            this.trackLineWidthNumericUpDown.AccessibleDescription = null;
            this.trackLineWidthNumericUpDown.AccessibleName = null;
            resources.ApplyResources(this.trackLineWidthNumericUpDown, "trackLineWidthNumericUpDown");
            this.trackLineWidthNumericUpDown.Font = null;
            this.trackLineWidthNumericUpDown.Name = "trackLineWidthNumericUpDown";
            this.toolTipTZ.SetToolTip(this.trackLineWidthNumericUpDown, resources.GetString("trackLineWidthNumericUpDown.ToolTip"));
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Font = null;
            this.label9.Name = "label9";
            this.toolTipTZ.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // geoFenceOptionsTabPage
            // 
            this.geoFenceOptionsTabPage.AccessibleDescription = null;
            this.geoFenceOptionsTabPage.AccessibleName = null;
            resources.ApplyResources(this.geoFenceOptionsTabPage, "geoFenceOptionsTabPage");
            this.geoFenceOptionsTabPage.BackgroundImage = null;
            this.geoFenceOptionsTabPage.Controls.Add(this.label3);
            this.geoFenceOptionsTabPage.Controls.Add(this.groupBox1);
            this.geoFenceOptionsTabPage.Font = null;
            this.geoFenceOptionsTabPage.Name = "geoFenceOptionsTabPage";
            this.toolTipTZ.SetToolTip(this.geoFenceOptionsTabPage, resources.GetString("geoFenceOptionsTabPage.ToolTip"));
            this.geoFenceOptionsTabPage.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            this.toolTipTZ.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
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
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTipTZ.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            this.toolTipTZ.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // label15
            // 
            this.label15.AccessibleDescription = null;
            this.label15.AccessibleName = null;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Font = null;
            this.label15.Name = "label15";
            this.toolTipTZ.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
            // 
            // label14
            // 
            this.label14.AccessibleDescription = null;
            this.label14.AccessibleName = null;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Font = null;
            this.label14.Name = "label14";
            this.toolTipTZ.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
            // 
            // geoFenceLineOpacityTrackBar
            // 
            this.geoFenceLineOpacityTrackBar.AccessibleDescription = null;
            this.geoFenceLineOpacityTrackBar.AccessibleName = null;
            resources.ApplyResources(this.geoFenceLineOpacityTrackBar, "geoFenceLineOpacityTrackBar");
            this.geoFenceLineOpacityTrackBar.BackgroundImage = null;
            this.geoFenceLineOpacityTrackBar.Font = null;
            this.geoFenceLineOpacityTrackBar.Name = "geoFenceLineOpacityTrackBar";
            this.toolTipTZ.SetToolTip(this.geoFenceLineOpacityTrackBar, resources.GetString("geoFenceLineOpacityTrackBar.ToolTip"));
            this.geoFenceLineOpacityTrackBar.Value = 5;
            // 
            // showGeoFenceThicknessCheckBox
            // 
            this.showGeoFenceThicknessCheckBox.AccessibleDescription = null;
            this.showGeoFenceThicknessCheckBox.AccessibleName = null;
            resources.ApplyResources(this.showGeoFenceThicknessCheckBox, "showGeoFenceThicknessCheckBox");
            this.showGeoFenceThicknessCheckBox.BackgroundImage = null;
            this.showGeoFenceThicknessCheckBox.Font = null;
            this.showGeoFenceThicknessCheckBox.Name = "showGeoFenceThicknessCheckBox";
            this.toolTipTZ.SetToolTip(this.showGeoFenceThicknessCheckBox, resources.GetString("showGeoFenceThicknessCheckBox.ToolTip"));
            this.showGeoFenceThicknessCheckBox.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AccessibleDescription = null;
            this.label13.AccessibleName = null;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Font = null;
            this.label13.Name = "label13";
            this.toolTipTZ.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Font = null;
            this.label10.Name = "label10";
            this.toolTipTZ.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // geofencingZoneLineWidthNumericUpDown
            // 
            this.geofencingZoneLineWidthNumericUpDown.AccessibleDescription = null;
            this.geofencingZoneLineWidthNumericUpDown.AccessibleName = null;
            resources.ApplyResources(this.geofencingZoneLineWidthNumericUpDown, "geofencingZoneLineWidthNumericUpDown");
            this.geofencingZoneLineWidthNumericUpDown.Font = null;
            this.geofencingZoneLineWidthNumericUpDown.Name = "geofencingZoneLineWidthNumericUpDown";
            this.toolTipTZ.SetToolTip(this.geofencingZoneLineWidthNumericUpDown, resources.GetString("geofencingZoneLineWidthNumericUpDown.ToolTip"));
            // 
            // label11
            // 
            this.label11.AccessibleDescription = null;
            this.label11.AccessibleName = null;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Font = null;
            this.label11.Name = "label11";
            this.toolTipTZ.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            // 
            // geofencingZoneLineColorPicker
            // 
            this.geofencingZoneLineColorPicker.AccessibleDescription = null;
            this.geofencingZoneLineColorPicker.AccessibleName = null;
            resources.ApplyResources(this.geofencingZoneLineColorPicker, "geofencingZoneLineColorPicker");
            this.geofencingZoneLineColorPicker.BackColor = SystemColors.Window;
            this.geofencingZoneLineColorPicker.BackgroundImage = null;
            this.geofencingZoneLineColorPicker.Context = null;
            this.geofencingZoneLineColorPicker.Font = null;
            this.geofencingZoneLineColorPicker.ForeColor = SystemColors.WindowText;
            this.geofencingZoneLineColorPicker.Name = "geofencingZoneLineColorPicker";
            this.geofencingZoneLineColorPicker.ReadOnly = false;
            this.toolTipTZ.SetToolTip(this.geofencingZoneLineColorPicker, resources.GetString("geofencingZoneLineColorPicker.ToolTip"));
            this.geofencingZoneLineColorPicker.Value = Color.White;
            // 
            // gpsSerialPortOptionsTabPage
            // 
            this.gpsSerialPortOptionsTabPage.AccessibleDescription = null;
            this.gpsSerialPortOptionsTabPage.AccessibleName = null;
            resources.ApplyResources(this.gpsSerialPortOptionsTabPage, "gpsSerialPortOptionsTabPage");
            this.gpsSerialPortOptionsTabPage.BackgroundImage = null;
            this.gpsSerialPortOptionsTabPage.Controls.Add(this.gpsSerialPortOptionsUserControl);
            this.gpsSerialPortOptionsTabPage.Font = null;
            this.gpsSerialPortOptionsTabPage.Name = "gpsSerialPortOptionsTabPage";
            this.toolTipTZ.SetToolTip(this.gpsSerialPortOptionsTabPage, resources.GetString("gpsSerialPortOptionsTabPage.ToolTip"));
            this.gpsSerialPortOptionsTabPage.UseVisualStyleBackColor = true;
            // 
            // gpsSerialPortOptionsUserControl
            // 
            this.gpsSerialPortOptionsUserControl.AccessibleDescription = null;
            this.gpsSerialPortOptionsUserControl.AccessibleName = null;
            resources.ApplyResources(this.gpsSerialPortOptionsUserControl, "gpsSerialPortOptionsUserControl");
            this.gpsSerialPortOptionsUserControl.BackgroundImage = null;
            this.gpsSerialPortOptionsUserControl.BaudRateEnabled = false;
            this.gpsSerialPortOptionsUserControl.DataBitsEnabled = false;
            this.gpsSerialPortOptionsUserControl.FlowControlEnabled = false;
            this.gpsSerialPortOptionsUserControl.Font = null;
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
            this.gsmModemOptionsTabPage.AccessibleDescription = null;
            this.gsmModemOptionsTabPage.AccessibleName = null;
            resources.ApplyResources(this.gsmModemOptionsTabPage, "gsmModemOptionsTabPage");
            this.gsmModemOptionsTabPage.BackgroundImage = null;
            this.gsmModemOptionsTabPage.Controls.Add(this.gsmModemSerialPortOptionsUserControl);
            this.gsmModemOptionsTabPage.Font = null;
            this.gsmModemOptionsTabPage.Name = "gsmModemOptionsTabPage";
            this.toolTipTZ.SetToolTip(this.gsmModemOptionsTabPage, resources.GetString("gsmModemOptionsTabPage.ToolTip"));
            this.gsmModemOptionsTabPage.UseVisualStyleBackColor = true;
            // 
            // gsmModemSerialPortOptionsUserControl
            // 
            this.gsmModemSerialPortOptionsUserControl.AccessibleDescription = null;
            this.gsmModemSerialPortOptionsUserControl.AccessibleName = null;
            resources.ApplyResources(this.gsmModemSerialPortOptionsUserControl, "gsmModemSerialPortOptionsUserControl");
            this.gsmModemSerialPortOptionsUserControl.BackgroundImage = null;
            this.gsmModemSerialPortOptionsUserControl.BaudRateEnabled = true;
            this.gsmModemSerialPortOptionsUserControl.DataBitsEnabled = true;
            this.gsmModemSerialPortOptionsUserControl.FlowControlEnabled = true;
            this.gsmModemSerialPortOptionsUserControl.Font = null;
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
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Font = null;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolTipTZ.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.tabControl.ResumeLayout(false);
            this.generalOptionsTabPage.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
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
            ((ISupportInitialize)(this.trackLineOpacityTrackBar)).EndInit();
            ((ISupportInitialize)(this.trackLineWidthNumericUpDown)).EndInit();
            this.geoFenceOptionsTabPage.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.geoFenceLineOpacityTrackBar)).EndInit();
            ((ISupportInitialize)(this.geofencingZoneLineWidthNumericUpDown)).EndInit();
            this.gpsSerialPortOptionsTabPage.ResumeLayout(false);
            this.gsmModemOptionsTabPage.ResumeLayout(false);
            ((System.Configuration.IPersistComponentSettings)(this.gsmModemSerialPortOptionsUserControl)).LoadComponentSettings();
            this.ResumeLayout(false);
        }
    }
}
