/*
 * Main window of the configurator. The constructor starts a splash screen on a pool thread,
 * decrypts the plugin settings XML, restores the tracker and GSM modem port settings and
 * subscribes to their connection handlers. It then loads the add-on assemblies and builds one
 * navigation tab per plugin. Plugins are reached through the events declared here, which the form
 * raises from menus, buttons and navigation. Connecting a tracker reads its IMEI and version, can
 * offer registration and an AGPS upload, and on a configuration tab reads the device configuration
 * once, guarded by configReaded. Closing saves plugin parameters, configurations and the window
 * layout.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.Plugins;
using GH1x00Configurator.Configuration;
using GH1x00Configurator.GPS;
using GH1x00Configurator.Properties;
using Jalterex.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using Ascend.Windows.Forms;
using Silver.UI;
using System.Threading;
using Config = GH1x00Configurator.Common.Config;
using GH1x00Configurator.GSM;
using GH1x00Configurator.Common.Config;
using GH1x00Configurator.Common.GUI.Conn;
using GH1x00Configurator.Common.Compatibility;
using System.Data;
using Jalterex.Logging;
using Jalterex.Mapping;
using GH1x00Configurator.Common.Mapping;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.DeviceUtils;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;

namespace GH1x00Configurator.GUI
{
    public class MainForm : DeviceAwareForm, IMainForm, IMessageFilter
    {
        /// <summary>
        /// Used by PreFilterMessage to find the native window under the mouse pointer, given in
        /// screen coordinates.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr WindowFromPoint(Point pt);

        /// <summary>
        /// Used by PreFilterMessage to pass a wheel message on, unchanged, to the window found
        /// under the pointer.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        /// <summary>
        /// Every event below is raised through a small On... helper that checks for subscribers
        /// first, so raising one with no subscribers does nothing.
        /// </summary>
        public event EventHandler NeedConfigEventHandler;
        /// <summary>
        /// Raised by OnInFullScreen with the new state boxed as a bool in the sender slot, not with
        /// this form.
        /// </summary>
        public event EventHandler InFullScreen;
        public event EventHandler ChangeSelectedLog;
        public event EventHandler SaveAllConfigurationsEvent;
        public event EventHandler GetAllConfigurationsEvent;
        /// <summary>
        /// The sender of this event is the string "Save" or "SaveAll", passed by
        /// OnSaveAllConfigurations, so handlers can tell the menu entries apart.
        /// </summary>
        public event EventHandler SaveAllChangesToConfigurationsEvent;
        public event EventHandler LoadAllConfigurationsEvent;
        public event EventHandler LoadAllConfigurationsFromCmdLineEvent;
        /// <summary>
        /// Raised with this form as sender when defaults are to be loaded
        /// (OnLoadDefaultConfiguration), and with the SplashRecvForm as sender after a device read
        /// (OnConfigurationReceived); handlers can tell the two cases apart by the sender.
        /// </summary>
        public event EventHandler ConfigurationReceived;
        public event EventHandler SendConfigurationEventHaldler;
        /// <summary>
        /// Folder that receives the downloaded AGPS file; Send_AGPS_file creates it when missing
        /// and deletes the file again after sending.
        /// </summary>
        readonly string AGPS_DIR = Path.Combine(GH1x00Configurator.GPS.GpsSerialPort.GetAppMyDocumentsRoot(), "AGPS");
        public event EventHandler GetGeoZones;
        // encryption parameters
        private string passPhrase = "<PASS_PHRASE>";  // ENCRYPTION KEY 1
        /// <summary>
        /// This value and the ones that follow are passed unchanged to RijndaelSimple.Decrypt in
        /// GetPluginSettigsFile. If any of them changes, Plugins.xml no longer decrypts and the
        /// constructor calls Application.Exit.
        /// </summary>
        private string saltValue = "<SALT_VALUE>";  // ENCRYPTION KEY 2
        private string hashAlgorithm = "SHA1";
        private int passwordIterations = 2;
        private string initVector = "@1B2c3D4e5F6g7H8";
        private int keySize = 256;

        /// <summary>
        /// Set by NavigateMenu_TabSelectionChanged from the tab caption. UpdateGUIOnConnected,
        /// NavigateMenu_ItemSelectionChanged and OnInFullScreen use it without a null check, so a
        /// tab must be selected before they run.
        /// </summary>
        private Plugin selectedPlugin;  // Currently selected plugin
        /// <summary>
        /// Window state saved by FullScreen and put back by WorkScreen.
        /// </summary>
        FormWindowState fwindowState = FormWindowState.Normal;

        /// <summary>
        /// The singleton GpsSerialPort, set in InitializeTrackerHandling; it stays null until then.
        /// </summary>
        private GpsSerialPort _comport;
        /// <summary>
        /// Set first in the constructor, so FindPlugins can hand it to each plugin and Instance
        /// returns this form.
        /// </summary>
        private static MainForm instance;

        /// <summary>
        /// Stored tracker port settings. They are copied into _comport at start-up and again after
        /// the options dialog, and saved with the port name of each successful connection.
        /// </summary>
        private SerialPortConfig gpsSerialPortConfig;
        /// <summary>
        /// Stored modem port settings, passed to ModemConnHandler.Connect and saved with the port
        /// name of each successful connection.
        /// </summary>
        private SerialPortConfig gsmModemSerialPortConfig;

        /// <summary>
        /// version `1.16` of a protocol
        /// </summary>
        readonly Version SUPPORTED_PROTOCOL_VER = new Version(1, 16);

        /// <summary>
        /// Document in XML format holds plugins specific configuration
        /// </summary>
        private XmlDocument wrdoc;
        /// <summary>
        /// True once the configuration has been read from the connected device.
        /// UpdateGUIOnDisconnected clears it, so each new connection reads the configuration again.
        /// </summary>
        private bool configReaded = false;
        /// <summary>
        /// Visibility of each top-level control, keyed by control name, recorded by FullScreen and
        /// restored by WorkScreen.
        /// </summary>
        private Dictionary<string, bool> mainControls;
        private List<Plugin> plugins = new List<Plugin>();
        /// <summary>
        /// Set once either a device read or the default configuration has filled the configuration
        /// views. It stops ConfigurationReceived from being raised again for defaults, and nothing
        /// shown here resets it.
        /// </summary>
        private bool defaultConfigLoaded = false;
        /// <summary>
        /// Gate for NavigateMenu_ItemSelectionChanged. The handler clears it on entry, and only a
        /// tab change or a mouse-up on the menu sets it again, so a selection event from the
        /// toolbox alone does not switch panels twice.
        /// </summary>
        bool Enable_show = true;
        ConfigManager configManager;

        String configFileSave = "";

        /// <summary>
        /// Log list used as the content of the TracksLogs tab instead of item entries. Its
        /// selection changes are forwarded as ChangeSelectedLog.
        /// </summary>
        PanelLogInfo panelLogInfo = new PanelLogInfo();
        /// <summary>
        /// The one plugin panel shown inside panel1; it is hidden before the next panel is shown.
        /// </summary>
        Control currentVisiblePanel = null;

        ILog _logger;

        public static MainForm Instance
        {
            get { return instance; }
        }

        public List<Plugin> Plugins
        {
            get { return plugins; }
        }

        /// <summary>
        /// The order of steps matters. The splash starts first, then the designer builds the
        /// controls. Plugins.xml must be decrypted into wrdoc before FindPlugins hands that
        /// document and each plugin's node to the plugins. The connection handlers must be
        /// configured before their events are subscribed, and InitializeMenu needs the filled
        /// plugin list.
        /// </summary>
        public MainForm()
        {
            instance = this;

            _logger = LogManager.GetLogger(this.GetType());
            _logger.Debug("Starting splash screen...");

            // The splash runs its own message loop through Application.Run on a pool thread. The
            // caller's UI culture is passed in as state and applied there, so the splash is
            // localized like the main form.
            WaitCallback cb = (state) => { Thread.CurrentThread.CurrentUICulture = state as System.Globalization.CultureInfo; StartSplash(); };
            ThreadPool.QueueUserWorkItem(cb, System.Globalization.CultureInfo.CurrentUICulture);

            _logger.Debug("Splash screen started.");
            
            InitializeComponent();
            // If Plugins.xml is missing, cannot be decrypted or is not valid XML, Application.Exit
            // is called; the remaining steps of this constructor still run.
            if (!GetPluginSettigsFile()) { Application.Exit(); }

            GH1x00Configurator.DataStorage.StorageAccess.Initialize();

            gpsSerialPortConfig = new GpsSerialPortConfig();
            // An empty Version means these settings have never been stamped. Upgrade runs once,
            // then the product version is written so that later starts skip this block.
            if (string.IsNullOrEmpty(gpsSerialPortConfig.Version))
            {
                gpsSerialPortConfig.Upgrade();
                gpsSerialPortConfig.Version = Application.ProductVersion;
            }

            gsmModemSerialPortConfig = new GsmSerialPortConfig();
            if (string.IsNullOrEmpty(gsmModemSerialPortConfig.Version))
            {
                // On the first run the modem settings get RTS handshaking and are saved before
                // Upgrade and the version stamp.
                gsmModemSerialPortConfig.Handshake = System.IO.Ports.Handshake.RequestToSend;
                gsmModemSerialPortConfig.Save();
                gsmModemSerialPortConfig.Upgrade();
                gsmModemSerialPortConfig.Version = (System.Windows.Forms.Application.ProductVersion);
            }

            // Sets up TrackerConnHandler and ModemConnHandler for this form; the two Initialize...
            // calls below subscribe to their events.
            ConnHandler.Configure(this);

            InitializeTrackerHandling();
            InitializeModemHandling();

            FindPlugins();
            InitializeMenu();


            buttonWrite.Visible = true;
            // Places the write button 114 pixels from the right edge of the bottom panel, keeping
            // its vertical position.
            buttonWrite.Location = new Point() { Y = buttonWrite.Location.Y, X = gradientPanelButtom.Width - 114 };
            
            panelLogInfo.LogsSelectChanged += new EventHandler(panelLogInfo_LogsSelectChanged);

            configManager = ConfigManager.Instance;

            toolStripLabel2.Text = Resources.StatusStripDeviceNotConnected;
            toolStripLabel5.Text = Resources.StatusStripProfileNotSelected;

            // Sends every message of this UI thread through PreFilterMessage before it is
            // dispatched.
            Application.AddMessageFilter(this);
        }
        /// <summary>
        /// Makes the mouse wheel scroll the control under the pointer, not the focused one.
        /// Returning true consumes the original message; returning false lets it go on normally.
        /// </summary>
        public bool PreFilterMessage(ref System.Windows.Forms.Message m)
        {
            // 0x20A is WM_MOUSEWHEEL, whose LParam holds the screen position: the low 16 bits are
            // x and the high 16 bits are y. For example, 0x00C80064 gives x = 100 and y = 200.
            if (m.Msg == 0x20A)
            {
                // WM_MOUSEWHEEL, find the control at screen position m.LParam
                Point pos = new Point(m.LParam.ToInt32() & 0xffff, m.LParam.ToInt32() >> 16);
                IntPtr hWnd = WindowFromPoint(pos);
                // The message is forwarded only to a different window that belongs to a WinForms
                // control of this process. Skipping m.HWnd keeps the forwarded copy from being
                // sent on again when it comes back through this filter.
                if (hWnd != IntPtr.Zero && hWnd != m.HWnd && Control.FromHandle(hWnd) != null)
                {
                    SendMessage(hWnd, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds the pushpin to the default map and switches to the Monitoring tab. When no map
        /// manager exists or the tab cannot be found (IndexOfTab gives -1), a message box reports
        /// that no map plugin was found.
        /// </summary>
        public void ShowOnMap(Jalterex.Mapping.Pushpin pushpin)
        {
            int monitoringTabIndex = NavigateMenu.IndexOfTab(NavigateMenu[Resources.tabMonitoring]);
            if (MapsManager.Default != null && monitoringTabIndex != -1)
            {
                MapsManager.Default.AddPushpin(pushpin);
                NavigateMenu.SelectedTabIndex = NavigateMenu.IndexOfTab(NavigateMenu[Resources.tabMonitoring]);
            }
            else
            {
                MessageBox.Show(Resources.NoMapPluginFound);
            }
        }

        public bool IsDeviceConnected()
        {
            return _comport.IsConnected;
        }

        private void panelLogInfo_LogsReloading(object sender, EventArgs e)
        {
            OnLogsReloading(sender, e);
        }

        private void OnLogsReloading(object sender, EventArgs e)
        {
            if (ChangeSelectedLog != null) ChangeSelectedLog(sender, e);
        }
        private void panelCfg_SaveToFileConfigurationEventHaldler(object sender, EventArgs e)
        {
            OnSaveAllConfigurations("Save");
        }

        public void CloseSplashScreen()
        {

            CloseSplash();
        }

        /// <summary>
        /// The splash belongs to another thread and may not have a handle yet. In that case nothing
        /// happens, and splash stays set so that a later call, for example from MainForm_Activated,
        /// can close it. After one successful close, splash is null and further calls return at
        /// once.
        /// </summary>
        private void CloseSplash()
        {
            if (splash == null || !splash.IsHandleCreated || splash.IsDisposed)
            {
                return;
            }
            splash.SplashClose();
            splash = null;
        }
        /// <summary>
        /// Static so that the pool thread in StartSplash and the UI thread in CloseSplash see the
        /// same instance.
        /// </summary>
        static NewSplash splash;
        private static void StartSplash()
        {

            splash = new NewSplash();
            
            Application.Run(splash);
        }

        private void panelCfg_VisibleChanged(object sender, EventArgs e)
        {


        }

        void panelLogInfo_LogsSelectChanged(object sender, System.EventArgs e)
        {
            OnChangeSelectedLog(sender, e);
        }

        private void OnChangeSelectedLog(object sender, EventArgs e)
        {
            if (ChangeSelectedLog != null) ChangeSelectedLog(sender, e);
        }

        private void OnSaveAllConfigurations(string obj)
        {
            if (SaveAllChangesToConfigurationsEvent != null) SaveAllChangesToConfigurationsEvent(obj, new EventArgs());
        }


        private void OnGetAllConfigurations()
        {
            if (GetAllConfigurationsEvent != null) GetAllConfigurationsEvent(this, new EventArgs());
        }

        public void SetEnableLogPanel(bool enabled)
        {
        }

        /// <summary>
        /// Reads Plugins.xml beside the executable, decrypts its text and loads it into wrdoc. Any
        /// exception on the way (missing file, failed decryption, bad XML) gives false. wrdoc is
        /// created before the try, so it is never null afterwards, even when loading fails.
        /// </summary>
        private bool GetPluginSettigsFile()
        {
            wrdoc = new XmlDocument();
            try
            {
                string s = RijndaelSimple.Decrypt(System.IO.File.ReadAllText(
                    Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins.xml")),
                    this.passPhrase,
                    this.saltValue,
                    this.hashAlgorithm,
                    this.passwordIterations,
                    this.initVector,
                    this.keySize); // 256

                // Load the decrypted string.
                wrdoc.LoadXml(s);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Builds one toolbox tab per plugin, in the order FindPlugins loaded them. The tab caption
        /// is the plugin name, which NavigateMenu_TabSelectionChanged later uses to find the plugin
        /// again.
        /// </summary>
        private void InitializeMenu()
        {
            foreach (Plugin plugin in plugins)
            {
                ToolBoxTab currTab = new ToolBoxTab();
                currTab.Caption = plugin.Name;
                currTab.SmallImageIndex = plugin.CurrPlugin.IconNumber;
                this.NavigateMenu.AddTab(currTab);

                // Each non-null menu panel gets an item captioned with its NamePanel after three
                // spaces. NavigateMenu_ItemSelectionChanged trims these spaces to look the panel
                // up again, so "   Settings" becomes "Settings".
                foreach (KeyValuePair<string, PluginsUserControl> pContr in plugin.MenuItems)
                {
                    if (pContr.Value == null) continue;

                    IPluginPropertis ipContr = pContr.Value as IPluginPropertis;
                    currTab.AddItem("   " + ipContr.NamePanel);
                    if (pContr.Value != null)
                    {
                        ((IPluginPropertis)pContr.Value).SetVisibleControls(false);
                        ((IPluginPropertis)pContr.Value).ApplySettings();
                        ((IPluginPropertis)pContr.Value).SetEnableControls();
                        // Every panel is docked into panel1 and starts hidden; navigation shows
                        // one panel at a time.
                        pContr.Value.Dock = DockStyle.Fill;
                        pContr.Value.Visible = false;
                        this.panel1.Controls.Add(pContr.Value);
                    }
                }

                // The TracksLogs tab shows panelLogInfo as its content, with an 8-point font.
                if (plugin.ID == "TracksLogs")
                {
                    currTab.Control = panelLogInfo;
                    panelLogInfo.Font = new Font(panelLogInfo.Font.FontFamily, 8);
                }
            }
        }

        /// <summary>
        /// Checks the Addons folder for a fixed list of add-on DLLs. The order of the checks sets
        /// the order of plugins and therefore of the tabs. In each assembly found, every type that
        /// implements an interface named IPlugin is created and registered. Errors in one assembly
        /// show a message box and do not stop the others; errors outside the per-file loop are
        /// swallowed.
        /// </summary>
        private void FindPlugins()
        {
            try
            {
                string PATH = AppDomain.CurrentDomain.BaseDirectory + "Addons";

                // One slot per DLL checked below; each slot for a DLL that is not present stays
                // null and is skipped in the loading loop.
                string[] Files = new string[7];
                int i = 0;

                if (System.IO.File.Exists(PATH+@"\ContactsMenu.dll"))
                {
                    Files[i] = System.IO.Directory.GetFiles(PATH, "ContactsMenu.dll")[0];
                    i++;
                }
                if (System.IO.File.Exists(PATH + @"\SmsMenu.dll"))
                {
                    Files[i] = System.IO.Directory.GetFiles(PATH, "SmsMenu.dll")[0];
                    i++;
                }
                if (System.IO.File.Exists(PATH + @"\DeviceMenu.dll"))
                {
                    Files[i] = System.IO.Directory.GetFiles(PATH, "DeviceMenu.dll")[0];
                    i++;
                }
                if (System.IO.File.Exists(PATH + @"\Firmware.dll"))
                {
                    Files[i] = System.IO.Directory.GetFiles(PATH, "Firmware.dll")[0];
                    i++;
                }
                if (System.IO.File.Exists(PATH + @"\LogsMenu.dll"))
                {
                    Files[i] = System.IO.Directory.GetFiles(PATH, "LogsMenu.dll")[0];
                    i++;
                }
                if (System.IO.File.Exists(PATH + @"\TracksLogsMenu.dll"))
                {
                    Files[i] = System.IO.Directory.GetFiles(PATH, "TracksLogsMenu.dll ")[0];
                    i++;
                }
                if (System.IO.File.Exists(PATH + @"\ReportsMenu.dll"))
                {
                    Files[i] = System.IO.Directory.GetFiles(PATH, "ReportsMenu.dll ")[0];
                    i++;
                }

                foreach (string FileOn in Files)
                {
                    if (FileOn == null) continue;
                    try
                    {
                        // The interface is matched by name with GetInterface, so a type counts as
                        // a plugin when it implements any interface called IPlugin. If
                        // GetInterface throws, that type is skipped.
                        Assembly Assemble = Assembly.LoadFile(FileOn);
                        foreach (Type _Type in Assemble.GetTypes())
                        {
                            Type IsPlugin;
                            try
                            {
                                IsPlugin = _Type.GetInterface("IPlugin");
                            }
                            catch
                            {
                                continue;
                            }
                            if (IsPlugin != null)
                            {
                                // Needs a public parameterless constructor. Constructor failures
                                // arrive wrapped, which is why the catch below prefers the inner
                                // exception's message.
                                IPlugin iPlugin = (IPlugin)Activator.CreateInstance(_Type);
                                // The plugin's own node in Plugins.xml, or null when no <plugin>
                                // element carries its ID.
                                iPlugin.CurrPlugin = new Plugin(iPlugin, CheckInSettings(iPlugin));
                                iPlugin.MainForm = MainForm.instance as IMainForm;
                                plugins.Add(iPlugin.CurrPlugin);
                                
                                // All plugins share the same wrdoc instance; each one also gets
                                // the main form and two subscriptions for configuration and
                                // profile notifications.
                                iPlugin.CurrPlugin.XDoc = wrdoc;
                                iPlugin.RecivedCurrConfig += new RecivedCurrConfigEventHandler(plugin_RecivedCurrConfig);
                                iPlugin.CurrentProfileChanged += new EventHandler<CurrentProfileChangedEventArgs>(plugin_CurrentProfileChanged);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        void plugin_CurrentProfileChanged(object sender, CurrentProfileChangedEventArgs e)
        {
            toolStripLabel5.Text = string.Format("{0} {1}", Resources.StatusStripProfileSelected, e.Name);
        }

        /// <summary>
        /// Shows the received configuration in a modal CfgForm. Its send request is relayed as
        /// SendConfigurationEventHaldler, and its save request as
        /// SaveAllChangesToConfigurationsEvent with "SaveAll". Each call subscribes to a new dialog
        /// instance.
        /// </summary>
        private void plugin_RecivedCurrConfig(object sender, GH1x00Configurator.Common.Messages.ConfigMessages configMessages)
        {
            CfgForm cfgForm = new CfgForm(configMessages);
            cfgForm.SendConfigurationEventHaldler += new EventHandler(cfgForm_SendConfigurationEventHaldler);
            cfgForm.SaveToFileConfigurationEventHaldler += new EventHandler(cfgForm_SaveToFileConfigurationEventHaldler);
            cfgForm.ShowDialog(this);
        }

        void cfgForm_SaveToFileConfigurationEventHaldler(object sender, EventArgs e)
        {
            OnSaveAllConfigurations("SaveAll");
        }

        void cfgForm_SendConfigurationEventHaldler(object sender, EventArgs e)
        {
            OnSendConfiguration();
        }

        /// <summary>
        /// Returns the first &lt;plugin&gt; element anywhere in wrdoc whose ID attribute equals
        /// plugin.ID (compared case-sensitively), or null when there is none or the element has no
        /// ID.
        /// </summary>
        private XmlNode CheckInSettings(GH1x00Configurator.Common.Plugins.IPlugin plugin)
        {
            XmlNodeList nodes = wrdoc.GetElementsByTagName("plugin"); ;
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes["ID"] != null && node.Attributes["ID"].Value == plugin.ID)
                {
                    return node;
                }
            }
            return null;
        }

        private void _comport_Error(object sender, GpsErrorEventArgs e)
        {
        }

        private void SMS_ConnectionStateChanged(object sender, EventArgs e)
        {
            ModemConnectionStateChanged();
        }

        /// <summary>
        /// Modem events can arrive on another thread. BeginInvoke runs this method again on the UI
        /// thread without making the caller wait; the status label and the toggle button then show
        /// the current connection state.
        /// </summary>
        private void ModemConnectionStateChanged()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke((MethodInvoker)ModemConnectionStateChanged);
            }
            else
            {
                if (SMS.Default.IsConnected)
                {
                    toolStripLabel3.Text = string.Format(CultureInfo.InvariantCulture, Resources.StatusStripModemConnectedFormat, SMS.Default.PortName);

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
        }

       
        private void SMS_SendingMessage(object sender, CancelEventArgs e)
        {
            UnknownLengthOperationStarted(true, Resources.SendingSmsMessage);
        }

        public void UnknownLengthOperationStarted(bool started, string message)
        {
        }

        private void SMS_MessageStateChanged(object sender, MessageStateChangedEventArgs e)
        {
            if (e.MessageState == MessageState.Sent)
            {
                UnknownLengthOperationStarted(false, Resources.SmsMessageSent);
            }
            else if (e.MessageState == MessageState.NotSent)
            {
                UnknownLengthOperationStarted(false, string.Empty);

                string notSent = Resources.SmsMessageNotSent;
                if (e.Exception != null)
                {
                    e.ThrowException = false;
                    notSent = string.Format(CultureInfo.InvariantCulture, Resources.SmsMessageNotSentDoToExFormat, e.Exception.Message);
                }
            }
        }

        private delegate void simPinRequired(object senter, SimPinRequiredEventArgs e);
        /// <summary>
        /// Invoke, unlike BeginInvoke, makes the calling thread wait until the dialog has filled e.
        /// For "SIM PUK" or "SIM PUK2" (any letter case), the PUK dialog is shown and Pin gets the
        /// PUK and NewPin the new PIN; any other code gets the PIN dialog. Both values are read
        /// from GpsSerialPort.Instance, so the dialogs must store them there. On Cancel, Pin and
        /// NewPin stay unset.
        /// </summary>
        private void SMS_SimPinRequired(object sender, SimPinRequiredEventArgs e)
        {
            if (this.InvokeRequired)
            {
                Invoke(new simPinRequired(SMS_SimPinRequired), new object[] { sender, e });
            }
            else
            {
                if (e.PinCode.Equals("SIM PUK", StringComparison.OrdinalIgnoreCase) ||
                    e.PinCode.Equals("SIM PUK2", StringComparison.OrdinalIgnoreCase))
                {
                    EnterPukForm form = new EnterPukForm();
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        e.Pin = GpsSerialPort.Instance.SimPuk;
                        e.NewPin = GpsSerialPort.Instance.SimPin;
                    }
                }
                else
                {
                    EnterPinForm form = new EnterPinForm();
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        e.Pin = GpsSerialPort.Instance.SimPin;
                    }
                }
            }

        }

        /// <summary>
        /// Subscribes to the SMS.Default events. After a successful modem connection its port name
        /// is saved, so the next connect starts from that port; a failure shows an information box.
        /// </summary>
        private void InitializeModemHandling()
        {
            SMS.Default.ConnectionStateChanged += SMS_ConnectionStateChanged;
            SMS.Default.SendingMessage += SMS_SendingMessage;
            SMS.Default.MessageStateChanged += SMS_MessageStateChanged;
            SMS.Default.SimPinRequired += SMS_SimPinRequired;

            ConnHandler.ModemConnHandler.ConnectionCompleted += delegate(object sender, ConnectionStateEventArgs e){
                if (e.Estabilished)
                {
                    gsmModemSerialPortConfig.PortName = e.PortName;
                    gsmModemSerialPortConfig.Save();
                }
                else
                {
                    RtlAwareMessageBox.Show(this, Resources.ModemNotFoundDetails, Resources.ModemNotFoundTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            };
            
        }

        /// <summary>
        /// Copies the stored tracker port settings into the singleton port. The timeout is forced
        /// to 3000 ms in both the port and the settings object.
        /// </summary>
        private void InitializeTrackerHandling()
        {
            _comport = GpsSerialPort.Instance;

            _comport.PortName = gpsSerialPortConfig.PortName;
            _comport.BaudRate = gpsSerialPortConfig.BaudRate;
            _comport.Parity = gpsSerialPortConfig.Parity;
            _comport.DataBits = gpsSerialPortConfig.DataBits;
            _comport.StopBits = gpsSerialPortConfig.StopBits;
            _comport.Timeout = gpsSerialPortConfig.Timeout = 3000;
            
            _comport.Error += _comport_Error;
            // On success the port name is saved first. A null firmware version ends the handler
            // with an error and a disconnect before any GUI update. A completed but unconnected
            // attempt, and a failed one, both reset the GUI and show the not-found box.
            ConnHandler.TrackerConnHandler.ConnectionCompleted += delegate(object sender, ConnectionStateEventArgs e)
            {
                if (e.Estabilished)
                {
                    gpsSerialPortConfig.PortName = e.PortName;
                    gpsSerialPortConfig.Save();

                    if (GpsSerialPort.Instance.IsConnected)
                    {
                        Version firmwareVersion = GpsSerialPort.Instance.GetVersion();

                        if (firmwareVersion == null)
                        {
                            RtlAwareMessageBox.Show(this, Resources.FirmwareVersionReadError, Resources.UnknownFirmware, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            GpsSerialPort.Instance.Disconnect();
                            return;
                        }

                        UpdateGUIOnConnected();
                    }
                    else
                    {
                        UpdateGUIOnDisconnected();
                        RtlAwareMessageBox.Show(this,
                                                Resources.GpsNotFoundDetails,
                                                Resources.DeviceNotFoundLabel,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Information);
                    }
                }
                else
                {
                    UpdateGUIOnDisconnected();
                    RtlAwareMessageBox.Show(this,
                                            Resources.GpsNotFoundDetails,
                                            Resources.DeviceNotFoundLabel,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);
                }
            };

            // Each disconnect resets the status text, the button and configReaded.
            ConnHandler.TrackerConnHandler.Disconnected += delegate(object sender, EventArgs e)
            {
                UpdateGUIOnDisconnected();
            };
        }


       
        /// <summary>
        /// Runs after a verified connection. It shows IMEI and version, turns the button into
        /// Disconnect, offers to register an unknown IMEI and may upload AGPS data. Then, if the
        /// selected tab is "Grupo24" or the device configuration tab, it reads the device
        /// configuration once.
        /// </summary>
        private void UpdateGUIOnConnected()
        {

            string imei = _comport.GetIMEI();
            SetGPSConnectionStatus(imei, _comport.GetVersion());
            connectToolStripMenuItem.Text = Resources.DisconnectLabel;
            connectToolStripMenuItem.Image = Resources.disconnected_32x32;
            if (imei != null && imei != "")
            {
                if (Common.DB.Contacts.Instance.FindByImei(imei) == null)
                {
                    if (MessageBox.Show(Resources.RegisterDeviceConfirm, Resources.Registration, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                        DialogResult.Yes)
                    {
                        ContactsEdit contDialog = new ContactsEdit("", imei, "", "", "", "", "");
                        contDialog.ShowDialog(this);
                    }
                }
                    // With automatic AGPS updates on, a device without a record gets an upload and
                    // a new record. Otherwise an upload follows once the rounded day count since
                    // the last update reaches 10; for example 9.6 days rounds to 10 and uploads.
                    // The record changes only when Send_AGPS_file returns true, so a failed upload
                    // is tried again on the next connection.
                    if (AppConfig.Default.AutoUpdateAGPS)
                    {
                        AGPSItem item = AGPS.Instance.FindByImei(imei);
                        if (item == null)
                        {
                            if (Send_AGPS_file())
                                AGPS.Instance.CreateAGPSItem(imei, DateTime.Now);
                        }
                        else
                        {
                            TimeSpan interval = DateTime.Now - item.LastUpdate;
                            int days = Convert.ToInt16(interval.TotalDays);
                            if (days >= 10)
                            {
                                if (Send_AGPS_file())
                                    AGPS.Instance.ChangeAGPSItem(item, imei, DateTime.Now);
                            }
                        }
                    }

            }


            if ((selectedPlugin.Name == "Grupo24" ||
                selectedPlugin.Name == Resources.tabDeviceConfiguration) &&
                GpsSerialPort.Instance.IsConnected && !configReaded)
            {

                // Setting defaultConfigLoaded here keeps navigation from loading defaults over the
                // configuration just read. When the active configuration is number 1, the status
                // bar shows profile 1.
                if (ReadConfiguration())
                {
                    configReaded = true;
                    defaultConfigLoaded = true;
                    if (ConfigManager.Instance.ActiveConfigurationNum == 1)
                        toolStripLabel5.Text = string.Format("{0} {1} {2}", Resources.StatusStripProfileSelected, Resources.Profile, 1);
                }

            }
        }

        /// <summary>
        /// Downloads the assistance file into AGPS_DIR as agps.000 ("0" padded left to three
        /// digits), copying 256 bytes at a time. If the tracker is still connected, SplashSendAGPS
        /// gets the path in a modal dialog. The file is deleted afterwards, and true is returned
        /// even when nothing was sent because the tracker was gone. Any exception gives false.
        /// </summary>
        private bool Send_AGPS_file()
        {
            try
            {
                _logger.DebugFormat("Sending agps.000 file to device");

                WebClient web = new WebClient();
                if (!Directory.Exists(AGPS_DIR))
                    Directory.CreateDirectory(AGPS_DIR);
                string filePath =
                    Path.Combine(AGPS_DIR, string.Format("agps.{0}", "0".PadLeft(3, '0')));
                _logger.DebugFormat("Path = {0}", filePath);

                Stream stream = web.OpenRead("http://alp.u-blox.com/current_14d.alp");
                FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
                int chunkSize = 256;
                byte[] buffer = new byte[chunkSize];
                int bytesRead = stream.Read(buffer, 0, chunkSize);
                while (bytesRead > 0)
                {
                    fs.Write(buffer, 0, bytesRead);
                    bytesRead = stream.Read(buffer, 0, chunkSize);
                }
                stream.Close();
                fs.Close();
                bool sent = true;
                if (GpsSerialPort.Instance.IsConnected)
                {
                    SplashSendAGPS splash = new SplashSendAGPS(filePath);

                    splash.ShowDialog();
                }

                System.IO.File.Delete(filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Both values empty (a null version turns into "" when appended) means not connected.
        /// Otherwise the status lists port and IMEI, adds the version when there is one, and adds
        /// the driver provider and version when PortUtils finds a driver for the port.
        /// </summary>
        private void SetGPSConnectionStatus(string imei, Version version)
        {
            if (string.IsNullOrEmpty(imei) && string.IsNullOrEmpty(version + ""))
            {
                toolStripLabel2.Text = Resources.StatusStripDeviceNotConnected;
            }
            else
            {
                PortUtils.DriverProperties driver = PortUtils.GetDriverProperties(_comport.PortName);

                if (version != null)
                {
                    if (driver != null)
                    {
                        toolStripLabel2.Text = string.Format(CultureInfo.InvariantCulture, "{0} {1}, {2} {3}, {4} {5}, {6} {7} {8}.",
                                                                                            Resources.StatusStripDeviceConnected, _comport.PortName,
                                                                                            Resources.StatusStripImei, imei,
                                                                                            Resources.StatusStripVersion, version,
                                                                                            Resources.StatusStripDriver, driver.ProviderName, driver.Version);
                    }
                    else
                    {
                        toolStripLabel2.Text = string.Format(CultureInfo.InvariantCulture, "{0} {1}, {2} {3}, {4} {5}.",
                                                                                           Resources.StatusStripDeviceConnected, _comport.PortName,
                                                                                           Resources.StatusStripImei, imei,
                                                                                           Resources.StatusStripVersion, version);
                    }
                }
                else
                {
                    toolStripLabel2.Text = string.Format(CultureInfo.InvariantCulture, "{0} {1}, {2} {3}.",
                                                                                        Resources.StatusStripDeviceConnected, _comport.PortName,
                                                                                        Resources.StatusStripImei, imei);
                }
            }
        }

        /// <summary>
        /// Clearing configReaded makes the next connection read the device configuration again;
        /// defaultConfigLoaded is left as it is.
        /// </summary>
        private void UpdateGUIOnDisconnected()
        {
            SetGPSConnectionStatus(string.Empty, null);
            connectToolStripMenuItem.Text = Resources.ConnectLabel;
            connectToolStripMenuItem.Image = Resources.con_track24x24;
            configReaded = false;
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowOptionsForm();

        }

        /// <summary>
        /// After OK both settings objects are reloaded from storage. The GPS values are copied to
        /// the port only while it is disconnected, so an open connection keeps its parameters.
        /// </summary>
        private void ShowOptionsForm()
        {
            using (OptionsForm form = new OptionsForm())
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    gpsSerialPortConfig.Reload();
                    gsmModemSerialPortConfig.Reload();
                    if (!_comport.IsConnected)
                    {
                        _comport.PortName = form.GpsSerialPortConfig.PortName;
                        _comport.BaudRate = form.GpsSerialPortConfig.BaudRate;
                        _comport.DataBits = form.GpsSerialPortConfig.DataBits;
                        _comport.Parity = form.GpsSerialPortConfig.Parity;
                        _comport.StopBits = form.GpsSerialPortConfig.StopBits;
                        _comport.Timeout = form.GpsSerialPortConfig.Timeout;
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the tracker connection. Before connecting, the passwords, SIM PIN and PUK, write
        /// flags and ConfigManager counters kept in shared state are cleared, so nothing carries
        /// over from an earlier session.
        /// </summary>
        void Connect()
        {
            if (_comport.IsConnected)
            {
                ConnHandler.TrackerConnHandler.Disconnect();
            }
            else
            {
                instance.DisconnectWhenDeviceRemoved += new EventHandler(OnDisconnectWhenDeviceRemoved);
                GpsSerialPort.Instance.GhNewPsw = String.Empty;
                GpsSerialPort.Instance.GhOldPsw = string.Empty;
                GpsSerialPort.Instance.Enable_writeGhPsw = false;
                GpsSerialPort.Instance.SimPuk = string.Empty;
                GpsSerialPort.Instance.SimPin = string.Empty;
                GpsSerialPort.Instance.Write_pkpn = true;
                GpsSerialPort.Instance.Enable_writePin = false;
                ConfigManager.bat_read = false;
                ConfigManager.CountDeletedSFs = 0;

                ConnHandler.TrackerConnHandler.Connect(gpsSerialPortConfig);
            }
        }

        /// <summary>
        /// Shows the panel for the chosen item and decides how the configuration views get filled.
        /// A connected device that has not been read yet is read. A disconnected one gets the
        /// defaults once. A connected device whose read just failed also falls through to the
        /// defaults, because configReaded is still false.
        /// </summary>
        private void NavigateMenu_ItemSelectionChanged(ToolBoxItem sender, EventArgs e)
        {
            if (Enable_show)
            if (selectedPlugin != null)
            {
                Enable_show = false;

                Plugin plugin = selectedPlugin;
                string nameP = "";
                if (plugin.ID != "TracksLogs")
                {
                    // Item captions carry the three spaces added by InitializeMenu and may contain
                    // "->". Both are stripped to get the name PanelItem expects; the TracksLogs
                    // plugin is always asked for "Monitoring".
                    nameP = sender.Caption.Replace("->", "").Trim();
                }
                else
                {
                    nameP = "Monitoring";
                }                
                PluginsUserControl currPanel = plugin.CurrPlugin.PanelItem(nameP);
                if (currPanel != null)
                {
                    // Only one plugin panel is visible at a time. When PanelItem finds nothing,
                    // the current panel and the title stay unchanged.
                    if(currentVisiblePanel != null)
                          currentVisiblePanel.Visible = false;
                    if (sender != null)MainTitle.Text = sender.Caption;
                    else if (nameP == "Monitoring") MainTitle.Text = "Monitoring";
                    currPanel.Visible = true;
                    currentVisiblePanel = currPanel;
                }

                if ((selectedPlugin.Name == "Grupo24" ||
                selectedPlugin.Name == Resources.tabDeviceConfiguration) &&
                GpsSerialPort.Instance.IsConnected && !configReaded)
                {

                    if (ReadConfiguration())
                    {
                        configReaded = true;
                        defaultConfigLoaded = true;
                        if (ConfigManager.Instance.ActiveConfigurationNum == 1)
                            toolStripLabel5.Text = string.Format("{0} {1} {2}", Resources.StatusStripProfileSelected, Resources.Profile, 1);
                    }

                }

                if ((selectedPlugin.Name == Resources.tabDeviceConfiguration ||
                    selectedPlugin.Name == Resources.tabDeviceConfiguration) &&
                    !GpsSerialPort.Instance.IsConnected
                    && !configReaded)
                {
                    if (!defaultConfigLoaded)
                    {
                        OnLoadDefaultConfiguration();
                        defaultConfigLoaded = true;
                        toolStripLabel5.Text = string.Format("{0} {1} {2}", Resources.StatusStripProfileSelected, Resources.Profile, 1);
                    }
                }
                if ((selectedPlugin.Name == "Grupo24" ||
                    selectedPlugin.Name == Resources.tabDeviceConfiguration) &&
                    GpsSerialPort.Instance.IsConnected
                    && !configReaded)
                {
                    if (!defaultConfigLoaded)
                    {
                        OnLoadDefaultConfiguration();
                        defaultConfigLoaded = true;
                        toolStripLabel5.Text = string.Format("{0} {1} {2}", Resources.StatusStripProfileSelected, Resources.Profile, 1);
                    }
                }
            }
        }

        /// <summary>
        /// The sender is this form, which marks the event as a request to load defaults rather than
        /// a device read.
        /// </summary>
        private void OnLoadDefaultConfiguration()
        {
            if (ConfigurationReceived != null) ConfigurationReceived(this, new EventArgs());
        }
        private void addonsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            string test = wrdoc.InnerXml;
        }

        /// <summary>
        /// Hides the bottom button bar, finds the plugin whose Name equals the tab caption and
        /// shows the bar again only for plugins that need navigation. It then forwards the tab's
        /// selected item with the gate open. If no plugin matches, the null dereference is caught
        /// and the bar stays hidden.
        /// </summary>
        private void NavigateMenu_TabSelectionChanged(ToolBoxTab sender, EventArgs e)
        {
            try
            {
                int itemH = NavigateMenu.ItemHeight;
                int cvalue = plugins.Count * NavigateMenu.TabHeight;

                cvalue += sender.ItemCount * (NavigateMenu.ItemHeight + 3) + 5;
                panelMain.Controls["gradientPanelButtom"].Visible = false;

                string namePlugin = sender.Caption;
                selectedPlugin = plugins.Find(p => p.Name == namePlugin);
                if (selectedPlugin.CurrPlugin.NeedNovigation)
                    panelMain.Controls["gradientPanelButtom"].Visible = true;
                this.Enable_show = true;
                NavigateMenu_ItemSelectionChanged(sender.SelectedItem, new EventArgs());
            }
            catch (Exception ex) { }
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Runs the tab selection once for the initial tab, so selectedPlugin is set before other
        /// code uses it.
        /// </summary>
        private void NavigateMenu_Load(object sender, EventArgs e)
        {
            ToolBox NavigateMenu = sender as ToolBox;
            NavigateMenu_TabSelectionChanged(NavigateMenu.SelectedTab, new EventArgs());
        }

        private void currTab_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Connect();
        }



        delegate void unknownLengthOperationStartedHandler(bool started, string message);

        /// <summary>
        /// Reads the protocol version, then the profile list, then the profiles themselves, each
        /// through a modal dialog. A missing protocol version, or fewer than two profile entries,
        /// disconnects the tracker and returns false. Success stores each profile and raises
        /// ConfigurationReceived; every other outcome returns false.
        /// </summary>
        public bool ReadConfiguration()
        {
            _logger.Debug("Start read configuration...");
            
            Version deviceProtocolVer = _comport.GetProtocolVersion();
            if (deviceProtocolVer == null)
            {
                RtlAwareMessageBox.Show(this, Resources.ProtocolVersionReadError, Resources.UnknownProtocol, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ConnHandler.TrackerConnHandler.Disconnect();
                return false;
            }


            using (SplashWaitingForm dlg = new SplashWaitingForm())
            {
                dlg.ShowDialog(this);
                dlg.Close();
            }

            // Filled while SplashWaitingForm is shown; fewer than two entries is treated as a
            // failed profile read.
            if (GpsSerialPort.ProfilesCount.Count < 2)
            {
                RtlAwareMessageBox.Show(this, Resources.ProfilesReadError, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ConnHandler.TrackerConnHandler.Disconnect();
                return false;
            }

            using (SplashRecvForm dlg = new SplashRecvForm())
            {
                Exception error = null;
                dlg.ShowDialog(this);
                if (dlg.Result != null)
                    error = dlg.Result.Error;

                // GpsSerialPort.ProfilesCount must hold at least as many entries as
                // Result.Profiles, because index i is used for both: profile i is stored under the
                // number in ProfilesCount[i].
                if (error == null && dlg.identified)
                {
                    for (int i = 0; i < dlg.Result.Profiles.Length; i++)
                    {
                        ConfigManager.Instance.SetConfiguration(GpsSerialPort.ProfilesCount[i], dlg.Result.Profiles[i]);
                    }

                    OnConfigurationReceived(dlg);
                    _logger.Debug("Configuration read successful...");
                    return true;
                }
                else if (error == null && !dlg.identified)
                {

                }
                else
                {
                    if (error != null)
                    {
                        _logger.DebugFormat("Configuration read with error {0}", error.Message);
                        // A NotSupportedException from the GPS library means the device is not
                        // compatible; any other error is shown as device not found.
                        if (error is GH1x00Configurator.GPS.NotSupportedException)
                        {
                            RtlAwareMessageBox.Show(this, Resources.NotCompatibleMsg, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            RtlAwareMessageBox.Show(this, Resources.DeviceNotFoundDetails, Resources.DeviceNotFoundTitle,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        _logger.DebugFormat("Configuration read with error {0}", "Bad gh status");
                        RtlAwareMessageBox.Show(this, string.Format(Resources.ResourceManager.GetString(string.Format(Resources.ConfigReadError, (int)dlg.Result.GHStatus.GHPinStatus)), Environment.NewLine),
                            Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                return false;
            }
        }

        private void OnConfigurationReceived(SplashRecvForm dlg)
        {
            if (ConfigurationReceived != null) ConfigurationReceived(dlg, new EventArgs());
        }

        private void OnSendConfiguration()
        {
            if (SendConfigurationEventHaldler != null) SendConfigurationEventHaldler(this, new EventArgs());
        }

        public void InMapMode(bool mapMode)
        {
        }

        /// <summary>
        /// Records each top-level control's visibility by name and hides it, remembers the window
        /// state, and shows only panelMain, without the bottom bar, in a maximized borderless
        /// window. Focus puts the key focus on the form for the Escape handler.
        /// </summary>
        public void FullScreen()
        {
            mainControls = new Dictionary<string, bool>();
            foreach (Control item in Controls)
            {
                mainControls.Add(item.Name, item.Visible);
                item.Visible = false;
            }

            this.fwindowState = WindowState;
            this.WindowState = FormWindowState.Maximized;
            this.FormBorderStyle = FormBorderStyle.None;
            panelMain.Visible = true;
            gradientPanelButtom.Visible = false;
            OnInFullScreen(true);
            Focus();
        }

        /// <summary>
        /// Needs a prior FullScreen, since mainControls is created there, and a visible plugin
        /// panel, since currentVisiblePanel is read. The bottom bar sits inside panelMain and is
        /// not restored from the dictionary, so it is shown again here only for the geofence panel.
        /// </summary>
        public void WorkScreen()
        {
            WindowState = fwindowState;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            foreach (KeyValuePair<string, bool> item in mainControls)
            {
                Controls[item.Key].Visible = item.Value;
            }
            OnInFullScreen(false);
            exitFullScreenButton.Visible = false;
            if (currentVisiblePanel.Name == "PanelGeoFence")
            {
                gradientPanelButtom.Visible = true;
            }
        }


        /// <summary>
        /// Toggles the modem connection; the results of connect and disconnect are not checked
        /// here, and the status updates arrive through ModemConnectionStateChanged.
        /// </summary>
        private void connectModemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!SMS.Default.IsConnected)
            {
                GsmModemConnect();
            }
            else
            {
                GsmModemDisconnect();
            }
        }

        private bool GsmModemDisconnect()
        {
            return ConnHandler.ModemConnHandler.Disconnect();
        }

        private bool GsmModemConnect()
        {
            return ConnHandler.ModemConnHandler.Connect(gsmModemSerialPortConfig);
        }

        public void GetConfigurationFromGroups()
        {

        }



        private void panelCfg_SendConfigurationEventHaldler(object sender, EventArgs e)
        {
            OnSendConfiguration();
        }


        /// <summary>
        /// Raises GetGeoZones first. A connected device that has not been read is read before
        /// GetAllConfigurationsEvent is raised. configReaded is set after the attempt whatever
        /// ReadConfiguration returned, so later calls go straight to the event.
        /// </summary>
        public void OnRefreshInReport()
        {

            OnGetGeoZones();
            if (GpsSerialPort.Instance.IsConnected && !configReaded)
            {
                ReadConfiguration();
                OnGetAllConfigurations();
                configReaded = true;
            }
            else
            {
                OnGetAllConfigurations();
            }
        }


        /// <summary>
        /// Subscribers of NeedConfigEventHandler do the writing. Any exception they throw is
        /// logged, reported together with the application version, and ends the tracker connection.
        /// </summary>
        private void buttonWrite_Click(object sender, EventArgs e)
        {
            try
            {
                OnNeedConfigEventHandler();
            }
            catch (Exception ex)
            {
                _logger.DebugFormat("Configuration send with error {0}", ex);
                RtlAwareMessageBox.Show(this, string.Format(Resources.NotRespondingDetails, AppVersion.ToString()), Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ConnHandler.TrackerConnHandler.Disconnect();
            }
        }

        private void panel1_VisibleChanged(object sender, EventArgs e)
        {

        }

        private void panelCfg_NeedConfigInfoEventHaldler(object sender, EventArgs e)
        {
            OnNeedConfigEventHandler();
        }

        /// <summary>
        /// The exit button appears only when the Monitoring plugin enters full screen. The new
        /// state goes out as a boxed bool in the sender slot.
        /// </summary>
        private void OnInFullScreen(bool inFullScreen)
        {
            if (selectedPlugin.Name.Equals("Monitoring") && inFullScreen)
            {
                exitFullScreenButton.Visible = true;
            }
            if (InFullScreen != null) InFullScreen(inFullScreen, new EventArgs());
        }

        private void OnNeedConfigEventHandler()
        {
            if (NeedConfigEventHandler != null) NeedConfigEventHandler(this, new EventArgs());
        }

        /// <summary>
        /// Disconnects the tracker, closes the maps, lets every plugin save its parameters and
        /// saves all configurations. Then it stores the window geometry, state and selected tab,
        /// which MainForm_Load and MainForm_Shown restore at the next start.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_comport != null && _comport.IsConnected)
            {
                ConnHandler.TrackerConnHandler.Disconnect();
            }
            MapsManager.Default.Close();

            IPlugin plugin;
            foreach (Plugin p in Plugins)
            {
                plugin = p.CurrPlugin;
                if (plugin != null)
                    plugin.SaveParameters();
            }

            configManager.SaveAll();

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
            // Character 27 is Escape, which leaves full screen the same way as the exit button.
            if (e.KeyChar == 27)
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
            if (LoadAllConfigurationsEvent != null) LoadAllConfigurationsEvent(this, new EventArgs());
        }

        private void OnLoadAllConfigurationFromCmdLine()
        {
            if (LoadAllConfigurationsFromCmdLineEvent != null) LoadAllConfigurationsFromCmdLineEvent(this, new EventArgs());
        }


        public void OnGetGeoZones()
        {
            if (GetGeoZones != null) GetGeoZones(this, new EventArgs());
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm form = new AboutForm();
            form.Show();
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Keeps a single help window: an open form named "HelpForm" is brought to the front
        /// instead of opening another one.
        /// </summary>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms["HelpForm"] == null)
            {
                HelpForm form = new HelpForm();
                form.Show();
            }
            else Application.OpenForms["HelpForm"].BringToFront();
        }

        private void aboutToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            AboutForm form = new AboutForm();
            form.Show();
        }

        /// <summary>
        /// Wired to MouseUp, so clicking the item that is already selected still opens its panel.
        /// When the tab has no selected item, an empty ToolBoxItem is assigned to it.
        /// </summary>
        private void NavigateMenu_MouseClick(object sender, MouseEventArgs e)
        {
            ToolBox NavigateMenu = sender as ToolBox;
            if (NavigateMenu.SelectedTab.SelectedItem != null)
            {
                Enable_show = true;
                NavigateMenu_ItemSelectionChanged(((ToolBox)sender).SelectedTab.SelectedItem, new EventArgs());
            }
            else 
            {
                NavigateMenu.SelectedTab.SelectedItem = new ToolBoxItem();
            }
        }

        /// <summary>
        /// Restores the geometry and state saved in MainForm_FormClosing.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            WindowState = AppConfig.Default.MainFormState;
            Top = AppConfig.Default.MainFormTop;
            Left = AppConfig.Default.MainFormLeft;
            Width = AppConfig.Default.MainFormWidth;
            Height = AppConfig.Default.MainFormHeight;
            this.TopMost = false;
            Activate();
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void panel1_SizeChanged(object sender, EventArgs e)
        {
            
        }

        public void RelodeLogsPanel()
        {
            panelLogInfo.FillLogsTable();
        }

        /// <summary>
        /// Double-clicking the splitter resets the navigation pane to 260 pixels wide.
        /// </summary>
        private void collapsibleSplitter1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Point pnt = new Point(260, collapsibleSplitter1.Location.Y);

            collapsibleSplitter1.Location = pnt;
            panelMainLeft.Size = new Size(260, panelMainLeft.Size.Height);
        }

        private void toolStripMenuItem15_Click(object sender, EventArgs e)
        {
            OnSaveAllConfigurations("SaveAll");
        }

        /// <summary>
        /// Named mutex created without being owned; every process that opens the name "TAAPP" gets
        /// the same operating system object.
        /// </summary>
        public static Mutex _AppMutex = new Mutex(false, "TAAPP");

        /// <summary>
        /// Returns Program.cmdLine as it is, with no copy.
        /// </summary>
        public string[] GetCommandLineArgs() {
            string[] args = Program.cmdLine;
            return args;
        }

        /// <summary>
        /// Restores the last selected tab. When the first command-line argument is non-empty,
        /// handlers of LoadAllConfigurationsFromCmdLineEvent are asked to load from it, and they
        /// can read it through GetCommandLineArgs.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            NavigateMenu.SelectedTabIndex = AppConfig.Default.NavigateMenuTabIndex;
            NavigateMenu.RefreshTabs();
            if(GetCommandLineArgs().Length > 0)
                if (!string.IsNullOrEmpty(GetCommandLineArgs()[0]))
                    OnLoadAllConfigurationFromCmdLine();
        }

        /// <summary>
        /// Subscribed by Connect. When the device is removed, the tracker is disconnected unless
        /// the configuration dialog exists and is visible.
        /// </summary>
        private void OnDisconnectWhenDeviceRemoved(object sender, EventArgs e)
        {
            if (CfgForm.instance != null)
            {
                if (!CfgForm.instance.Visible)
                    ConnHandler.TrackerConnHandler.Disconnect();
            }
            else
                ConnHandler.TrackerConnHandler.Disconnect();
        }

        /// <summary>
        /// The first activation of the main window closes the splash.
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            CloseSplash();
        }

        /// <summary>
        /// Plugins subscribe through IMainForm. This forwards them to the base class event that
        /// Connect also uses, so both share one list of handlers.
        /// </summary>
        event EventHandler IMainForm.DisconnectWhenDeviceRemoved
        {
            add
            {
                base.DisconnectWhenDeviceRemoved += value;
            }
            remove
            {
                base.DisconnectWhenDeviceRemoved -= value;
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and texts come from the form's resources through ApplyResources. Besides the
        /// visible layout, this wires the menu, button, toolbox and form events to the handlers
        /// above; for example, MouseUp on NavigateMenu goes to NavigateMenu_MouseClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.MainMenu = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.startWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addonsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripButton();
            this.connectModemToolStripMenuItem = new System.Windows.Forms.ToolStripButton();
            this.panelMain = new System.Windows.Forms.Panel();
            this.exitFullScreenButton = new System.Windows.Forms.Button();
            this.gradientPanelMain = new Ascend.Windows.Forms.GradientPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gradientPanelButtom = new Ascend.Windows.Forms.GradientPanel();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonWrite = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.MainTitle = new Ascend.Windows.Forms.GradientCaption();
            this.imageList32 = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
            this.collapsibleSplitter1 = new NJFLib.Controls.CollapsibleSplitter();
            this.panelMainLeft = new System.Windows.Forms.Panel();
            this.panelNovigateMenu = new System.Windows.Forms.Panel();
            this.NavigateMenu = new Silver.UI.ToolBox();
            this.MainMenuTitle = new Ascend.Windows.Forms.GradientCaption();
            this.MainMenu.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.gradientPanelMain.SuspendLayout();
            this.gradientPanelButtom.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panelMainLeft.SuspendLayout();
            this.panelNovigateMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.MainMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonHelp,
            this.toolStripMenuItem3,
            this.toolStripMenuTools,
            this.toolStripSeparator5,
            this.connectToolStripMenuItem,
            this.connectModemToolStripMenuItem});
            resources.ApplyResources(this.MainMenu, "MainMenu");
            this.MainMenu.Name = "MainMenu";
            // 
            // toolStripButtonHelp
            // 
            this.toolStripButtonHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkForUpdatesToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.aboutToolStripMenuItem});
            resources.ApplyResources(this.toolStripButtonHelp, "toolStripButtonHelp");
            this.toolStripButtonHelp.Name = "toolStripButtonHelp";
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            resources.ApplyResources(this.checkForUpdatesToolStripMenuItem, "checkForUpdatesToolStripMenuItem");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click_1);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem6,
            this.saveConfigToolStripMenuItem,
            this.toolStripMenuItem15,
            this.toolStripSeparator4,
            this.toolStripMenuItem8});
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // toolStripMenuItem6
            // 
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // saveConfigToolStripMenuItem
            // 
            resources.ApplyResources(this.saveConfigToolStripMenuItem, "saveConfigToolStripMenuItem");
            this.saveConfigToolStripMenuItem.Name = "saveConfigToolStripMenuItem";
            this.saveConfigToolStripMenuItem.Click += new System.EventHandler(this.saveConfigToolStripMenuItem_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
            this.toolStripMenuItem15.Click += new System.EventHandler(this.toolStripMenuItem15_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // toolStripMenuTools
            // 
            this.toolStripMenuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startWizardToolStripMenuItem,
            this.addonsToolStripMenuItem,
            this.optionsToolStripMenuItem});
            this.toolStripMenuTools.Name = "toolStripMenuTools";
            resources.ApplyResources(this.toolStripMenuTools, "toolStripMenuTools");
            // 
            // startWizardToolStripMenuItem
            // 
            this.startWizardToolStripMenuItem.CheckOnClick = true;
            this.startWizardToolStripMenuItem.Name = "startWizardToolStripMenuItem";
            resources.ApplyResources(this.startWizardToolStripMenuItem, "startWizardToolStripMenuItem");
            // 
            // addonsToolStripMenuItem
            // 
            this.addonsToolStripMenuItem.Name = "addonsToolStripMenuItem";
            resources.ApplyResources(this.addonsToolStripMenuItem, "addonsToolStripMenuItem");
            this.addonsToolStripMenuItem.Click += new System.EventHandler(this.addonsToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Image = GH1x00Configurator.Properties.Resources.con_track24x24;
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            resources.ApplyResources(this.connectToolStripMenuItem, "connectToolStripMenuItem");
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // connectModemToolStripMenuItem
            // 
            this.connectModemToolStripMenuItem.Image = GH1x00Configurator.Properties.Resources.con_mod24x24;
            this.connectModemToolStripMenuItem.Name = "connectModemToolStripMenuItem";
            resources.ApplyResources(this.connectModemToolStripMenuItem, "connectModemToolStripMenuItem");
            this.connectModemToolStripMenuItem.Click += new System.EventHandler(this.connectModemToolStripMenuItem_Click);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.exitFullScreenButton);
            this.panelMain.Controls.Add(this.gradientPanelMain);
            this.panelMain.Controls.Add(this.gradientPanelButtom);
            this.panelMain.Controls.Add(this.MainTitle);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // exitFullScreenButton
            // 
            resources.ApplyResources(this.exitFullScreenButton, "exitFullScreenButton");
            this.exitFullScreenButton.Image = GH1x00Configurator.Properties.Resources.fullscr;
            this.exitFullScreenButton.Name = "exitFullScreenButton";
            this.exitFullScreenButton.UseVisualStyleBackColor = true;
            this.exitFullScreenButton.Click += new System.EventHandler(this.exitFullScreenButton_Click);
            // 
            // gradientPanelMain
            // 
            this.gradientPanelMain.BackColor = System.Drawing.Color.FromArgb(0, 212, 208, 200);
            this.gradientPanelMain.Controls.Add(this.panel1);
            resources.ApplyResources(this.gradientPanelMain, "gradientPanelMain");
            this.gradientPanelMain.GradientLowColor = System.Drawing.SystemColors.ButtonFace;
            this.gradientPanelMain.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            this.gradientPanelMain.Name = "gradientPanelMain";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel1.Name = "panel1";
            this.panel1.TabStop = true;
            this.panel1.SizeChanged += new System.EventHandler(this.panel1_SizeChanged);
            // 
            // gradientPanelButtom
            // 
            this.gradientPanelButtom.BackColor = System.Drawing.Color.FromArgb(0, 212, 208, 200);
            this.gradientPanelButtom.Border = new Ascend.Border(1);
            this.gradientPanelButtom.BorderColor = new Ascend.BorderColor(System.Drawing.SystemColors.Window, System.Drawing.SystemColors.Window, System.Drawing.SystemColors.ButtonShadow, System.Drawing.SystemColors.ButtonShadow);
            this.gradientPanelButtom.Controls.Add(this.buttonBack);
            this.gradientPanelButtom.Controls.Add(this.buttonWrite);
            this.gradientPanelButtom.Controls.Add(this.buttonNext);
            this.gradientPanelButtom.Controls.Add(this.checkBox1);
            resources.ApplyResources(this.gradientPanelButtom, "gradientPanelButtom");
            this.gradientPanelButtom.ForeColor = System.Drawing.Color.Black;
            this.gradientPanelButtom.GradientHighColor = System.Drawing.Color.LightSkyBlue;
            this.gradientPanelButtom.GradientLowColor = System.Drawing.Color.MidnightBlue;
            this.gradientPanelButtom.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            this.gradientPanelButtom.Name = "gradientPanelButtom";
            // 
            // buttonBack
            // 
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.UseVisualStyleBackColor = false;
            // 
            // buttonWrite
            // 
            resources.ApplyResources(this.buttonWrite, "buttonWrite");
            this.buttonWrite.BackColor = System.Drawing.SystemColors.Control;
            this.buttonWrite.Image = GH1x00Configurator.Properties.Resources.ok;
            this.buttonWrite.Name = "buttonWrite";
            this.buttonWrite.UseVisualStyleBackColor = false;
            this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.BackColor = System.Drawing.SystemColors.Control;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = false;
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.ForeColor = System.Drawing.Color.Transparent;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // MainTitle
            // 
            this.MainTitle.BackColor = System.Drawing.Color.FromArgb(0, 212, 208, 200);
            this.MainTitle.BorderColor = new Ascend.BorderColor(System.Drawing.SystemColors.Window, System.Drawing.SystemColors.Window, System.Drawing.SystemColors.ButtonShadow, System.Drawing.SystemColors.ButtonShadow);
            resources.ApplyResources(this.MainTitle, "MainTitle");
            this.MainTitle.ForeColor = System.Drawing.Color.White;
            this.MainTitle.GradientHighColor = System.Drawing.Color.LightSkyBlue;
            this.MainTitle.GradientLowColor = System.Drawing.Color.MidnightBlue;
            this.MainTitle.Name = "MainTitle";
            // 
            // imageList32
            // 
            this.imageList32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList32.ImageStream")));
            this.imageList32.TransparentColor = System.Drawing.Color.Empty;
            this.imageList32.Images.SetKeyName(0, "contacts_ICO.ico");
            this.imageList32.Images.SetKeyName(1, "sms1_ICO.ico");
            this.imageList32.Images.SetKeyName(2, "config2.ico");
            this.imageList32.Images.SetKeyName(3, "clock.png");
            this.imageList32.Images.SetKeyName(4, "monit1_ICO.ico");
            this.imageList32.Images.SetKeyName(5, "flash.png");
            this.imageList32.Images.SetKeyName(6, "reports.png");
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel3,
            this.toolStripSeparator3,
            this.toolStripLabel2,
            this.toolStripSeparator1,
            this.toolStripLabel4,
            this.toolStripLabel5});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel3.Name = "toolStripLabel3";
            resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel4.Name = "toolStripLabel4";
            resources.ApplyResources(this.toolStripLabel4, "toolStripLabel4");
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel5.Name = "toolStripLabel5";
            resources.ApplyResources(this.toolStripLabel5, "toolStripLabel5");
            // 
            // collapsibleSplitter1
            // 
            this.collapsibleSplitter1.AnimationDelay = 1;
            this.collapsibleSplitter1.AnimationStep = 500;
            this.collapsibleSplitter1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.collapsibleSplitter1.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.collapsibleSplitter1.ControlToHide = this.panelMainLeft;
            this.collapsibleSplitter1.ExpandParentForm = false;
            resources.ApplyResources(this.collapsibleSplitter1, "collapsibleSplitter1");
            this.collapsibleSplitter1.Name = "collapsibleSplitter1";
            this.collapsibleSplitter1.TabStop = false;
            this.collapsibleSplitter1.UseAnimations = true;
            this.collapsibleSplitter1.VisualStyle = NJFLib.Controls.VisualStyles.Mozilla;
            this.collapsibleSplitter1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.collapsibleSplitter1_MouseDoubleClick);
            // 
            // panelMainLeft
            // 
            this.panelMainLeft.Controls.Add(this.panelNovigateMenu);
            this.panelMainLeft.Controls.Add(this.MainMenuTitle);
            resources.ApplyResources(this.panelMainLeft, "panelMainLeft");
            this.panelMainLeft.Name = "panelMainLeft";
            // 
            // panelNovigateMenu
            // 
            this.panelNovigateMenu.Controls.Add(this.NavigateMenu);
            resources.ApplyResources(this.panelNovigateMenu, "panelNovigateMenu");
            this.panelNovigateMenu.Name = "panelNovigateMenu";
            this.panelNovigateMenu.TabStop = true;
            // 
            // NavigateMenu
            // 
            this.NavigateMenu.AllowDrop = true;
            this.NavigateMenu.AllowSwappingByDragDrop = false;
            this.NavigateMenu.BackColor = System.Drawing.SystemColors.Menu;
            this.NavigateMenu.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.NavigateMenu, "NavigateMenu");
            this.NavigateMenu.InitialScrollDelay = 500;
            this.NavigateMenu.ItemBackgroundColor = System.Drawing.SystemColors.Desktop;
            this.NavigateMenu.ItemBorderColor = System.Drawing.SystemColors.Desktop;
            this.NavigateMenu.ItemHeight = 24;
            this.NavigateMenu.ItemHoverColor = System.Drawing.Color.White;
            this.NavigateMenu.ItemHoverTextColor = System.Drawing.SystemColors.ControlText;
            this.NavigateMenu.ItemNormalColor = System.Drawing.SystemColors.Menu;
            this.NavigateMenu.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.NavigateMenu.ItemSelectedColor = System.Drawing.Color.White;
            this.NavigateMenu.ItemSelectedTextColor = System.Drawing.SystemColors.Desktop;
            this.NavigateMenu.ItemSpacing = 2;
            this.NavigateMenu.LargeImageList = this.imageList32;
            this.NavigateMenu.LargeItemSize = new System.Drawing.Size(64, 64);
            this.NavigateMenu.LayoutDelay = 10;
            this.NavigateMenu.Name = "NavigateMenu";
            this.NavigateMenu.ScrollDelay = 60;
            this.NavigateMenu.SelectAllTextWhileRenaming = true;
            this.NavigateMenu.SelectedTabIndex = -1;
            this.NavigateMenu.ShowOnlyOneItemPerRow = false;
            this.NavigateMenu.SmallImageList = this.imageList32;
            this.NavigateMenu.SmallItemSize = new System.Drawing.Size(32, 32);
            this.NavigateMenu.TabHeight = 30;
            this.NavigateMenu.TabHoverTextColor = System.Drawing.SystemColors.ControlText;
            this.NavigateMenu.TabNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.NavigateMenu.TabSelectedTextColor = System.Drawing.SystemColors.ControlText;
            this.NavigateMenu.TabSpacing = 0;
            this.NavigateMenu.UseItemColorInRename = false;
            this.NavigateMenu.TabSelectionChanged += new Silver.UI.TabSelectionChangedHandler(this.NavigateMenu_TabSelectionChanged);
            this.NavigateMenu.ItemSelectionChanged += new Silver.UI.ItemSelectionChangedHandler(this.NavigateMenu_ItemSelectionChanged);
            this.NavigateMenu.Load += new System.EventHandler(this.NavigateMenu_Load);
            this.NavigateMenu.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NavigateMenu_MouseClick);
            // 
            // MainMenuTitle
            // 
            this.MainMenuTitle.BackColor = System.Drawing.Color.FromArgb(0, 212, 208, 200);
            this.MainMenuTitle.BorderColor = new Ascend.BorderColor(System.Drawing.SystemColors.Window, System.Drawing.SystemColors.Window, System.Drawing.SystemColors.ButtonShadow, System.Drawing.SystemColors.ButtonShadow);
            resources.ApplyResources(this.MainMenuTitle, "MainMenuTitle");
            this.MainMenuTitle.ForeColor = System.Drawing.Color.White;
            this.MainMenuTitle.GradientHighColor = System.Drawing.Color.LightSkyBlue;
            this.MainMenuTitle.GradientLowColor = System.Drawing.Color.MidnightBlue;
            this.MainMenuTitle.Name = "MainMenuTitle";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.collapsibleSplitter1);
            this.Controls.Add(this.panelMainLeft);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.MainMenu);
            this.Name = "MainForm";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.gradientPanelMain.ResumeLayout(false);
            this.gradientPanelButtom.ResumeLayout(false);
            this.gradientPanelButtom.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelMainLeft.ResumeLayout(false);
            this.panelNovigateMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls created in InitializeComponent. Their captions, positions and sizes are taken
        /// from the resources, not set in code.
        /// </summary>
        private System.Windows.Forms.ToolStrip MainMenu;
        private System.Windows.Forms.ToolStripDropDownButton toolStripButtonHelp;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuTools;
        private System.Windows.Forms.ToolStripMenuItem startWizardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addonsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ImageList imageList32;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem saveConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private Ascend.Windows.Forms.GradientPanel gradientPanelMain;
        private System.Windows.Forms.Panel panel1;
        private Ascend.Windows.Forms.GradientPanel gradientPanelButtom;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonWrite;
        private System.Windows.Forms.CheckBox checkBox1;
        private Ascend.Windows.Forms.GradientCaption MainTitle;
        private NJFLib.Controls.CollapsibleSplitter collapsibleSplitter1;
        private System.Windows.Forms.Panel panelMainLeft;
        private Silver.UI.ToolBox NavigateMenu;
        private Ascend.Windows.Forms.GradientCaption MainMenuTitle;
        private System.Windows.Forms.Button exitFullScreenButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Panel panelNovigateMenu;
        private System.Windows.Forms.ToolStripButton connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton connectModemToolStripMenuItem;

    }
}
