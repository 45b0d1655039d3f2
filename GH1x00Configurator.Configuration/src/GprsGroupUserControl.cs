using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.GSM;
using GH1x00Configurator.Common.Properties;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Configuration GPRS and Data2 tab common user control
    /// </summary>
    public class GprsGroupUserControl : UserControl, IConfigContainer, IConfigBase
    {
        private List<IConfigControl> configControls;
        public GprsGroupUserControl()
        {
            // The child controls are null until the designer code has run, so it must come before
            // the list is built.
            InitializeComponent();

            // Order is GPRS control first, then the Data2 tab controls. AddRange copies them at
            // construction, so controls added to the Data2 tabs later are not included.
            configControls = new List<IConfigControl>();
            configControls.Add(gprsUserControl);
            configControls.AddRange(data2TabsUserControl.ConfigControls);
        }

        private static GprsGroupUserControl _instance;

        private Panel contentPanel;
        private Data2TabsUserControl data2TabsUserControl;
        private GprsUserControl gprsUserControl;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Instance of GprsGroupUserControl
        /// </summary>
        public static GprsGroupUserControl Instance
        {
            get
            {
                // Created on first access; every later call returns the same control.
                if (_instance == null)
                {
                    _instance = new GprsGroupUserControl();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Checks whether gprs is enabled in user control
        /// </summary>
        public bool GPRSEnabled
        {
            get { return gprsUserControl.GPRSEnabled; }
        }

        /// <summary>
        /// Initializes GSM and Data2 tabs.
        /// Sets config message fields to all controls
        /// that are located in GSM and Data2 tab control.
        /// </summary>
        /// <param name="configMessages">Input configuration messages</param>
        public void Initialize(ConfigMessages configMessages)
        {
            // With null input, nothing is initialized and the controls keep their current state.
            if (configMessages != null)
            {
                ConfigMessage gsmSettings = configMessages.FindFirstByType(ConfigMessageType.GPRS);
                // A missing GPRS settings message is passed on as null.
                gprsUserControl.Initialize(gsmSettings);

                // All DATA2 messages are passed, not only the first.
                data2TabsUserControl.Initialize(configMessages.FindByType(ConfigMessageType.DataConfig));
            }
        }

        /// <summary>
        /// Packs all data from GSM and Data2 groups of controls to config messages
        /// </summary>
        /// <returns>Configuration messages</returns>
        public ConfigMessages GetMessages()
        {
            ConfigMessages configMessages = new ConfigMessages();

            // The result always holds the GPRS message first, followed by the Data2 messages.
            ConfigMessage gprsMessage = gprsUserControl.GetMessage();
            configMessages.Add(gprsMessage);

            ConfigMessages data2Messages = data2TabsUserControl.GetMessages();
            configMessages.Add(data2Messages);

            return configMessages;
        }

        /// <summary>
        /// Clear changes in all controls in a container.
        /// Clear changes also means reset configuration messages.
        /// </summary>
        public void ClearChanges()
        {
            gprsUserControl.ClearChanges();
            data2TabsUserControl.ClearChanges();
        }

        /// <summary>
        /// Setup To read only data state for all controls in a container.
        /// </summary>
        public bool ReadOnly
        {
            // Reports read-only only when both child controls are read-only; setting applies to
            // both.
            get { return gprsUserControl.ReadOnly && data2TabsUserControl.ReadOnly; }
            set { gprsUserControl.ReadOnly = value; data2TabsUserControl.ReadOnly = value; }
        }

        /// <summary>
        /// Builds visual controls for GSM and Data2 tabs.
        /// </summary>
        public void BuildControls()
        {
        }

        public string HelpKeyword
        {
            get
            {
                return "GPRS";
            }
        }

        /// <summary>
        /// Only Data2 tab changes are forwarded; GPRS control changes are not raised through this
        /// event.
        /// </summary>
        public event EventHandler<ConfigControlChangedEventArgs> ConfigControlChanged
        {
            add { data2TabsUserControl.ConfigControlChanged += value; }
            remove { data2TabsUserControl.ConfigControlChanged -= value; }
        }

        public IConfigControl ActiveConfigControl
        {
            // Always taken from the Data2 tabs, never from the GPRS control.
            get { return data2TabsUserControl.ActiveConfigControl; }
        }

        #region IConfigContainer Members


        public List<IConfigControl> ConfigControls
        {
            get { return configControls; }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GprsGroupUserControl));
            this.contentPanel = new System.Windows.Forms.Panel();
            this.gprsUserControl = new GprsUserControl();
            this.data2TabsUserControl = new Data2TabsUserControl();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.gprsUserControl);
            this.contentPanel.Controls.Add(this.data2TabsUserControl);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            this.contentPanel.Name = "contentPanel";
            // 
            // gprsUserControl
            // 
            resources.ApplyResources(this.gprsUserControl, "gprsUserControl");
            this.gprsUserControl.Name = "gprsUserControl";
            this.gprsUserControl.ReadOnly = false;
            // 
            // data2TabsUserControl
            // 
            resources.ApplyResources(this.data2TabsUserControl, "data2TabsUserControl");
            this.data2TabsUserControl.Name = "data2TabsUserControl";
            this.data2TabsUserControl.ReadOnly = false;
            // 
            // GprsGroupUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contentPanel);
            this.Name = "GprsGroupUserControl";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        static readonly double[] GprsTimeout = new double[] { 0d, 9999d };
    }
}
