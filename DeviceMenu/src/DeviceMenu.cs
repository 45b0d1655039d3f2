using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Device.Properties;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.Mapping;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.Plugins;
using GH1x00Configurator.Configuration;
using GH1x00Configurator.GPS;
using GH1x00Configurator.GPS.Protocol.YModem;
using Jalterex.Mapping;

namespace Device
{
    /// <summary>
    /// The Device configuration tab: the configuration screens, the geofence zones map and the RF
    /// zones, joined to the main form's events.
    /// </summary>
    public class DeviceMenu : IPlugin
    {
        public event RecivedCurrConfigEventHandler RecivedCurrConfig;
        public event EventHandler<CurrentProfileChangedEventArgs> CurrentProfileChanged;

        private static IMainForm _mainForm;
        private readonly Dictionary<string, PluginsUserControl> _menuItems = new Dictionary<string, PluginsUserControl>();
        private readonly Dictionary<string, bool> _changes = new Dictionary<string, bool>();
        private readonly ConfigurationUserControl _configuration;
        private readonly PanelGeoFenceMaps _geoFence;
        private readonly PanelRfZone _rfZone;

        public DeviceMenu()
        {
            Instance = this;
            // The map panel loads the geofence maps, which the configuration's geofence tabs look for.
            // MainForm.WorkScreen shows the Write button again for the panel of this name.
            _geoFence = new PanelGeoFenceMaps("PanelGeoFence", Resources.panelGeoFence, this) { Name = "PanelGeoFence" };
            // The configuration screen is the shared instance, made before any of its pages: a page
            // made first reaches ConfigurationUserControl.Default while that is still being built.
            _configuration = ConfigurationUserControl.Default;
            _configuration.Dock = DockStyle.Fill;
            var configurationPanel = new PluginsUserControl("Configuration", Resources.panelConfiguration, this);
            configurationPanel.Controls.Add(_configuration);
            _rfZone = new PanelRfZone("PanelRfZone", Resources.panelRfZones, this);
            _menuItems.Add(configurationPanel.Id, configurationPanel);
            _menuItems.Add(_geoFence.Id, _geoFence);
            _menuItems.Add(_rfZone.Id, _rfZone);
            _geoFence.DoneEventHaldler += OnGeoZoneDone;
            _rfZone.ScanRfZones += (sender, e) =>
            {
                string[] ids = GpsSerialPort.Instance.ScanRf();
                if (ids != null) _rfZone.AddZones(ids.Select(RfZone.FromString).Where(zone => zone != null).ToArray());
            };
        }

        public static DeviceMenu Instance { get; private set; }

        public static IMainForm GetMainForm()
        {
            return _mainForm;
        }

        /// <summary>
        /// The profile the zone files belong to (geo.00N, home.00N).
        /// </summary>
        public int CurrentConfigurationNum
        {
            get { return ConfigManager.Instance.ActiveConfigurationNum; }
        }

        public string ID
        {
            get { return "Device"; }
        }

        /// <summary>
        /// MainForm reads the configuration on entering the tab of this name.
        /// </summary>
        public string Name
        {
            get { return Resources.tabDeviceConfiguration; }
        }

        public int IconNumber
        {
            get { return 2; }
        }

        public bool NeedNovigation
        {
            get { return true; }
        }

        public Plugin CurrPlugin { get; set; }

        public Dictionary<string, PluginsUserControl> MenuItems
        {
            get { return _menuItems; }
        }

        public Dictionary<string, bool> DicChangesParameters
        {
            get { return _changes; }
        }

        public void AddChange(string parameter, bool val)
        {
            _changes[parameter] = val;
        }

        public void SaveParameters()
        {
        }

        public PluginsUserControl PanelItem(string nameMenu)
        {
            return _menuItems.Values.FirstOrDefault(panel => panel.NamePanel == nameMenu);
        }

        public IMainForm MainForm
        {
            set
            {
                _mainForm = value;
                value.ConfigurationReceived += OnConfigurationReceived;
                value.NeedConfigEventHandler += (sender, e) =>
                {
                    _configuration.GetConfigurationFromGroups();
                    RecivedCurrConfig?.Invoke(this, ConfigManager.Instance.ConfigMessages);
                };
                value.SendConfigurationEventHaldler += OnSendConfiguration;
                value.SaveAllChangesToConfigurationsEvent += (sender, e) =>
                {
                    if ((string)sender == "Save") _configuration.SaveConfiguration();
                    else _configuration.SaveAllConfigurations();
                };
                // A loaded .afg brings its zones in the GEO message: they are drawn as after a read.
                value.LoadAllConfigurationsEvent += (sender, e) =>
                {
                    _configuration.LoadAllConfigurations();
                    DrawGeoZones();
                };
                value.LoadAllConfigurationsFromCmdLineEvent += (sender, e) =>
                {
                    ConfigManager.Instance.LoadConfigurationsFromFile(_mainForm.GetCommandLineArgs()[0]);
                    _configuration.InitializeGroups();
                    DrawGeoZones();
                };
                // Zones another program left in the documents folder (geo.001) join the GEO message.
                value.GetGeoZones += (sender, e) =>
                {
                    new SplashReadGeoZonesFromFile().ShowDialog();
                    DrawGeoZones();
                };
            }
        }

