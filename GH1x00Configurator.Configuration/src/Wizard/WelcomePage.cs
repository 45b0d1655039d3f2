/*
 * Runs the welcome step of a configuration wizard: it connects or disconnects a tracker on the GPS
 * serial port or a modem on the GSM side, loads configurations from a file, and resets a connected
 * tracker. Button text and images follow device state through events on the connection handlers
 * and on SMS.Default, and through direct checks after each action. The reset runs on the owning
 * WizardForm's BackgroundWorker, with every action disabled from the click until
 * RunWorkerCompleted. Most actions end by raising ConfigurationChanged with snapshots of
 * ConfigManager's two message sets. Pages exposes the registration page, shown only while a
 * tracker is connected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.Config;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.GUI.Conn;
using GH1x00Configurator.Configuration.Properties;
using GH1x00Configurator.GPS;
using GH1x00Configurator.GSM;
using Jalterex.Windows.Forms;

namespace GH1x00Configurator.Configuration.Wizard
{
    public class WelcomePage : WizardPage, ICheckPointPage
    {
        /// <summary>
        /// No worker handlers are attached here, so a page built this way does not react when the
        /// shared worker runs or finishes.
        /// </summary>
        public WelcomePage()
        {
        }

        /// <summary>
        /// The owner must be a WizardForm, or the cast throws. The reset runs on the owner's shared
        /// BackgroundWorker, so these handlers fire for any job that worker runs.
        /// </summary>
        public WelcomePage(Form owner)
            : base(owner)
        {
            ((WizardForm)owner).BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            ((WizardForm)owner).BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
        }

        #region Methods
        /// <summary>
        /// Controls are created here, not in the constructor, so they exist only after this runs.
        /// </summary>
        protected override void InitializePage()
        {
            // InitializeComponent configures basePanel, titleLabel and localizedHelpProvider,
            // which are inherited rather than declared here, so the base setup runs first.
            base.InitializePage();

            InitializeComponent();

            // These assignments come after InitializeComponent, so they replace the resource text
            // of titleLabel and the designer image of pictureBox.
            titleLabel.Text = Resources.Welcome;
            pictureBox.Image = Resources.GH1201_Empty;

            // Created before the events are wired and the first checks run, because
            // CheckTrackerConnected sets IsVisible on it and would fail on a null field.
            _userRegistrationPage = new UserRegistrationPage();

            // Lambdas are subscribed, so no handle is kept to remove them. Both connect and
            // disconnect lead to the same refresh, which reads the port state itself.
            GH1x00Configurator.Common.GUI.Conn.ConnHandler.TrackerConnHandler.ConnectionCompleted += (sender, e) =>
                CheckTrackerConnected();
            GH1x00Configurator.Common.GUI.Conn.ConnHandler.TrackerConnHandler.Disconnected += (sender, e) =>
                CheckTrackerConnected();

            // CheckModemConnected marshals to the UI thread itself, so this handler can call it
            // from any thread.
            GH1x00Configurator.GSM.SMS.Default.ConnectionStateChanged += (sender, e) => CheckModemConnected();

            // The events only report later changes, so the current state is shown once here.
            CheckTrackerConnected();
            CheckModemConnected();
        }

        #endregion


        public event EventHandler<ConfigurationChangedEventArgs> ConfigurationChanged;

        /// <summary>
        /// The configMessages argument goes only to the base. The event is built from
        /// ConfigManager's current state instead.
        /// </summary>
        public override void SetConfigMessages(Common.Messages.ConfigMessages configMessages)
        {
            base.SetConfigMessages(configMessages);

            CheckTrackerConnected();
            CheckModemConnected();

            // Previous and current are separate copies of the same state. Listeners are told to
            // refresh, but no difference is reported.
            OnConfigurationChanged(
                ConfigManager.Instance.ConfigMessages.Copy(),
                ConfigManager.Instance.MainConfiguration.Copy(),
                ConfigManager.Instance.ConfigMessages.Copy(),
                ConfigManager.Instance.MainConfiguration.Copy());
        }

        /// <summary>
        /// prevConfigurationMain and currentConfigurationMain carry MainConfiguration, and the
        /// other two carry ConfigMessages. Each caller here passes the result of a separate Copy or
        /// Clone call for each argument.
        /// </summary>
        protected virtual void OnConfigurationChanged(
            ConfigMessages prevConfiguration,
            ConfigMessages prevConfigurationMain,
            ConfigMessages currentConfiguration,
            ConfigMessages currentConfigurationMain)
        {
            // The local copy keeps a handler removed after the null check from causing a
            // NullReferenceException.
            EventHandler<ConfigurationChangedEventArgs> handler = ConfigurationChanged;
            if (handler != null)
                handler(this, new ConfigurationChangedEventArgs(prevConfiguration, prevConfigurationMain, currentConfiguration, currentConfigurationMain));
        }

        /// <summary>
        /// State is read from GpsSerialPort.Instance rather than from event arguments, so one
        /// method serves connect, disconnect and the first refresh.
        /// </summary>
        private void CheckTrackerConnected()
        {
            if (GH1x00Configurator.GPS.GpsSerialPort.Instance.IsConnected)
            {
                connectTrackerButton.Text = Resources.DisconnectTracker;
                connectTrackerButton.Image = Resources.Tracker_disconnect_48x48;

                // The registration page is offered only while a tracker is connected.
                _userRegistrationPage.IsVisible = true;

                resetConfigurationLinkLabel.Enabled = true;
            }
            else
            {
                connectTrackerButton.Text = Resources.ConnectTracker;
                connectTrackerButton.Image = Resources.Tracker_connect_48x48;

                _userRegistrationPage.IsVisible = false;

                resetConfigurationLinkLabel.Enabled = false;
            }
        }

        private void CheckModemConnected()
        {
            // ConnectionStateChanged may be raised off the UI thread. Invoke blocks until the
            // button update has run on the UI thread.
            if (this.InvokeRequired)
            {
                // The nested call finds InvokeRequired false and takes the else branch, so the
                // recursion goes only one level deep.
                this.Invoke(new MethodInvoker(CheckModemConnected));
            }
            else
            {
                if (GH1x00Configurator.GSM.SMS.Default.IsConnected)
                {
                    connectModemButton.Text = Resources.DisconnectModem;
                    connectModemButton.Image = Resources.Modem_Disconnect_48x48;
                }
                else
                {
                    connectModemButton.Text = Resources.ConnectModem;
                    connectModemButton.Image = Resources.Modem_Connect_48x48;
                }
            }
        }

        private void loadConfigurationButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Multiselect = false;
                // Starts in the load directory stored in CommonConfig. The chosen folder is not
                // written back here.
                ofd.InitialDirectory = CommonConfig.Instance.ConfigLoadDirectory;
                ofd.Filter = ConfigurationUserControl._ConfigAllFileFilter;
                ofd.Title = Properties.Resources.LoadConfigTitleMsg;

                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // Snapshots are taken before the load, so listeners get the true before
                        // and after states.
                        var prevMessages = ConfigManager.Instance.ConfigMessages.Copy();
                        var prevMessagesMain = ConfigManager.Instance.MainConfiguration.Copy();

                        // Number 1 is selected before the file is read, and again on failure.
                        ConfigManager.Instance.ActiveConfigurationNum = 1;
                        bool isLoaded = ConfigManager.Instance.LoadConfigurationsFromFile(ofd.FileName);

                        // The after state is taken with Clone and a cast, while the before state
                        // used Copy.
                        OnConfigurationChanged(prevMessages, prevMessagesMain, (ConfigMessages)ConfigManager.Instance.ConfigMessages.Clone(), (ConfigMessages)ConfigManager.Instance.MainConfiguration.Clone());
                    }
                    catch (Exception selectEx)
                    {
                        // Any failure leaves the default configuration, with number 1 active. Only
                        // ConfigMessageException is shown to the user. Other exceptions are logged
                        // and rethrown with their stack intact.
                        ConfigManager.Instance.ActiveConfigurationNum = 1;
                        // The defaults are assigned here without Copy, unlike in
                        // connectModem_Click. No ConfigurationChanged is raised on this path, so
                        // listeners keep the state they last received.
                        ConfigManager.Instance.ConfigMessages = DefaultConfiguration.DefaultConfigurationLocal;
                        ConfigManager.Instance.MainConfiguration = DefaultConfiguration.DefaultMainConfigurationLocal;

                        // The error is logged before its type is checked, so both shown and
                        // rethrown failures are logged.
                        log.Error("While loading configuration file.", selectEx);

                        if (selectEx is ConfigMessageException)
                            RtlAwareMessageBox.Show(this, selectEx.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else throw;
                    }
                }
            }
        }

        /// <summary>
        /// Only one device is used at a time, so connecting or disconnecting the tracker always
        /// drops a connected modem first.
        /// </summary>
        private void connectTrackerButton_Click(object sender, EventArgs e)
        {
            if (GH1x00Configurator.GSM.SMS.Default.IsConnected)
                GH1x00Configurator.Common.GUI.Conn.ConnHandler.ModemConnHandler.Disconnect();

            // The button toggles. Disconnecting raises no ConfigurationChanged here; the
            // Disconnected event only refreshes the buttons.
            if (GH1x00Configurator.GPS.GpsSerialPort.Instance.IsConnected)
            {
                GH1x00Configurator.Common.GUI.Conn.ConnHandler.TrackerConnHandler.Disconnect();
            }
            else
            {
                // Saved before the flag is cleared, so this save does not write the cleared flag.
                CommonConfig.Instance.Save();

                // The cleared flag is held in memory only until a later Save writes it.
                CommonConfig.Instance.ShowWizardWhenDeviceConnected = false;
                GH1x00Configurator.Common.GUI.Conn.ConnHandler.TrackerConnHandler.Connect(new GpsSerialPortConfig());

                // Both snapshots are taken at the same moment after Connect returns, so before and
                // after hold the same state.
                OnConfigurationChanged(
                    ConfigManager.Instance.ConfigMessages.Copy(), 
                    ConfigManager.Instance.MainConfiguration.Copy(),
                    ConfigManager.Instance.ConfigMessages.Copy(), 
                    ConfigManager.Instance.MainConfiguration.Copy());
            }
        }

        private void connectModem_Click(object sender, EventArgs e)
        {
            // The button is refreshed at once rather than waiting for the Disconnected event.
            if (GH1x00Configurator.GPS.GpsSerialPort.Instance.IsConnected)
            {
                GH1x00Configurator.Common.GUI.Conn.ConnHandler.TrackerConnHandler.Disconnect();
                CheckTrackerConnected();
            }

            // The modem button toggles as well. Disconnecting leaves ConfigManager's configuration
            // unchanged.
            if (GH1x00Configurator.GSM.SMS.Default.IsConnected)
                GH1x00Configurator.Common.GUI.Conn.ConnHandler.ModemConnHandler.Disconnect();
            else
            {
                try
                {
                    // If Connect throws, the defaults below are not applied and the error is shown
                    // instead.
                    GH1x00Configurator.Common.GUI.Conn.ConnHandler.ModemConnHandler.Connect(new GsmSerialPortConfig());

                    var messages = Common.DefaultConfiguration.DefaultConfigurationLocal;
                    var messagesMain = Common.DefaultConfiguration.DefaultMainConfigurationLocal;

                    // Connecting a modem replaces whatever configuration was loaded with the
                    // defaults, with number 1 active.
                    ConfigManager.Instance.ActiveConfigurationNum = 1;
                    // These are copies, so neither ConfigManager nor listeners share the default
                    // instances.
                    ConfigManager.Instance.ConfigMessages = messages.Copy();
                    ConfigManager.Instance.MainConfiguration = messagesMain.Copy();

                    // Four separate copies of the same defaults, so listeners get an unchanged
                    // before and after pair that matches what ConfigManager now holds.
                    OnConfigurationChanged(messages.Copy(), messagesMain.Copy(), messages.Copy(), messagesMain.Copy());
                }
                catch (Exception ex)
                {
                    // Unlike a load failure, no exception type is rethrown here. Each one is
                    // logged and shown, and the wizard stays open.
                    log.Error("While loading default configuration file.", ex);
                    RtlAwareMessageBox.Show(this, ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void resetConfigurationLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DialogResult dr = RtlAwareMessageBox.Show
                (this, Resources.ConfirmResetConfigurationMsg, Resources.ConfirmMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // Connection is checked again after the modal prompt, because the tracker can drop
            // while the prompt is open.
            if (dr == DialogResult.Yes && GH1x00Configurator.GPS.GpsSerialPort.Instance.IsConnected)
            {
                // Every action stays disabled until the worker completes. A second RunWorkerAsync
                // on a busy worker would throw.
                connectTrackerButton.Enabled = false;
                connectModemButton.Enabled = false;
                loadConfigurationButton.Enabled = false;
                resetConfigurationLinkLabel.Enabled = false;

                // pictureBox1 holds the indicator_arrows image. It stays visible until
                // RunWorkerCompleted hides it.
                pictureBox1.Visible = true;

                ((WizardForm)Owner).BackgroundWorker.RunWorkerAsync();
            }
        }

        #region Properties
        /// <summary>
        /// A new single-item list is returned on each call.
        /// </summary>
        public IList<IWizardPage> Pages
        {
            get
            {
                // Before InitializePage runs, the field is null, and the list then holds a single
                // null entry.
                var pages = new List<IWizardPage>();
                pages.Add(_userRegistrationPage);
                return pages;
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Assigned in InitializePage. CheckTrackerConnected sets its IsVisible whenever the
        /// tracker state is refreshed.
        /// </summary>
        private IWizardPage _userRegistrationPage;
        /// <summary>
        /// The logger is named after WelcomePage, read by reflection from the declaring type.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// Runs after the reset, when the worker finishes. The link is enabled again only while the
        /// tracker is still connected. The tracker is then disconnected after each reset.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // With RunWorkerAsync called from the UI thread, BackgroundWorker raises this on that
            // thread, so controls are touched directly.
            connectTrackerButton.Enabled = true;
            connectModemButton.Enabled = true;
            loadConfigurationButton.Enabled = true;
            if (GH1x00Configurator.GPS.GpsSerialPort.Instance.IsConnected)
            {
                resetConfigurationLinkLabel.Enabled = true;
                // Disconnecting raises Disconnected, whose handler refreshes the tracker button
                // and disables the link again.
                GH1x00Configurator.Common.GUI.Conn.ConnHandler.TrackerConnHandler.Disconnect();
            }

            pictureBox1.Visible = false;

        }

        /// <summary>
        /// This runs on the worker thread, so ConfigurationChanged is raised there too. Handlers
        /// that touch controls must marshal. A failing Reset is swallowed, so completion never
        /// reports an error.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // On failure, the exception is dropped and the finally block below still raises
                // ConfigurationChanged.
                GH1x00Configurator.GPS.GpsSerialPort.Instance.Reset();
            }
            catch
            {
            }
            finally
            {
                // Before and after are copied at the same moment after Reset, so listeners are
                // told to refresh rather than shown a difference.
                OnConfigurationChanged(
                   ConfigManager.Instance.ConfigMessages.Copy(),
                   ConfigManager.Instance.MainConfiguration.Copy(),
                   ConfigManager.Instance.ConfigMessages.Copy(),
                   ConfigManager.Instance.MainConfiguration.Copy());
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so the null check keeps this step from
            // running on a null container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, layout and help settings are loaded from WelcomePage's resource file through
        /// ApplyResources. The images set here stand until InitializePage replaces pictureBox's
        /// image.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomePage));
            this.connectTrackerButton = new System.Windows.Forms.Button();
            this.loadConfigurationButton = new System.Windows.Forms.Button();
            this.connectModemButton = new System.Windows.Forms.Button();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.resetConfigurationLinkLabel = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.basePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // basePanel
            // 
            this.basePanel.AccessibleDescription = null;
            this.basePanel.AccessibleName = null;
            resources.ApplyResources(this.basePanel, "basePanel");
            this.basePanel.BackgroundImage = null;
            this.basePanel.Controls.Add(this.pictureBox1);
            this.basePanel.Controls.Add(this.resetConfigurationLinkLabel);
            this.basePanel.Controls.Add(this.label3);
            this.basePanel.Controls.Add(this.label2);
            this.basePanel.Controls.Add(this.label1);
            this.basePanel.Controls.Add(this.pictureBox);
            this.basePanel.Controls.Add(this.connectTrackerButton);
            this.basePanel.Controls.Add(this.connectModemButton);
            this.basePanel.Controls.Add(this.loadConfigurationButton);
            this.basePanel.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.basePanel, null);
            this.localizedHelpProvider.SetHelpNavigator(this.basePanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("basePanel.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.basePanel, null);
            this.localizedHelpProvider.SetShowHelp(this.basePanel, ((bool)(resources.GetObject("basePanel.ShowHelp"))));
            // 
            // titleLabel
            // 
            this.titleLabel.AccessibleDescription = null;
            this.titleLabel.AccessibleName = null;
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.localizedHelpProvider.SetHelpKeyword(this.titleLabel, null);
            this.localizedHelpProvider.SetHelpNavigator(this.titleLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("titleLabel.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.titleLabel, null);
            this.localizedHelpProvider.SetShowHelp(this.titleLabel, ((bool)(resources.GetObject("titleLabel.ShowHelp"))));
            // 
            // localizedHelpProvider
            // 
            this.localizedHelpProvider.HelpNamespace = null;
            // 
            // connectTrackerButton
            // 
            this.connectTrackerButton.AccessibleDescription = null;
            this.connectTrackerButton.AccessibleName = null;
            resources.ApplyResources(this.connectTrackerButton, "connectTrackerButton");
            this.connectTrackerButton.BackgroundImage = null;
            this.connectTrackerButton.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.localizedHelpProvider.SetHelpKeyword(this.connectTrackerButton, null);
            this.localizedHelpProvider.SetHelpNavigator(this.connectTrackerButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("connectTrackerButton.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.connectTrackerButton, null);
            this.connectTrackerButton.Image = global::GH1x00Configurator.Configuration.Properties.Resources.Tracker_connect_48x48;
            this.connectTrackerButton.Name = "connectTrackerButton";
            this.localizedHelpProvider.SetShowHelp(this.connectTrackerButton, ((bool)(resources.GetObject("connectTrackerButton.ShowHelp"))));
            this.connectTrackerButton.UseVisualStyleBackColor = true;
            this.connectTrackerButton.Click += new System.EventHandler(this.connectTrackerButton_Click);
            // 
            // loadConfigurationButton
            // 
            this.loadConfigurationButton.AccessibleDescription = null;
            this.loadConfigurationButton.AccessibleName = null;
            resources.ApplyResources(this.loadConfigurationButton, "loadConfigurationButton");
            this.loadConfigurationButton.BackgroundImage = null;
            this.loadConfigurationButton.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.localizedHelpProvider.SetHelpKeyword(this.loadConfigurationButton, null);
            this.localizedHelpProvider.SetHelpNavigator(this.loadConfigurationButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("loadConfigurationButton.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.loadConfigurationButton, null);
            this.loadConfigurationButton.Image = global::GH1x00Configurator.Configuration.Properties.Resources.LoadConfiguration_48x48;
            this.loadConfigurationButton.Name = "loadConfigurationButton";
            this.localizedHelpProvider.SetShowHelp(this.loadConfigurationButton, ((bool)(resources.GetObject("loadConfigurationButton.ShowHelp"))));
            this.loadConfigurationButton.UseVisualStyleBackColor = true;
            this.loadConfigurationButton.Click += new System.EventHandler(this.loadConfigurationButton_Click);
            // 
            // connectModemButton
            // 
            this.connectModemButton.AccessibleDescription = null;
            this.connectModemButton.AccessibleName = null;
            resources.ApplyResources(this.connectModemButton, "connectModemButton");
            this.connectModemButton.BackgroundImage = null;
            this.connectModemButton.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.localizedHelpProvider.SetHelpKeyword(this.connectModemButton, null);
            this.localizedHelpProvider.SetHelpNavigator(this.connectModemButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("connectModemButton.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.connectModemButton, null);
            this.connectModemButton.Image = global::GH1x00Configurator.Configuration.Properties.Resources.Modem_Connect_48x48;
            this.connectModemButton.Name = "connectModemButton";
            this.localizedHelpProvider.SetShowHelp(this.connectModemButton, ((bool)(resources.GetObject("connectModemButton.ShowHelp"))));
            this.connectModemButton.UseVisualStyleBackColor = true;
            this.connectModemButton.Click += new System.EventHandler(this.connectModem_Click);
            // 
            // pictureBox
            // 
            this.pictureBox.AccessibleDescription = null;
            this.pictureBox.AccessibleName = null;
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.BackgroundImage = null;
            this.pictureBox.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.pictureBox, null);
            this.localizedHelpProvider.SetHelpNavigator(this.pictureBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureBox.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.pictureBox, null);
            this.pictureBox.Image = global::GH1x00Configurator.Configuration.Properties.Resources.gh1202_118x372;
            this.pictureBox.ImageLocation = null;
            this.pictureBox.Name = "pictureBox";
            this.localizedHelpProvider.SetShowHelp(this.pictureBox, ((bool)(resources.GetObject("pictureBox.ShowHelp"))));
            this.pictureBox.TabStop = false;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.localizedHelpProvider.SetHelpKeyword(this.label1, null);
            this.localizedHelpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label1, null);
            this.label1.Name = "label1";
            this.localizedHelpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.localizedHelpProvider.SetHelpKeyword(this.label2, null);
            this.localizedHelpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label2, null);
            this.label2.Name = "label2";
            this.localizedHelpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.localizedHelpProvider.SetHelpKeyword(this.label3, null);
            this.localizedHelpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.label3, null);
            this.label3.Name = "label3";
            this.localizedHelpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // resetConfigurationLinkLabel
            // 
            this.resetConfigurationLinkLabel.AccessibleDescription = null;
            this.resetConfigurationLinkLabel.AccessibleName = null;
            resources.ApplyResources(this.resetConfigurationLinkLabel, "resetConfigurationLinkLabel");
            this.resetConfigurationLinkLabel.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.resetConfigurationLinkLabel, null);
            this.localizedHelpProvider.SetHelpNavigator(this.resetConfigurationLinkLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("resetConfigurationLinkLabel.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.resetConfigurationLinkLabel, null);
            this.resetConfigurationLinkLabel.Name = "resetConfigurationLinkLabel";
            this.localizedHelpProvider.SetShowHelp(this.resetConfigurationLinkLabel, ((bool)(resources.GetObject("resetConfigurationLinkLabel.ShowHelp"))));
            this.resetConfigurationLinkLabel.TabStop = true;
            this.resetConfigurationLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.resetConfigurationLinkLabel_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this.pictureBox1, null);
            this.localizedHelpProvider.SetHelpNavigator(this.pictureBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureBox1.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this.pictureBox1, null);
            this.pictureBox1.Image = global::GH1x00Configurator.Configuration.Properties.Resources.indicator_arrows;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.localizedHelpProvider.SetShowHelp(this.pictureBox1, ((bool)(resources.GetObject("pictureBox1.ShowHelp"))));
            this.pictureBox1.TabStop = false;
            // 
            // WelcomePage
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Font = null;
            this.localizedHelpProvider.SetHelpKeyword(this, null);
            this.localizedHelpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.localizedHelpProvider.SetHelpString(this, null);
            this.Name = "WelcomePage";
            this.localizedHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.basePanel.ResumeLayout(false);
            this.basePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Its text and image switch between connect and disconnect in CheckTrackerConnected.
        /// </summary>
        private System.Windows.Forms.Button connectTrackerButton;
        /// <summary>
        /// Its text and image switch in CheckModemConnected, which may be reached from another
        /// thread.
        /// </summary>
        private Button connectModemButton;
        private Button loadConfigurationButton;
        /// <summary>
        /// Device picture. InitializePage replaces its designer image with an empty-device image.
        /// </summary>
        private PictureBox pictureBox;
        private Label label2;
        private Label label1;
        private Label label3;
        /// <summary>
        /// Enabled only while a tracker is connected and no reset is running.
        /// </summary>
        private LinkLabel resetConfigurationLinkLabel;
        /// <summary>
        /// Busy indicator, visible only between the reset click and RunWorkerCompleted.
        /// </summary>
        private PictureBox pictureBox1;
        
        private System.ComponentModel.IContainer components = null;
    }
}
