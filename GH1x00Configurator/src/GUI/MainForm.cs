/*
 * Hosts the configurator's main window. The constructor shows a splash, builds the designer
 * controls and decrypts the plugin settings file, ending the process if that fails. It then sets
 * up storage, the serial-port settings and the tracker and modem connection handlers. Next it
 * loads plugin types from the Addons folder and turns each plugin into a navigation tab whose
 * panels live hidden in panel1. Plugins and the form talk through the public events below, which
 * menu items, buttons and dialogs raise. A tracker connect flows through ConnHandler into
 * UpdateGuiOnConnected and ReadConfiguration, and the shared flags _configReaded and
 * _defaultConfigLoaded decide whether a device read or a default load feeds ConfigurationReceived.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.Mapping;
using GH1x00Configurator.Common.Plugins;
using GH1x00Configurator.Configuration;
using GH1x00Configurator.GPS;
using GH1x00Configurator.GSM;
using GH1x00Configurator.Properties;
using Silver.UI;
using ToolBoxItem = Silver.UI.ToolBoxItem;
using Jalterex.Logging;
using GH1x00Configurator.Common;
using Jalterex.Mapping;
using Jalterex.Windows.Forms;
using System.Diagnostics;
using System.Text;
using GH1x00Configurator.Common.Config;
using GH1x00Configurator.Common.DeviceUtils;
using GH1x00Configurator.Common.GUI.Conn;
using GH1x00Configurator.Common.GUI.Connection;
using System.IO.Ports;
using System.Threading;
using System.Globalization;
using GH1x00Configurator.DataStorage;

namespace GH1x00Configurator.GUI
{
    public partial class MainForm : DeviceAwareForm, IMainForm, IMessageFilter
    {
        /// <summary>
        /// A named mutex created without taking ownership; every process that opens the same name
        /// gets the same kernel object.
        /// </summary>
        public static Mutex AppMutex =
                new Mutex(false, "TAAPP2");

        /// <summary>
        /// Native lookup used by PreFilterMessage to find the window under the mouse cursor.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "WindowFromPoint")]
        private static extern IntPtr WindowFromPoint(Point pt);
        /// <summary>
        /// Native send used to hand a wheel message straight to another window and wait until that
        /// window has handled it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, IntPtr wp, IntPtr lp);

        #region Fields

        /// <summary>
        /// These six values are passed together to RijndaelSimple.Decrypt in GetPluginSettigsFile.
        /// If any of them changes, Plugins.xml no longer decrypts and the constructor exits.
        /// </summary>
        private const string PassPhrase = "PASSPHRASE_PLACEHOLDER";
        private const string SaltValue = "SALT_PLACEHOLDER";
        private const string HashAlgorithm = "SHA1";
        private const int PasswordIterations = 2;
        private const string InitVector = "IV_PLACEHOLDER16";
        private const int KeySize = 256;

        /// <summary>
        /// The window state saved by FullScreen before it maximizes the form, and restored by
        /// WorkScreen.
        /// </summary>
        private FormWindowState _fwindowState;
        /// <summary>
        /// Plugins in load order: the file order in FindPlugins, then the type order inside each
        /// assembly. InitializeMenu creates tabs in this same order.
        /// </summary>
        private readonly List<Plugin> _plugins = new List<Plugin>();
        /// <summary>
        /// Set by NavigateMenu_TabSelectionChanged to the plugin whose Name equals the chosen tab's
        /// caption.
        /// </summary>
        private Plugin _selectedPlugin;

        /// <summary>
        /// The shared GpsSerialPort instance, taken in InitializeTrackerHandling.
        /// </summary>
        private GpsSerialPort _comport;
        /// <summary>
        /// Set to the newest MainForm in the constructor. It is handed to every plugin as its
        /// MainForm.
        /// </summary>
        private static MainForm _instance;
        private readonly SerialPortConfig _gpsSerialPortConfig;
        private readonly SerialPortConfig _gsmModemSerialPortConfig;
        /// <summary>
        /// The decrypted plugin settings. CheckInSettings searches it, and each plugin receives
        /// this same document as XDoc.
        /// </summary>
        private XmlDocument _wrdoc;
        /// <summary>
        /// True after a successful read from the connected device. UpdateGuiOnDisconnected clears
        /// it, so the next connect reads again instead of reusing old data.
        /// </summary>
        private bool _configReaded;
        /// <summary>
        /// Set once either a device read or a default load has filled the configuration. Nothing
        /// here sets it back to false, so the default load runs at most once per run.
        /// </summary>
        private bool _defaultConfigLoaded;
        /// <summary>
        /// Re-entry gate for NavigateMenu_ItemSelectionChanged, which clears it on entry. Only the
        /// tab-change and mouse-up handlers set it back to true, so a selection notice that arrives
        /// on its own is ignored.
        /// </summary>
        private bool _enableShow = true;
        /// <summary>
        /// The logs list panel. InitializeMenu makes it the control of the TracksLogs tab, and its
        /// selection changes are forwarded as ChangeSelectedLog.
        /// </summary>
        private readonly PanelLogInfo _panelLogInfo = new PanelLogInfo();
        /// <summary>
        /// Snapshot of each top-level control's visibility, keyed by control Name. FullScreen fills
        /// it and WorkScreen reads it back.
        /// </summary>
        private Dictionary<string, bool> _mainControls;
        /// <summary>
        /// The single plugin panel currently shown in panel1. The previous one is hidden before the
        /// next is shown.
        /// </summary>
        private Control _currentVisiblePanel;
        private readonly ILog _logger;
        /// <summary>
        /// Static because StartSplash is static. CloseSplash sets it to null, which turns later
        /// calls into no-ops.
        /// </summary>
        private static NewSplash _splash;

        #endregion

        #region Events

        /// <summary>
        /// Raised by the Write button. Any exception a subscriber throws is caught in
        /// buttonWrite_Click, which shows an error and disconnects the tracker.
        /// </summary>
        public event EventHandler NeedConfigEventHandler;

        /// <summary>
        /// The sender is a boxed bool: true when entering full screen, false when leaving it.
        /// </summary>
        public event EventHandler InFullScreen;

        /// <summary>
        /// Forwarded from the log panel, keeping the panel's original sender.
        /// </summary>
        public event EventHandler ChangeSelectedLog;

        public event EventHandler SaveAllConfigurationsEvent;

        /// <summary>
        /// Raised by OnRefreshInReport, after a device read when one was still pending.
        /// </summary>
        public event EventHandler GetAllConfigurationsEvent;

        /// <summary>
        /// The sender is a string that tells the two save menu items apart: "Save" or "SaveAll".
        /// CfgForm's save-to-file request also uses "SaveAll".
        /// </summary>
        public event EventHandler SaveAllChangesToConfigurationsEvent;

        /// <summary>
        /// Raised by the load menu item. The command-line variant below is raised from
        /// MainForm_Shown instead.
        /// </summary>
        public event EventHandler LoadAllConfigurationsEvent;

        public event EventHandler LoadAllConfigurationsFromCmdLineEvent;

        public event EventHandler GetGeoZones;

        /// <summary>
        /// The sender is the SplashRecvForm after a device read, and the MainForm after a default
        /// load. Subscribers can tell the two sources apart by sender type.
        /// </summary>
        public event EventHandler ConfigurationReceived;

        /// <summary>
        /// Raised when a CfgForm opened from plugin_RecivedCurrConfig asks for the configuration to
        /// be sent.
        /// </summary>
        public event EventHandler SendConfigurationEventHaldler;

        #endregion

        #region Properties

        /// <summary>
        /// The form set by the constructor, reachable by code that holds no reference to the form.
        /// </summary>
        public static MainForm Instance => _instance;

        /// <summary>
        /// The same list object that FindPlugins fills, not a copy.
        /// </summary>
        public List<Plugin> Plugins => _plugins;

        #endregion

        /// <summary>
        /// The steps run in a fixed order. Controls must exist before plugins add tabs and panels.
        /// The settings document must be loaded before plugins look up their entry in it. The port
        /// settings must exist before the connection handlers read them.
        /// </summary>
        public MainForm()
        {
            // Assigned first because FindPlugins hands _instance to each plugin, and Connect
            // subscribes through it.
            _instance = this;
            _logger = LogManager.GetLogger(GetType());
            _logger.Debug($"Launching Track Assistant, Version {Assembly.GetExecutingAssembly().GetName().Version}");

            _logger.Debug("Starting splash screen...");
            // The splash is shown on this thread, in its UI culture: under Mono a second thread
            // pumping messages while this one creates its windows takes the X events this thread
            // waits for, and the start hangs.
            StartSplash();
            _logger.Debug("Splash screen started.");

            // Creates NavigateMenu and panel1, which InitializeMenu fills later.
            InitializeComponent();

            // Plugin discovery needs the decrypted settings, so the program stops with exit code 1
            // when they cannot be read.
            if (!GetPluginSettigsFile())
            {
                // Before the message loop runs, Application.Exit would not end the program.
                Environment.Exit(1);
            }

            StorageAccess.Initialize();

            _gpsSerialPortConfig = new GpsSerialPortConfig();
            // An empty Version marks settings not yet stamped for this build. Upgrade is called
            // and the product version is stamped, so this block runs only once per version.
            if (string.IsNullOrEmpty(_gpsSerialPortConfig.Version))
            {
                _gpsSerialPortConfig.Upgrade();
                _gpsSerialPortConfig.Version = Application.ProductVersion;
            }

            _gsmModemSerialPortConfig = new GsmSerialPortConfig();
            // On the modem's first run for this version, request-to-send handshake is stored and
            // saved before Upgrade and the version stamp.
            if (string.IsNullOrEmpty(_gsmModemSerialPortConfig.Version))
            {
                _gsmModemSerialPortConfig.Handshake = Handshake.RequestToSend;
                _gsmModemSerialPortConfig.Save();
                _gsmModemSerialPortConfig.Upgrade();
                _gsmModemSerialPortConfig.Version = Application.ProductVersion;
            }

            // Called before the Initialize methods below, which subscribe to ConnHandler's tracker
            // and modem handlers.
            ConnHandler.Configure(this);

            InitializeTrackerHandling();
            InitializeModemHandling();
            // FindPlugins fills _plugins, and InitializeMenu then turns each entry into a tab, so
            // these two calls must stay in this order.
            FindPlugins();
            InitializeMenu();
            buttonWrite.Visible = true;
            // Puts the Write button 114 px left of the bottom panel's right edge. For a panel 800
            // px wide, X becomes 686, while Y is unchanged.
            buttonWrite.Location = new Point { Y = buttonWrite.Location.Y, X = gradientPanelButtom.Width - 114 };

            _panelLogInfo.LogsSelectChanged += panelLogInfo_LogsSelectChanged;

            //Setting initial status strip state to not connected/not selected:
            toolStripLabel2.Text = Resources.StatusStripDeviceNotConnected;
            toolStripLabel5.Text = Resources.StatusStripProfileNotSelected;
            // From here on, PreFilterMessage sees every message taken from this thread's queue
            // before it is dispatched.
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// Returning true consumes the message, and returning false lets normal dispatch continue.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            // This is the mouse-wheel message. Its LParam holds the screen position: X in the low
            // 16 bits and Y in the high 16 bits. For LParam 0x00C80064 the point is (100, 200).
            if (m.Msg == 0x020A)
            {
                // redirect the mouse wheel event to the control under the cursor...
                Point cursorPosition = new Point(m.LParam.ToInt32() & 0xffff, m.LParam.ToInt32() >> 16);
                IntPtr hnd;
                try
                {
                    // May be missing on a platform without user32, which the catch below handles.
                    hnd = WindowFromPoint(cursorPosition);
                }
                catch (Exception err) when (err is EntryPointNotFoundException || err is DllNotFoundException)
                {
                    // No WindowFromPoint here: the message goes on to the window it was sent to.
                    return false;
                }
                // Forwards only when a different window lies under the cursor and that window
                // belongs to a Windows Forms control of this program. In every other case, the
                // focused window keeps the wheel.
                if (hnd != IntPtr.Zero && hnd != m.HWnd && Control.FromHandle(hnd) != null)
                {
                    SendMessage(hnd, m.Msg, m.WParam, m.LParam);
                    // Consumed after forwarding, so the window it was first sent to does not
                    // scroll as well.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Looks up the Monitoring tab by its resource caption; IndexOfTab gives -1 when there is
        /// none. With a map manager and that tab present, it adds the pushpin and then switches to
        /// the tab.
        /// </summary>
        public void ShowOnMap(Pushpin pushpin)
        {
            int id = NavigateMenu.IndexOfTab(NavigateMenu[GH1x00Configurator.Properties.Resources.tabMonitoring]);
            if (MapsManager.Default != null && id != -1)
            {
                MapsManager.Default.AddPushpin(pushpin);
                NavigateMenu.SelectedTabIndex = NavigateMenu.IndexOfTab(NavigateMenu[GH1x00Configurator.Properties.Resources.tabMonitoring]);
            }
            else
            {
                MessageBox.Show(Resources.NoMapPluginFound);
            }
        }

        public bool IsDeviceConnected()
        {
            // Reads the shared port's own state, so it also reports connections made outside this
            // form.
            return _comport.IsConnected;
        }

        /// <summary>
        /// Called on every activation. Once it succeeds, _splash is null and later calls do
        /// nothing.
        /// </summary>
        private void CloseSplash()
        {
            // If the splash has no handle yet, nothing is closed
            // and a later activation tries again.
            if (_splash != null && _splash.IsHandleCreated && !_splash.IsDisposed)
            {
                _splash.SplashClose();
                _splash = null;
            }
        }

        private static void StartSplash()
        {
            _splash = new NewSplash();
            _splash.Show();
            // Paints the splash at once, because no message loop is running yet while the
            // constructor works.
            _splash.Update();
        }

        private void panelLogInfo_LogsSelectChanged(object sender, EventArgs e)
        {
            OnChangeSelectedLog(sender, e);
        }

        private void OnChangeSelectedLog(object sender, EventArgs e)
        {
            ChangeSelectedLog?.Invoke(sender, e);
        }

        private void OnSaveAllConfigurations(string obj)
        {
            // The string becomes the event sender, and subscribers read it as the save mode.
            SaveAllChangesToConfigurationsEvent?.Invoke(obj, new EventArgs());
        }

        private void OnGetAllConfigurations()
        {
            GetAllConfigurationsEvent?.Invoke(this, new EventArgs());
        }


        public void SetEnableLogPanel(bool enabled)
        {
        }

        private bool GetPluginSettigsFile()
        {
            // Setting XmlResolver to null stops LoadXml from fetching any external entities or
            // DTDs named in the file.
            _wrdoc = new XmlDocument();
            _wrdoc.XmlResolver = null;
            string settings;
            try
            {
                var exeLocation = AppDomain.CurrentDomain.BaseDirectory;
                // Reads Plugins.xml next to the executable and decrypts its text with the
                // constants above. A missing file, a failed decryption and malformed XML all end
                // up in the catch, which returns false.
                settings = RijndaelSimple.Decrypt(File.ReadAllText(Path.Combine(exeLocation, "Plugins.xml")),
                    PassPhrase, SaltValue, HashAlgorithm, PasswordIterations, InitVector, KeySize);
                _wrdoc.LoadXml(settings);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Creates one tab per plugin, with the plugin's icon number as the small image index. Each
        /// non-null menu panel becomes a tab item captioned with three leading spaces, plus a
        /// hidden, fill-docked child of panel1. NavigateMenu_ItemSelectionChanged trims the spaces
        /// off again to find the panel.
        /// </summary>
        private void InitializeMenu()
        {
            ToolBoxTab newTab;
            IPluginPropertis pluginProperty;

            foreach (Plugin plugin in _plugins)
            {
                newTab = new ToolBoxTab { Caption = plugin.Name, SmallImageIndex = plugin.CurrPlugin.IconNumber };
                NavigateMenu.AddTab(newTab);

                foreach (var tabItem in plugin.MenuItems)
                {
                    pluginProperty = tabItem.Value;
                    if (pluginProperty != null)
                    {
                        newTab.AddItem("   " + pluginProperty.NamePanel);
                        IPluginPropertis pluginPropertis = tabItem.Value;
                        // Each panel starts with its controls hidden and the plugin's settings
                        // applied. It stays invisible until an item selection shows it.
                        pluginPropertis.SetVisibleControls(false);
                        pluginPropertis.ApplySettings();
                        pluginPropertis.SetEnableControls();
                        tabItem.Value.Dock = DockStyle.Fill;
                        tabItem.Value.Visible = false;
                        panel1.Controls.Add(tabItem.Value);
                    }
                }
                // The TracksLogs tab shows the log panel, at 8 pt, in place of its item list.
                if (plugin.ID == "TracksLogs")
                {
                    newTab.Control = _panelLogInfo;
                    _panelLogInfo.Font = new Font(_panelLogInfo.Font.FontFamily, 8.0f);
                }
            }
        }

        /// <summary>
        /// Only these seven file names in the Addons folder are tried, and their check order sets
        /// the tab order. Directory.GetFiles returns the full path of each file that exists.
        /// </summary>
        private void FindPlugins()
        {
            const string pluginDirectory = "Addons";
            var path = AppDomain.CurrentDomain.BaseDirectory + pluginDirectory;

            var pluginFiles = new List<string>();

            if (File.Exists(path + @"\ContactsMenu.dll"))
                pluginFiles.Add(Directory.GetFiles(path, @"ContactsMenu.dll")[0]);
            if (File.Exists(path + @"\SmsMenu.dll"))
                pluginFiles.Add(Directory.GetFiles(path, @"SmsMenu.dll")[0]);
            if (File.Exists(path + @"\DeviceMenu.dll"))
                pluginFiles.Add(Directory.GetFiles(path, @"DeviceMenu.dll")[0]);
            if (File.Exists(path + @"\Firmware.dll"))
                pluginFiles.Add(Directory.GetFiles(path, @"Firmware.dll")[0]);
            if (File.Exists(path + @"\LogsMenu.dll"))
                pluginFiles.Add(Directory.GetFiles(path, @"LogsMenu.dll")[0]);
            if (File.Exists(path + @"\TracksLogsMenu.dll"))
                pluginFiles.Add(Directory.GetFiles(path, @"TracksLogsMenu.dll")[0]);
            if (File.Exists(path + @"\ReportsMenu.dll"))
                pluginFiles.Add(Directory.GetFiles(path, @"ReportsMenu.dll")[0]);

            foreach (string file in pluginFiles)
            {
                try
                {
                    var assembby = Assembly.LoadFile(file);
                    // Every type in the assembly that implements an interface named IPlugin is
                    // created with its parameterless constructor. Types whose interface lookup
                    // throws are skipped.
                    foreach (Type type in assembby.GetTypes())
                    {
                        Type rc;

                        try
                        {
                            rc = type.GetInterface("IPlugin");
                        }
                        catch
                        {
                            continue;
                        }

                        if (rc == null)
                            continue;

                        var plugin = (IPlugin)Activator.CreateInstance(type);

                        // Pairs the plugin with its <plugin> node from the settings, or with null
                        // when no node matches.
                        plugin.CurrPlugin = new Plugin(plugin, CheckInSettings(plugin));

                        plugin.MainForm = _instance;


                        // Plugins created before a failure in the same assembly stay in the list.
                        // The catch below only stops that file's remaining types.
                        _plugins.Add(plugin.CurrPlugin);

                        plugin.CurrPlugin.XDoc = _wrdoc;
                        // A plugin that reports a current configuration opens CfgForm, and one
                        // that changes profile updates the status strip.
                        plugin.RecivedCurrConfig += plugin_RecivedCurrConfig;
                        plugin.CurrentProfileChanged += plugin_CurrentProfileChanged;
                    }
                }
                catch (Exception err)
                {
                    // Shows the inner exception when there is one, so a constructor failure
                    // wrapped by Activator reports its own message.
                    MessageBox.Show((err.InnerException ?? err).Message);
                    _logger.Error((err));
                }
            }
        }

        private void plugin_CurrentProfileChanged(object sender, CurrentProfileChangedEventArgs e)
        {
            // Puts the profile name reported by the plugin into the status-strip profile label.
            toolStripLabel5.Text = String.Format(Resources.StatusStripProfileSelected, e.Name);
        }

        /// <summary>
        /// Opens CfgForm modally over the main form. Its send and save-to-file requests come back
        /// as SendConfigurationEventHaldler and a "SaveAll" save.
        /// </summary>
        private void plugin_RecivedCurrConfig(object sender, Common.Messages.ConfigMessages configMessages)
        {
            CfgForm cfgForm = new CfgForm(configMessages);
            cfgForm.SendConfigurationEventHaldler += cfgForm_SendConfigurationEventHaldler;
            cfgForm.SaveToFileConfigurationEventHaldler += cfgForm_SaveToFileConfigurationEventHaldler;
            cfgForm.ShowDialog(this);
        }

        private void cfgForm_SaveToFileConfigurationEventHaldler(object sender, EventArgs e)
        {
            OnSaveAllConfigurations("SaveAll");
        }

        private void cfgForm_SendConfigurationEventHaldler(object sender, EventArgs e)
        {
            OnSendConfiguration();
        }

        /// <summary>
        /// Returns the first &lt;plugin&gt; element whose ID attribute equals the plugin's ID,
        /// using an exact, case-sensitive match. Returns null when no element matches.
        /// </summary>
        private XmlNode CheckInSettings(IPlugin plugin)
        {
            XmlNodeList xenedit = _wrdoc.GetElementsByTagName("plugin");

            return xenedit.Cast<XmlNode>().FirstOrDefault(x => x.Attributes != null &&
                                                               (x.Attributes["ID"] != null && x.Attributes["ID"].Value == plugin.ID));
        }

        private void _comport_Error(object sender, GpsErrorEventArgs e)
        {
        }

        private void SMS_ConnectionStateChanged(object sender, EventArgs e)
        {
            ModemConnectionStateChanged();
        }

        /// <summary>
        /// Connection events may arrive on another thread. BeginInvoke queues this method on the UI
        /// thread and returns without waiting for it.
        /// </summary>
        private void ModemConnectionStateChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ModemConnectionStateChanged));
                return;
            }

            // Connected: the label shows the modem port, and the button offers to disconnect.
            // Otherwise both show the not-connected state.
            if (SMS.Default.IsConnected)
            {
                toolStripLabel3.Text = String.Format(CultureInfo.InvariantCulture,
                    Resources.StatusStripModemConnectedFormat, SMS.Default.PortName);
                connectModemToolStripMenuItem.Text = Resources.DisconnectModemLabel;
                connectModemToolStripMenuItem.Image = Resources.Modem_Diss_32x32;
            }
            else
            {
                toolStripLabel3.Text = Resources.StatusStripModemNotConnected;
                connectModemToolStripMenuItem.Image = Resources.con_mod24x24;
                connectModemToolStripMenuItem.Text = Resources.ConnectModemLabel;
            }
        }

        private void SMS_MessageStateChanged(object sender, MessageStateChangedEventArgs e)
        {
            // An unsent message that carries an exception has its rethrow turned off. Every other
            // state is left as it is.
            if (e.MessageState == MessageState.Unsent && e.Exception != null)
            {
                e.ThrowException = false;
            }
        }

        private delegate void SimPinRequired(object senter, SimPinRequiredEventArgs e);

        /// <summary>
        /// Uses a blocking Invoke, not BeginInvoke, because the modem code reads e.Pin after this
        /// returns. If the dialog is cancelled, e.Pin stays unset.
        /// </summary>
        private void SMS_SimPinRequired(object sender, SimPinRequiredEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new SimPinRequired(SMS_SimPinRequired), new[] { sender, e });
                return;
            }
            // Either PUK state asks for a PUK and a new PIN. Both values are read back from
            // GpsSerialPort.Instance, where the dialogs store them.
            if (e.PinCode.Equals("SIM PUK", StringComparison.OrdinalIgnoreCase) ||
                e.PinCode.Equals("SIM PUK2", StringComparison.OrdinalIgnoreCase))
            {
                EnterPukForm enterPukForm = new EnterPukForm();
                DialogResult dlgResult = enterPukForm.ShowDialog(this);
                if (dlgResult == DialogResult.OK)
                {
                    e.Pin = GpsSerialPort.Instance.SimPuk;
                    e.NewPin = GpsSerialPort.Instance.SimPin;
                }
            }
            else
            {
                EnterPinForm enterPinForm = new EnterPinForm();
                DialogResult dlgResult = enterPinForm.ShowDialog(this);
                if (dlgResult == DialogResult.OK)
                {
                    e.Pin = GpsSerialPort.Instance.SimPin;
                }
            }
        }

        private void InitializeModemHandling()
        {
            SMS.Default.ConnectionStateChanged += SMS_ConnectionStateChanged;
            SMS.Default.MessageStateChanged += SMS_MessageStateChanged;
            SMS.Default.SimPinRequired += SMS_SimPinRequired;

            // A successful modem connect saves its port name for the next connect. A failed one
            // shows the not-found message.
            ConnHandler.ModemConnHandler.ConnectionCompleted += (sender, e) =>
            {
                if (e.Estabilished)
                {
                    _gsmModemSerialPortConfig.PortName = e.PortName;
                    _gsmModemSerialPortConfig.Save();
                }
                else
                {
                    RtlAwareMessageBox.Show(this, Resources.ModemNotFoundDetails, Resources.ModemNotFoundTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            };
        }

        private void InitializeTrackerHandling()
        {
            // Copies the saved serial settings onto the shared port. The timeout is forced to 3000
            // on both the port and the in-memory config, but it is not saved here.
            _comport = GpsSerialPort.Instance;

            _comport.PortName = _gpsSerialPortConfig.PortName;
            _comport.BaudRate = _gpsSerialPortConfig.BaudRate;
            _comport.Parity = _gpsSerialPortConfig.Parity;
            _comport.DataBits = _gpsSerialPortConfig.DataBits;
            _comport.StopBits = _gpsSerialPortConfig.StopBits;
            _comport.Timeout = _gpsSerialPortConfig.Timeout = 3000;
            _comport.Error += _comport_Error;
            // Runs after each connect attempt. On success the port name is saved. Then the
            // firmware version must be readable and compatible, or the port is disconnected again.
            // Only after both checks does the GUI switch to the connected state.
            ConnHandler.TrackerConnHandler.ConnectionCompleted += (sender, e) =>
            {
                if (e.Estabilished)
                {
                    _gpsSerialPortConfig.PortName = e.PortName;
                    _gpsSerialPortConfig.Save();
                    if (GpsSerialPort.Instance.IsConnected)
                    {
                        Version version = GpsSerialPort.Instance.GetVersion();
                        if (version == null)
                        {
                            RtlAwareMessageBox.Show(this, Resources.FirmwareVersionReadError, Resources.UnknownFirmware,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            GpsSerialPort.Instance.Disconnect();
                            return;
                        }
                        Version assemblyVers = Assembly.GetExecutingAssembly().GetName().Version;
                        int compatibleBuildNum = assemblyVers.Build;
                        if (compatibleBuildNum == 0)
                            compatibleBuildNum++;
                        if (compatibleBuildNum != version.Major)
                        {
                            String errorMessage = String.Format(Resources.FirmwareVersionNotCompatible, version.ToString(),
                                assemblyVers.ToString());
                            RtlAwareMessageBox.Show(this, errorMessage, Resources.UnknownFirmware, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            GpsSerialPort.Instance.Disconnect();
                            return;
                        }
                        UpdateGuiOnConnected();
                    }
                    else
                    {
                        UpdateGuiOnDisconnected();
                        RtlAwareMessageBox.Show(this, Resources.GpsNotFoundDetails, Resources.DeviceNotFoundLabel,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    UpdateGuiOnDisconnected();
                    RtlAwareMessageBox.Show(this, Resources.GpsNotFoundDetails, Resources.DeviceNotFoundLabel,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            };
            // A disconnect from any cause resets the status strip, the connect button and
            // _configReaded.
            ConnHandler.TrackerConnHandler.Disconnected += (sender, e) => UpdateGuiOnDisconnected();
        }

        private void UpdateGuiOnConnected()
        {
            // The IMEI selects the configuration profile and is also used to look up the device in
            // Contacts.
            var imei = _comport.GetImei();
            ConfigManager.Instance.SetProfileByDevice(imei);
            SetGpsConnectionStatus(imei, _comport.GetVersion());
            connectToolStripMenuItem.Text = Resources.DisconnectLabel;
            connectToolStripMenuItem.Image = Resources.disconnected_32x32;
            // An IMEI not found in Contacts leads to a registration prompt. Answering Yes opens
            // the contact editor with only the IMEI filled in.
            if (!string.IsNullOrEmpty(imei) && Contacts.Instance.FindByImei(imei) == null &&
                MessageBox.Show(Resources.RegisterDeviceConfirm, Resources.Registration, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ContactsEdit contactsEdit = new ContactsEdit("", imei, "", "", "", "", "");
                contactsEdit.ShowDialog(this);
            }
            // With the device configuration tab open, the configuration is read from the device
            // once per connection.
            if (_selectedPlugin.Name == "Evtania" || (_selectedPlugin.Name == Resources.tabDeviceConfiguration))
            {
                if (GpsSerialPort.Instance.IsConnected)
                {
                    if (!_configReaded && ReadConfiguration())
                    {
                        _configReaded = true;
                        _defaultConfigLoaded = true;
                        if (ConfigManager.Instance.ActiveConfigurationNum == 1)
                        {
                            toolStripLabel5.Text = String.Format(Resources.StatusStripProfileSelected,
                                String.Format("{0} {1}", Resources.Profile, 1));
                        }
                    }
                }
            }
            // "Show this wizard when a device is connected": the wizard opens once every listener has taken the connect,
            // on the configuration the program holds (the one read above when Device configuration is open). A connect
            // from the wizard's own Welcome page clears the setting first.
            if (CommonConfig.Instance.ShowWizardWhenDeviceConnected)
                BeginInvoke(new EventHandler(startWizardToolStripMenuItem_Click), this, EventArgs.Empty);
        }

        /// <summary>
        /// The check is on imei + version, so a null version adds nothing. ("", null) gives the
        /// not-connected text, while ("356…", null) gives port and IMEI only. With a version, the
        /// driver provider and version are appended when the port's driver details can be found.
        /// </summary>
        private void SetGpsConnectionStatus(string imei, Version version)
        {
            if (string.IsNullOrEmpty(imei + version))
            {
                toolStripLabel2.Text = Resources.StatusStripDeviceNotConnected;
                return;
            }
            var driverProperties = PortUtils.GetDriverProperties(_comport.PortName);

            if (version != null)
            {
                if (driverProperties != null)
                {
                    toolStripLabel2.Text =
                        string.Format(CultureInfo.InvariantCulture, "{0} {1}, {2} {3}, {4} {5}, {6} {7} {8}.",
                            Resources.StatusStripDeviceConnected, _comport.PortName,
                            Resources.StatusStripImei, imei,
                            Resources.StatusStripVersion, version,
                            Resources.StatusStripDriver,
                            driverProperties.ProviderName,
                            driverProperties.Version);
                }
                else
                {
                    toolStripLabel2.Text =
                        string.Format(CultureInfo.InvariantCulture, "{0} {1}, {2} {3}, {4} {5}.",
                            Resources.StatusStripDeviceConnected, _comport.PortName,
                            Resources.StatusStripImei, imei,
                            Resources.StatusStripVersion, version);
                }
            }
            else
            {
                toolStripLabel2.Text = string.Format(CultureInfo.InvariantCulture, "{0} {1}, {2} {3}.",
                    Resources.StatusStripDeviceConnected, _comport.PortName, Resources.StatusStripImei, imei);
            }

        }


        private void UpdateGuiOnDisconnected()
        {
            // A null device clears the device-based profile choice in ConfigManager.
            ConfigManager.Instance.SetProfileByDevice(null);
            SetGpsConnectionStatus(string.Empty, null);
            connectToolStripMenuItem.Text = Resources.ConnectLabel;
            connectToolStripMenuItem.Image = Resources.con_track24x24;
            _configReaded = false;
        }


        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowOptionsForm();
        }

        /// <summary>
        /// After OK, both configs are reloaded from storage. The new port values go onto the shared
        /// port only while it is disconnected, so an open connection keeps its current settings.
        /// </summary>
        private void ShowOptionsForm()
        {
            using (var optionsForm = new OptionsForm())
            {
                if (optionsForm.ShowDialog(this) == DialogResult.OK)
                {
                    _gpsSerialPortConfig.Reload();
                    _gsmModemSerialPortConfig.Reload();

                    if (!_comport.IsConnected)
                    {
                        _comport.PortName = optionsForm.GpsSerialPortConfig.PortName;
                        _comport.BaudRate = optionsForm.GpsSerialPortConfig.BaudRate;
                        _comport.DataBits = optionsForm.GpsSerialPortConfig.DataBits;
                        _comport.Parity = optionsForm.GpsSerialPortConfig.Parity;
                        _comport.StopBits = optionsForm.GpsSerialPortConfig.StopBits;
                        _comport.Timeout = optionsForm.GpsSerialPortConfig.Timeout;
                    }
                }
            }
        }


        /// <summary>
        /// Connects to the tracker, or disconnects if it is already connected
        /// </summary>
        private void Connect()
        {
            if (_comport.IsConnected)
            {
                ConnHandler.TrackerConnHandler.Disconnect();
            }
            else
            {
                // Clears the password, PIN and PUK fields and their write flags on the shared
                // port, and ConfigManager's deleted counter, so nothing from an earlier session
                // carries over into this one.
                _instance.DisconnectWhenDeviceRemoved += OnDisconnectWhenDeviceRemoved;
                GpsSerialPort.Instance.GhNewPsw = string.Empty;
                GpsSerialPort.Instance.GhOldPsw = string.Empty;
                GpsSerialPort.Instance.Enable_writeGhPsw = false;
                GpsSerialPort.Instance.SimPuk = string.Empty;
                GpsSerialPort.Instance.SimPin = string.Empty;
                GpsSerialPort.Instance.Write_pkpn = true;
                GpsSerialPort.Instance.Enable_writePin = false;
                ConfigManager.CountDeletedSFs = 0;
                ConnHandler.TrackerConnHandler.Connect(_gpsSerialPortConfig);
            }
        }

        /// <summary>
        /// Shows the chosen item's panel, then makes sure the device configuration is filled in. It
        /// reads from a connected device when that read is still pending, and otherwise loads the
        /// defaults once.
        /// </summary>
        private void NavigateMenu_ItemSelectionChanged(ToolBoxItem sender, EventArgs e)
        {
            if (_enableShow && _selectedPlugin != null)
            {
                _enableShow = false;
                Plugin p = _selectedPlugin;

                // The panel name is the caption without "->" and the padding spaces, so "
                // General" becomes "General". The TracksLogs plugin always uses its "Monitoring"
                // panel.
                string name = p.ID != "TracksLogs" ? sender.Caption.Replace(@"->", "").Trim() : "Monitoring";
                var pluginItem = p.CurrPlugin.PanelItem(name);

                if (pluginItem != null)
                {
                    if (_currentVisiblePanel != null)
                        _currentVisiblePanel.Visible = false;
                    if (sender != null)
                        MainTitle.Text = sender.Caption;
                    else if (name == "Monitoring")
                        MainTitle.Text = GH1x00Configurator.Properties.Resources.tabMonitoring;
                    _currentVisiblePanel = pluginItem;
                    pluginItem.Visible = true;
                }
                if (_selectedPlugin.Name == "Evtania" || (_selectedPlugin.Name == Resources.tabDeviceConfiguration))
                {
                    if (GpsSerialPort.Instance.IsConnected)
                    {
                        // ReadConfiguration shows its own error messages. On failure both flags
                        // stay false, so the default-load block below fills in instead.
                        if (!_configReaded && ReadConfiguration())
                        {
                            _configReaded = true;
                            _defaultConfigLoaded = true;
                            if (ConfigManager.Instance.ActiveConfigurationNum == 1)
                            {
                                toolStripLabel5.Text = String.Format(Resources.StatusStripProfileSelected,
                                    String.Format("{0} {1}", Resources.Profile, 1));
                            }
                        }
                    }
                }

                if (_selectedPlugin.Name == Resources.tabDeviceConfiguration ||
                    (_selectedPlugin.Name == Resources.tabDeviceConfiguration))
                {
                    // No device, and nothing loaded yet: load the default configuration and show
                    // profile 1 as the selected one.
                    if (!GpsSerialPort.Instance.IsConnected && !_configReaded && !_defaultConfigLoaded)
                    {
                        OnLoadDefaultConfiguration();
                        _defaultConfigLoaded = true;
                        toolStripLabel5.Text = String.Format(Resources.StatusStripProfileSelected,
                            String.Format("{0} {1}", Resources.Profile, 1));
                    }
                }

                if (_selectedPlugin.Name == "Evtania" || (_selectedPlugin.Name == Resources.tabDeviceConfiguration))
                {
                    // Device connected but the read failed. For example, a bad protocol version
                    // leaves _configReaded false, so the defaults are loaded once here.
                    if (GpsSerialPort.Instance.IsConnected && !_configReaded && !_defaultConfigLoaded)
                    {
                        OnLoadDefaultConfiguration();
                        _defaultConfigLoaded = true;
                        toolStripLabel5.Text = String.Format(Resources.StatusStripProfileSelected,
                            String.Format("{0} {1}", Resources.Profile, 1));
                    }
                }
            }
        }

        private void OnLoadDefaultConfiguration()
        {
            // Raised with the form as sender, which tells subscribers this is a default load and
            // not a device read.
            ConfigurationReceived?.Invoke(this, new EventArgs());
        }

        private void NavigateMenu_TabSelectionChanged(ToolBoxTab sender, EventArgs e)
        {
            try
            {
                // The bottom button bar is hidden first and shown again only for plugins that ask
                // for navigation.
                panelMain.Controls["gradientPanelButtom"].Visible = false;
                string namePlugin = sender.Caption;
                // Tab captions are plugin names. If no plugin matches, the null access below
                // throws, and the catch logs the exception.
                _selectedPlugin = _plugins.Find(p => p.Name == namePlugin);
                if (_selectedPlugin.CurrPlugin.NeedNovigation)
                    panelMain.Controls["gradientPanelButtom"].Visible = true;

                _enableShow = true;
                // Re-shows the new tab's selected item, with the gate opened just before the call.
                NavigateMenu_ItemSelectionChanged(sender.SelectedItem, new EventArgs());
            }
            catch (Exception ex)
            {
                _logger.Error("MainForms.cs", ex);
            }
        }

        private void NavigateMenu_Load(object sender, EventArgs e)
        {
            // Runs the tab handler once for the toolbox's initial tab.
            var toolBox = (ToolBox)sender;
            NavigateMenu_TabSelectionChanged(toolBox.SelectedTab, new EventArgs());
        }

        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Connect();
        }

        /// <summary>
        /// A null protocol version disconnects the tracker at once. Otherwise SplashRecvForm reads
        /// the device modally. Success needs no error, an identified device and a result. Main and
        /// default settings are replaced only when present, and each profile is stored at its own
        /// index before ConfigurationReceived is raised.
        /// </summary>
        public bool ReadConfiguration()
        {
            _logger.Debug("Start read configuration...");

            Version protocolVersion = _comport.GetProtocolVersion();
            if (protocolVersion == null)
            {
                RtlAwareMessageBox.Show(this, Resources.ProtocolVersionReadError, Resources.UnknownProtocol,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                ConnHandler.TrackerConnHandler.Disconnect();
                return false;
            }

            using (SplashRecvForm splashRecvForm = new SplashRecvForm())
            {
                splashRecvForm.ShowDialog(this);
                Exception error = splashRecvForm.Result?.Error;
                if (error == null && splashRecvForm.Identified && splashRecvForm.Result != null)
                {
                    if (splashRecvForm.Result.Main != null) ConfigManager.Instance.MainConfiguration = splashRecvForm.Result.Main;
                    if (splashRecvForm.Result.DefaultMain != null) ConfigManager.Instance.DefaultMainConfiguration = splashRecvForm.Result.DefaultMain;
                    for (int i = 0; i < splashRecvForm.Result.Profiles.Length; i++)
                    {
                        ConfigManager.Instance.SetConfiguration(i, splashRecvForm.Result.Profiles[i]);
                    }
                    OnConfigurationReceived(splashRecvForm);
                    _logger.Debug("Configuration read successful...");
                    return true;
                }

                // An unidentified device without an error gives false with no message at all.
                if (error != null || splashRecvForm.Identified)
                {
                    if (error != null)
                    {
                        _logger.DebugFormat("Configuration read with error {0}", error.Message);
                        // The firmware rejected the request as unsupported, so the incompatibility
                        // message is shown instead of the generic not-found one.
                        if (error is GH1x00Configurator.GPS.NotSupportedException)
                        {
                            RtlAwareMessageBox.Show(this, Resources.NotCompatibleMsg, string.Empty, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                        else
                        {
                            RtlAwareMessageBox.Show(this, Resources.DeviceNotFoundDetails, Resources.DeviceNotFoundTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        _logger.DebugFormat("Configuration read with error {0}", "Bad gh status");
                        if (splashRecvForm.Result != null && Resources.ResourceManager != null &&
                            Resources.ConfigReadError != null)
                        {
                            // The resource key is built by formatting ConfigReadError with the
                            // integer PIN status. The resulting text is then formatted with a line
                            // break in place of {0}.
                            RtlAwareMessageBox.Show(this,
                                string.Format(
                                    Resources.ResourceManager.GetString(
                                        string.Format(Resources.ConfigReadError,
                                            (int)splashRecvForm.Result.GHStatus.GHPinStatus)),
                                    Environment.NewLine), Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Config received handler
        /// i.e. main form will read config from splashform the same way as from other places
        /// </summary>
        /// <param name="dlg"></param>
        private void OnConfigurationReceived(SplashRecvForm dlg)
        {
            // The splash form is the sender, so subscribers take the configuration from it just as
            // they would from any other source.
            ConfigurationReceived?.Invoke(dlg, new EventArgs());
        }

        private void OnSendConfiguration()
        {
            SendConfigurationEventHaldler?.Invoke(this, new EventArgs());
        }

        public void InMapMode(bool mapMode)
        {
        }

        /// <summary>
        /// Hides every top-level control after recording its visibility, then maximizes the form
        /// without borders and shows only panelMain without its button bar.
        /// </summary>
        public void FullScreen()
        {
            _mainControls = new Dictionary<string, bool>();
            foreach (Control c in Controls)
            {
                _mainControls.Add(c.Name, c.Visible);
                c.Visible = false;
            }

            _fwindowState = WindowState;
            WindowState = FormWindowState.Maximized;
            FormBorderStyle = FormBorderStyle.None;

            panelMain.Visible = true;
            gradientPanelButtom.Visible = false;

            OnInFullScreen(true);
            Focus();
        }

        public void WorkScreen()
        {
            // Restores the window state and each control's visibility from the snapshot FullScreen
            // took.
            WindowState = _fwindowState;
            FormBorderStyle = FormBorderStyle.Sizable;
            foreach (KeyValuePair<string, bool> pair in _mainControls)
            {
                Controls[pair.Key].Visible = pair.Value;
            }

            OnInFullScreen(false);

            exitFullScreenButton.Visible = false;

            // The geofence panel uses the bottom button bar, so the bar comes back with it.
            if (_currentVisiblePanel.Name == "PanelGeoFence")
            {
                gradientPanelButtom.Visible = true;
            }
        }

        private void connectModemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles the modem: disconnects when it is connected, and otherwise connects with the
            // saved modem settings.
            if (SMS.Default.IsConnected)
                GsmModemDisconnect();
            else
                GsmModemConnect();
        }


        private void GsmModemDisconnect()
        {
            ConnHandler.ModemConnHandler.Disconnect();
        }

        private void GsmModemConnect()
        {
            ConnHandler.ModemConnHandler.Connect(_gsmModemSerialPortConfig);
        }


        /// <summary>
        /// Refreshes the geozones first. When connected but not yet read, it reads the device
        /// before asking plugins for all configurations, and marks the read done whatever
        /// ReadConfiguration returned.
        /// </summary>
        public void OnRefreshInReport()
        {
            OnGetGeoZones(); //Notify Plugins that GeoZones List changed
            if (GpsSerialPort.Instance.IsConnected && !_configReaded)
            {
                ReadConfiguration();
                OnGetAllConfigurations();
                _configReaded = true;
            }
            else
            {
                OnGetAllConfigurations();
            }
        }


        private void buttonWrite_Click(object sender, EventArgs e)
        {
            try
            {
                OnNeedConfigEventHandler();
            }
            catch (Exception error)
            {
                _logger.DebugFormat("Configuration send with error {0}", error);
                RtlAwareMessageBox.Show(this, Resources.NotRespondingDetails, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ConnHandler.TrackerConnHandler.Disconnect();
            }
        }


        private void OnInFullScreen(bool inFullScreen)
        {
            // The exit button appears only in full screen on the Monitoring plugin. Every other
            // plugin is told through InFullScreen alone.
            if (_selectedPlugin.Name.Equals("Monitoring"))
            {
                if (inFullScreen)
                {
                    exitFullScreenButton.Visible = true;
                }
            }
            InFullScreen?.Invoke(inFullScreen, new EventArgs());
        }

        private void OnNeedConfigEventHandler()
        {
            NeedConfigEventHandler?.Invoke(this, new EventArgs());
        }

        #region Form events

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disconnects first, then closes the map, lets each plugin save its parameters, and
            // finally stores the window geometry and tab index that MainForm_Load and
            // MainForm_Shown restore.
            if (_comport != null && _comport.IsConnected)
            {
                ConnHandler.TrackerConnHandler.Disconnect();
            }

            MapsManager.Default.Close();

            foreach (Plugin plugin in Plugins)
            {
                var currentPlugin = plugin.CurrPlugin;
                if (currentPlugin != null)
                {
                    currentPlugin.SaveParameters();
                }
            }

            AppConfig.Default.MainFormTop = Top;
            AppConfig.Default.MainFormLeft = Left;
            AppConfig.Default.MainFormWidth = Width;
            AppConfig.Default.MainFormHeight = Height;
            AppConfig.Default.MainFormState = WindowState;
            AppConfig.Default.NavigateMenuTabIndex = NavigateMenu.SelectedTabIndex;
            AppConfig.Default.Save();
        }

        private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 27 is Escape, and it leaves full screen.
            if (e.KeyChar == (char)Keys.Escape)
            {
                exitFullScreenButton.Visible = false;
                WorkScreen();
            }
        }

        private void exitFullScreenButton_Click(object sender, EventArgs e)
        {
            exitFullScreenButton.Visible = false;
            WorkScreen();
        }

        private void saveConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnSaveAllConfigurations("Save");
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            OnLoadAllConfiguration();
        }


        private void OnLoadAllConfiguration()
        {
            LoadAllConfigurationsEvent?.Invoke(this, new EventArgs());
        }

        private void OnLoadAllConfigurationFromCmdLine()
        {
            LoadAllConfigurationsFromCmdLineEvent?.Invoke(this, new EventArgs());
        }


        public void OnGetGeoZones()
        {
            GetGeoZones?.Invoke(this, new EventArgs());
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Form Name is used as the key, so at most one HelpForm is open. A second click brings
            // the open one to the front.
            if (Application.OpenForms["HelpForm"] == null)
            {
                HelpForm help = new HelpForm();
                help.Show();
            }
            else
            {
                Application.OpenForms["HelpForm"].BringToFront();
            }
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AssistantUpdater.AssistantUpdate();
        }

        private void aboutToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            AboutForm aboutForm = new AboutForm();
            aboutForm.Show();
        }

        private void NavigateMenu_MouseClick(object sender, MouseEventArgs e)
        {
            // Handles mouse-up on the toolbox. When the tab has a selected item, it opens the gate
            // and shows that item's panel again. Otherwise it gives the tab an empty item.
            var nav = sender as ToolBox;
            if (nav != null && nav.SelectedTab.SelectedItem != null)
            {
                _enableShow = true;
                NavigateMenu_ItemSelectionChanged(((ToolBox)sender).SelectedTab.SelectedItem, new EventArgs());
            }
            else if (nav != null)
            {
                nav.SelectedTab.SelectedItem = new ToolBoxItem();
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The window state is set before the saved position and size are applied.
            WindowState = AppConfig.Default.MainFormState;
            Top = AppConfig.Default.MainFormTop;
            Left = AppConfig.Default.MainFormLeft;
            Width = AppConfig.Default.MainFormWidth;
            Height = AppConfig.Default.MainFormHeight;
            TopMost = false;
            Activate();
        }


        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Modal. It also runs through BeginInvoke from UpdateGuiOnConnected when the
        /// wizard-on-connect setting is on.
        /// </summary>
        private void startWizardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var wizardForm = new GH1x00Configurator.Configuration.Wizard.WizardForm())
            {
                wizardForm.ShowDialog(this);
            }
        }

        private void panel1_SizeChanged(object sender, EventArgs e)
        {
        }

        public void RelodeLogsPanel()
        {
            _panelLogInfo.FillLogsTable();
        }

        private void collapsibleSplitter1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the splitter puts the left menu back to 260 px wide.
            collapsibleSplitter1.Location = new Point(260, collapsibleSplitter1.Location.Y);
            panelMainLeft.Size = new Size(260, panelMainLeft.Size.Height);
        }

        private void toolStripMenuItem15_Click(object sender, EventArgs e)
        {
            OnSaveAllConfigurations("SaveAll");
        }

        #endregion

        public string[] GetCommandLineArgs()
        {
            return Program.CmdLine;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Restores the tab saved on close. A command-line load follows, but only when the
            // first argument is non-empty, by which time the tab's panels exist.
            NavigateMenu.SelectedTabIndex = AppConfig.Default.NavigateMenuTabIndex;
            NavigateMenu.RefreshTabs();
            if (GetCommandLineArgs().Length > 0)
            {
                if (!string.IsNullOrEmpty(GetCommandLineArgs()[0]))
                    OnLoadAllConfigurationFromCmdLine();
            }
        }

        private void OnDisconnectWhenDeviceRemoved(object sender, EventArgs e)
        {
            // While a CfgForm exists and is visible, device removal does not disconnect here. In
            // every other case the tracker is disconnected.
            if (CfgForm.Instance != null)
            {
                if (!CfgForm.Instance.Visible)
                {
                    ConnHandler.TrackerConnHandler.Disconnect();
                }
            }
            else
            {
                ConnHandler.TrackerConnHandler.Disconnect();
            }
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            // Closes the splash on the first activation after its window handle exists.
            CloseSplash();
        }
    }
}