        /// <summary>
        /// Sender is the main form for the defaults, the receiving splash after a device read; then
        /// the zone files are read too.
        /// </summary>
        private void OnConfigurationReceived(object sender, EventArgs e)
        {
            if (GpsSerialPort.Instance.IsConnected)
            {
                new SplashReadGeoZones().ShowDialog();
                new SplashReadRfZones().ShowDialog();
            }
            _configuration.BuildConfigControls();
            _configuration.InitializeGroups();
            new SplashRefreshPanele(_menuItems).ShowDialog();
            DrawGeoZones();
        }

        private static ConfigMessage GeoMessage
        {
            get { return ConfigManager.Instance.ConfigMessages.FindFirstByType(ConfigMessageType.GeoFence); }
        }

        private static List<GeoZone> GeoZones()
        {
            ConfigMessage geo = GeoMessage;
            return geo == null || geo.Parameters.Count < 2 ? new List<GeoZone>()
                       : GeoZonesManager.ParseGeoZones(geo.Parameters[1].Value.Split(new[] { "\r\n" }, StringSplitOptions.None));
        }

        /// <summary>
        /// The map shows the zones of the active profile alone: those drawn before are cleared.
        /// </summary>
        private void DrawGeoZones()
        {
            foreach (IInterMap map in MapsManager.Default.MapsGeoFence.Values)
            {
                map.ClearAllCircles();
                map.ClearAllPolygons();
            }
            _geoFence.DrawGeoFence(GeoZones());
        }

        /// <summary>
        /// A zone drawn on the map joins the zones of the active profile (the GEO message).
        /// </summary>
        private void OnGeoZoneDone(object sender, EventArgs e)
        {
            List<GeoZone> zones = GeoZones();
            zones.Add(new GeoZone("Zone " + (zones.Count + 1), true) { ZoneTable = ((System.Data.DataTable)sender).Copy() });
            ConfigMessages messages = ConfigManager.Instance.ConfigMessages;
            messages.Remove(GeoMessage);
            ConfigMessage msg = ConfigMessageBuilder.Create(ConfigMessageType.GeoFence, "GEO", new object[] { 0, string.Concat(zones.Select(zone => zone + "\r\n")) });
            msg.Changed = true;
            messages.Add(msg);
            DrawGeoZones();
        }

        /// <summary>
        /// Writes the zones as the files geo.00N and home.00N, the GEO section then naming the geo
        /// file it holds, and then the profiles: their write ends with the tracker's restart, after
        /// which it takes no file before it is unlocked again.
        /// </summary>
        private void OnSendConfiguration(object sender, EventArgs e)
        {
            // As the configuration screen's own send paths: nothing is sent with no tracker connected.
            if (!GpsSerialPort.Instance.IsConnected) return;
            List<GeoZone> zones = GeoZones();
            int num = CurrentConfigurationNum;
            _rfZone.SendZonesFile(num);
            if (zones.Count > 0)
            {
                string name = string.Format("geo.{0:D3}", num);
                string path = Path.Combine(GpsSerialPort.GetAppMyDocumentsRoot(), name);
                GeoZonesManager.SaveToFile(zones, path);
                if (FileSender.SendFileInternal(path))
                {
                    int ok, errors;
                    Dictionary<string, List<int>> refused;
                    GpsSerialPort.Instance.SendConfiguration(num, new ConfigMessages { ConfigMessageBuilder.Create(ConfigMessageType.GeoFence, "GEO", new object[] { 1, name }) },
                                                             out ok, out errors, out refused);
                }
                File.Delete(path);
            }

            // The zone text of the GEO message and the RFZONE message are the program's own record
            // of the zones, no sections of the tracker: the zones reach it only as the files above.
            // They stay out of the profile write (their lines would reach the tracker as commands).
            ConfigMessages profile = ConfigManager.Instance.ConfigMessages;
            ConfigMessage[] records = { GeoMessage, profile.FindFirstByType(ConfigMessageType.RfZone) };
            foreach (ConfigMessage record in records) profile.Remove(record);
            try
            {
                _configuration.SendConfigurations();
            }
            finally
            {
                foreach (ConfigMessage record in records.Where(record => record != null))
                    ConfigManager.Instance.ConfigMessages.Add(record);
            }
        }
    }
}
