/*
 * Drives the editor panel for one numbered configuration: a navigation list of setting groups,
 * each backed by a group control, with ConfigMessages passed between those controls and a
 * collection. BuildMenuAndControls binds the list and builds the listed groups, InitializeGroups
 * sends each group the messages of its type, and GetConfigurationFromGroups gathers their messages
 * back into one collection. ClearChanges and Display pass their work on to every group. Two link
 * labels raise events asking to make this configuration active or to copy the active one into it,
 * and a static flag marks the messages loaded for that copy. Configuration 0 is read-only and has
 * no links.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Configuration.Properties;

namespace GH1x00Configurator.Configuration.Panels
{
    public partial class ConfigControlsPanelUserControl : ControlsPanelUserControl
    {
        /// <summary>
        /// Set only by the numbered constructor and never changed afterwards; 0 is treated as the
        /// read-only configuration by that constructor and by Display.
        /// </summary>
        private int _configurationNumber;
        /// <summary>
        /// Static, so one flag is shared by every panel: copyActiveLinkLabel_LinkClicked sets it
        /// before raising the copy request, and InitializeGroups reads it to tag each loaded
        /// message with ActiveConfigCopy, then sets it back to false. If InitializeGroups gets a
        /// null configuration it returns before that reset, so the flag stays set for the next
        /// call.
        /// </summary>
        public static bool activeConfigCopy;
        /// <summary>
        /// Backing delegates for the public events; the On... methods raise them only when a
        /// handler is attached.
        /// </summary>
        private event EventHandler<ActiveConfigNumberChangedEventArgs> _activeConfigNumberChanged;
        private event EventHandler<ActiveConfigCopyRequestedEventArgs> _activeConfigCopyRequested;

        /// <summary>
        /// Each pair is a caption from Resources and the group control that edits it. The array is
        /// static and evaluated once, so all panels hold these same control objects.
        /// InitializeGroups, GetConfigurationFromGroups, ClearChanges, Display and GetConfigControl
        /// walk it in this order, so the order sets the order of collected messages and which match
        /// GetConfigControl finds first.
        /// </summary>
        public static readonly KeyValuePair<string, Control>[] SupportedControls = new KeyValuePair<string, Control>[]
                                                                                       {
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.ConfigSystem,
                                                                                               SystemGroupUserControl.Instance),
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.ConfigGPS,
                                                                                               GpsGroupUserControl.Instance),
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.ConfigTrack,
                                                                                               TrackGroupUserControl.Instance),
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.ConfigFilter,
                                                                                               FilterGroup2UserControl.Instance),
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.ConfigAGPS,
                                                                                               AgpsGroupUserControl.Instance),
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.ConfigGeoFence,
                                                                                               GeoFenceTabsUserControl
                                                                                                   .Instance),
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.ConfigGSM,
                                                                                               GsmGroupUserControl
                                                                                                   .Instance),
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.ConfigGPRS,
                                                                                               GprsGroupUserControl
                                                                                                   .Instance),
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.ConfigAPN,
                                                                                               ApnTabsUserControl
                                                                                                   .Instance),
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.ConfigServer,
                                                                                               ServerTabsUserControl
                                                                                                   .Instance),
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.ConfigSecurity,
                                                                                               SmsGroupUserControl
                                                                                                   .Instance),
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.
                                                                                                   ConfigAccelerometer,
                                                                                               AccelerometerTabsUserControl
                                                                                                   .Instance),
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.ConfigKeyboard,
                                                                                               KeyboardTabsUserControl
                                                                                                   .Instance),
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.ConfigLED,
                                                                                               LEDGroupUserControl
                                                                                                   .Instance),
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.ConfigAlarm,
                                                                                               AlarmTabsUserControl
                                                                                                   .Instance),
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.ConfigSilentCall,
                                                                                               SilentCallGroupUserControl
                                                                                                   .Instance),
                                                                                           new KeyValuePair<string, Control>(
                                                                                               Resources.ConfigCall,
                                                                                               CallTabsUserControl
                                                                                                   .Instance)
            
                                                                                       };

        /// <summary>
        /// Only runs InitializeComponent, which hooks the two link handlers; the configuration
        /// number stays 0 and the links stay visible.
        /// </summary>
        public ConfigControlsPanelUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the link handlers are hooked before
        /// anything else. Configuration 0 gets no copy or make-active links, matching the read-only
        /// mode that Display sets for it.
        /// </summary>
        public ConfigControlsPanelUserControl(int configurationNumber)
            : this()
        {
            _configurationNumber = configurationNumber;

            if (ConfigurationNumber == 0)
            {
                copyActiveLinkLabel.Visible = false;
                makeActiveLinkLabel.Visible = false;
            }
        }

        /// <summary>
        /// The accessors forward to the private event; the event args carry the ConfigurationNumber
        /// of the panel whose copy link was clicked.
        /// </summary>
        public event EventHandler<ActiveConfigCopyRequestedEventArgs> ActiveConfigCopyRequested
        {
            add { _activeConfigCopyRequested += value; }
            remove { _activeConfigCopyRequested -= value; }
        }

        /// <summary>
        /// Raised with this panel's number when its make-active link is clicked; the panel does not
        /// change its own links then, they are refreshed later by InitializeGroups or by setting
        /// HasActiveConfiguration.
        /// </summary>
        public event EventHandler<ActiveConfigNumberChangedEventArgs> ActiveConfigNumberChanged
        {
            add { _activeConfigNumberChanged += value; }
            remove { _activeConfigNumberChanged -= value; }
        }

        public int ConfigurationNumber
        {
            get { return _configurationNumber; }
        }

        /// <summary>
        /// Reads true only when both links are disabled; setting true disables both and false
        /// enables both. InitializeGroups reaches the same state by comparing
        /// ConfigManager.Instance.ActiveConfigurationNum with ConfigurationNumber.
        /// </summary>
        public bool HasActiveConfiguration
        {
            get { return (copyActiveLinkLabel.Enabled == false) && (makeActiveLinkLabel.Enabled == false); }
            set
            {
                copyActiveLinkLabel.Enabled = !value;
                makeActiveLinkLabel.Enabled = !value;
            }
        }

        /// <summary>
        /// Walks SupportedControls in order and returns the first control that is an instance of
        /// type or, for a container, whose ActiveConfigControl is; a container's other children are
        /// not checked. Returns null when nothing matches. Example: asking for a type that only the
        /// APN container's active tab has returns that tab, unless an earlier entry matched first.
        /// </summary>
        public override Control GetConfigControl(Type type)
        {
            Control control = null;
            foreach (KeyValuePair<string, Control> keyValuePair in SupportedControls)
            {
                Control subjectControl = keyValuePair.Value;

                if (type.IsInstanceOfType(subjectControl))
                {
                    control = subjectControl;
                    break;
                }

                // The direct check comes first, so a container that itself matches type is
                // returned rather than its active child.
                if (subjectControl is IConfigContainer)
                {
                    IConfigContainer cc = subjectControl as IConfigContainer;
                    if ((cc != null) && type.IsInstanceOfType(cc.ActiveConfigControl))
                    {
                        control = (Control)cc.ActiveConfigControl;
                        break;
                    }
                }
            }

            return control;
        }

        /// <summary>
        /// Base runs first, then _configControls is emptied so a repeat call does not keep entries
        /// from an earlier build.
        /// </summary>
        public override void BuildMenuAndControls(string version)
        {
            base.BuildMenuAndControls(version);

            _configControls.Clear();

            List<KeyValuePair<string, Control>> controls = GetVisibleControls(version);

            // Key is the caption shown in the list and Value is the control, so the selected value
            // of navListBox is the group control to show.
            navListBox.DisplayMember = "Key";
            navListBox.ValueMember = "Value";

            navListBox.DataSource = controls;

            foreach (KeyValuePair<string, Control> keyValuePair in controls)
            {
                // A control that is an IConfigControl is built and added itself; only otherwise is
                // it tried as a container, whose child controls are added in its place.
                IConfigControl configControl = keyValuePair.Value as IConfigControl;

                if (configControl != null)
                {
                    configControl.BuildControls();

                    _configControls.Add(configControl);
                }
                else
                {
                    IConfigContainer configContainer = keyValuePair.Value as IConfigContainer;
                    if (configContainer != null)
                    {
                        configContainer.BuildControls();
                        // The shared container keeps its handler list between builds, so the
                        // handler from an earlier build is removed before subscribing again, and
                        // each change raises OnConfigControlChanged once.
                        configContainer.ConfigControlChanged -= configContainer_ConfigControlChanged;
                        configContainer.ConfigControlChanged += configContainer_ConfigControlChanged;

                        // Adds the container's children, not the container, so _configControls
                        // holds only single editable controls.
                        _configControls.AddRange(configContainer.ConfigControls);
                    }
                }
            }
            // GetVisibleControls always returns fourteen entries, so index 0 exists and the system
            // group is selected after each build.
            navListBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Passes a container's child-change notice on as this panel's own OnConfigControlChanged
        /// with that child control.
        /// </summary>
        private void configContainer_ConfigControlChanged(object sender, ConfigControlChangedEventArgs e)
        {
            OnConfigControlChanged(e.ConfigControl);
        }

        /// <summary>
        /// Sends messages from configuration to each group in SupportedControls, chosen by the
        /// control's type. Single controls get one message from FindFirstByType, containers get a
        /// ConfigMessages set. Base runs first and a null configuration stops there.
        /// </summary>
        public override void InitializeGroups(ConfigMessages configuration)
        {
            base.InitializeGroups(configuration);

            if (configuration == null)
            {
                return;
            }

            // Runs before the groups are initialized, so every control receives messages already
            // tagged as an active-configuration copy.
            foreach (ConfigMessage configMessage in configuration)
            {
                if (activeConfigCopy)
                    configMessage.ActiveConfigCopy = true;
            }

            // The if/else chain is checked in order and each control takes the first branch its
            // type matches; a control matching no branch is left as it was.
            foreach (KeyValuePair<string, Control> keyValuePair in SupportedControls)
            {
                Control subjectControl = keyValuePair.Value;

                if (subjectControl is SystemGroupUserControl)
                {
                    // FindFirstByType picks one message, so any further SystemConfig messages in
                    // the collection are not passed to the group.
                    ConfigMessage systemConfigMessage =
                        configuration.FindFirstByType(ConfigMessageType.SystemConfig);
                    ((IConfigControl) subjectControl).Initialize(systemConfigMessage);
                }
                else if (subjectControl is GpsGroupUserControl)
                {
                    ConfigMessage gpsConfigMessage = configuration.FindFirstByType(ConfigMessageType.GPS);
                    ((IConfigControl) subjectControl).Initialize(gpsConfigMessage);
                }
                else if (subjectControl is TrackGroupUserControl)
                {
                    ConfigMessage trackConfigMessage = configuration.FindFirstByType(ConfigMessageType.TrackConfig);
                    ((IConfigControl) subjectControl).Initialize(trackConfigMessage);
                }
                else if (subjectControl is FilterGroup2UserControl)
                {
                    ConfigMessage filterConfigMessage = configuration.FindFirstByType(ConfigMessageType.Filter);
                    ((IConfigControl) subjectControl).Initialize(filterConfigMessage);
                }
                else if (subjectControl is AgpsGroupUserControl)
                {
                    // The AGPS group gets a composite set: the AGPS message, then the Server
                    // messages numbered 0 and 1, in that order.
                    ConfigMessages agpsConfigMessages = new ConfigMessages();
                    agpsConfigMessages.Add(configuration.FindFirstByType(ConfigMessageType.AGPS));
                    agpsConfigMessages.Add(configuration.FindFirstByTypeAndNumber(ConfigMessageType.Server, 0));
                    agpsConfigMessages.Add(configuration.FindFirstByTypeAndNumber(ConfigMessageType.Server, 1));
                    ((IConfigContainer) subjectControl).Initialize(agpsConfigMessages);
                }
                else if (subjectControl is GeoFenceTabsUserControl)
                {
                    // Container groups such as geo-fence receive every message of their type as
                    // returned by FindByType.
                    ConfigMessages gpsConfigMessages = configuration.FindByType(ConfigMessageType.GeoFenceConfig);
                    ((IConfigContainer)subjectControl).Initialize(gpsConfigMessages);
                }
                else if (subjectControl is GsmGroupUserControl)
                {
                    ConfigMessage gsmConfigMessage = configuration.FindFirstByType(ConfigMessageType.GSM);
                    ((IConfigControl) subjectControl).Initialize(gsmConfigMessage);
                }
                else if (subjectControl is CallTabsUserControl)
                {
                    ConfigMessages gpsConfigMessages = configuration.FindByType(ConfigMessageType.CallConfig);
                    ((IConfigContainer) subjectControl).Initialize(gpsConfigMessages);
                }
                else if (subjectControl is GprsGroupUserControl)
                {
                    // The GPRS group gets the first GPRS message followed by what FindByType
                    // returns for DataConfig.
                    ConfigMessages gprsConfigMessages = new ConfigMessages();
                    gprsConfigMessages.Add(configuration.FindFirstByType(ConfigMessageType.GPRS));
                    gprsConfigMessages.Add(configuration.FindByType(ConfigMessageType.DataConfig));
                    ((IConfigContainer) subjectControl).Initialize(gprsConfigMessages);
                }
                else if (subjectControl is ApnTabsUserControl)
                {
                    ConfigMessages apnConfigMessages = configuration.FindByType(ConfigMessageType.APN);
                    ((IConfigContainer) subjectControl).Initialize(apnConfigMessages);
                }
                else if (subjectControl is ServerTabsUserControl)
                {
                    ConfigMessages serverConfigMessages = configuration.FindByType(ConfigMessageType.Server);
                    ((IConfigContainer) subjectControl).Initialize(serverConfigMessages);
                }
                else if (subjectControl is SmsGroupUserControl)
                {
                    ConfigMessage securityConfigMessage =
                        configuration.FindFirstByType(ConfigMessageType.PWD);
                    ((IConfigControl) subjectControl).Initialize(securityConfigMessage);
                }
                else if (subjectControl is AccelerometerTabsUserControl)
                {
                    ConfigMessages gpsConfigMessages =
                        configuration.FindByType(ConfigMessageType.AccelerometerConfig);
                    ((IConfigContainer) subjectControl).Initialize(gpsConfigMessages);
                }
                else if (subjectControl is KeyboardTabsUserControl)
                {
                    ConfigMessages keyboardConfigMessages = configuration.FindByType(ConfigMessageType.Keyboard);
                    ((IConfigContainer) subjectControl).Initialize(keyboardConfigMessages);
                }
                else if (subjectControl is LEDGroupUserControl)
                {
                    ConfigMessage ledConfigMessage =
                        configuration.FindFirstByType(ConfigMessageType.EL);
                    ((IConfigControl) subjectControl).Initialize(ledConfigMessage);
                }
                else if (subjectControl is AlarmTabsUserControl)
                {
                    ConfigMessage alarmConfigMessage =
                        configuration.FindFirstByType(ConfigMessageType.Alarm);
                    ((IConfigControl) subjectControl).Initialize(alarmConfigMessage);
                }
                else if (subjectControl is SilentCallGroupUserControl)
                {
                    ConfigMessage silentCallConfigMessage =
                        configuration.FindFirstByType(ConfigMessageType.SilentCall);
                    ((IConfigControl) subjectControl).Initialize(silentCallConfigMessage);
                }
                else if (subjectControl is Data2TabsUserControl)
                {
                    ConfigMessages dataConfigMessages = configuration.FindByType(ConfigMessageType.DataConfig);
                    ((IConfigContainer) subjectControl).Initialize(dataConfigMessages);
                }
            }

            // Both links are enabled only when this panel is not the active configuration; for the
            // active one both are disabled, which HasActiveConfiguration then reads as true.
            copyActiveLinkLabel.Enabled = ConfigManager.Instance.ActiveConfigurationNum != ConfigurationNumber;
            makeActiveLinkLabel.Enabled = ConfigManager.Instance.ActiveConfigurationNum != ConfigurationNumber;

            // Cleared after use, so only the InitializeGroups call that follows a copy request
            // tags messages.
            activeConfigCopy = false;
        }

        /// <summary>
        /// Collects messages from every group in SupportedControls order, including groups missing
        /// from the navigation list. Containers are tried before single controls here, the reverse
        /// of the other loops, so a control implementing both gives its container messages.
        /// </summary>
        public override ConfigMessages GetConfigurationFromGroups()
        {
            ConfigMessages configMesssages = new ConfigMessages();

            foreach (KeyValuePair<string, Control> keyValuePair in SupportedControls)
            {
                Control subjectControl = keyValuePair.Value;
                TypedNumbers.Take(subjectControl);
                IConfigContainer configContainer = subjectControl as IConfigContainer;
                if (configContainer != null)
                {
                    configMesssages.Add(configContainer.GetMessages());
                }
                else
                {
                    IConfigControl configControl = subjectControl as IConfigControl;
                    if (configControl != null)
                    {
                        configMesssages.Add(configControl.GetMessage());
                    }
                }
            }

            return configMesssages;
        }

        /// <summary>
        /// Clears the base panel's changes first, then each group's; a control that is both an
        /// IConfigControl and a container is cleared only through the IConfigControl path.
        /// </summary>
        public override void ClearChanges()
        {
            base.ClearChanges();

            foreach (KeyValuePair<string, Control> keyValuePair in SupportedControls)
            {
                Control control = keyValuePair.Value;
                IConfigControl configControl = control as IConfigControl;
                if (configControl != null)
                {
                    configControl.ClearChanges();
                }
                else
                {
                    IConfigContainer configContainer = control as IConfigContainer;
                    if (configContainer != null)
                    {
                        configContainer.ClearChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Configuration 0 is shown read-only and every other number is editable. The flag goes to
        /// every group in SupportedControls, including those not shown in navigation.
        /// </summary>
        public override void Display()
        {
            base.Display();

            bool readOnly = ConfigurationNumber == 0;
            foreach (KeyValuePair<string, Control> keyValuePair in SupportedControls)
            {
                Control subjectControl = keyValuePair.Value;

                IConfigControl configControl = subjectControl as IConfigControl;
                if (configControl != null)
                {
                    configControl.ReadOnly = readOnly;
                }
                else
                {
                    IConfigContainer configContainer = subjectControl as IConfigContainer;
                    if (configContainer != null)
                    {
                        configContainer.ReadOnly = readOnly;
                    }
                }
            }
        }

        protected virtual void OnActiveConfigCopyRequested(int requestingControlNum)
        {
            if (_activeConfigCopyRequested != null)
            {
                _activeConfigCopyRequested(this, new ActiveConfigCopyRequestedEventArgs(requestingControlNum));
            }
        }

        protected virtual void OnActiveConfigNumberChanged(int configNum)
        {
            if (_activeConfigNumberChanged != null)
            {
                _activeConfigNumberChanged(this, new ActiveConfigNumberChangedEventArgs(configNum));
            }
        }

        /// <summary>
        /// The static flag is set before the event, so a handler that reloads a configuration
        /// through InitializeGroups gets the loaded messages marked as copies.
        /// </summary>
        private void copyActiveLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            activeConfigCopy = true;
            OnActiveConfigCopyRequested(ConfigurationNumber);
        }

        private void makeActiveLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnActiveConfigNumberChanged(ConfigurationNumber);
        }

        /// <summary>
        /// Builds a fresh list on each call; it holds fourteen of the seventeen SupportedControls
        /// entries, leaving out the AGPS, accelerometer and LED groups, so those controls are never
        /// built or shown, though they are still initialized, collected, cleared and set read-only.
        /// </summary>
        private static List<KeyValuePair<string, Control>> GetVisibleControls(string version)
        {
            bool isVersion3 = version != null && version.Contains("v3.");

            return new List<KeyValuePair<string, Control>>()
                       {
                           new KeyValuePair<string, Control>(Resources.ConfigSystem, SystemGroupUserControl.Instance),
                           new KeyValuePair<string, Control>(Resources.ConfigGPS, GpsGroupUserControl.Instance),
                           new KeyValuePair<string, Control>(Resources.ConfigTrack, TrackGroupUserControl.Instance),
                           new KeyValuePair<string, Control>(Resources.ConfigFilter, FilterGroup2UserControl.Instance),
                           new KeyValuePair<string, Control>(Resources.ConfigGeoFence, GeoFenceTabsUserControl.Instance),
                           new KeyValuePair<string, Control>(Resources.ConfigGSM, GsmGroupUserControl.Instance),
                           new KeyValuePair<string, Control>(Resources.ConfigGPRS, GprsGroupUserControl.Instance),
                           new KeyValuePair<string, Control>(Resources.ConfigAPN, ApnTabsUserControl.Instance),
                           new KeyValuePair<string, Control>(Resources.ConfigServer, ServerTabsUserControl.Instance),
                           new KeyValuePair<string, Control>(Resources.ConfigSecurity, SmsGroupUserControl.Instance),
                           new KeyValuePair<string, Control>(Resources.ConfigKeyboard, KeyboardTabsUserControl.Instance),
                           new KeyValuePair<string, Control>(Resources.ConfigAlarm, AlarmTabsUserControl.Instance),
                           new KeyValuePair<string, Control>(Resources.ConfigSilentCall, SilentCallGroupUserControl.Instance),
                           new KeyValuePair<string, Control>(Resources.ConfigCall, CallTabsUserControl.Instance)
                       };
        }
    }
}
