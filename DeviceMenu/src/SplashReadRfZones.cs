/*
 * Splash form that, while it is shown, downloads a fixed RF zone file from the device and parses
 * it with RfZoneManager. It then replaces the RfZone message in the configuration with those zones
 * as text. The worker delegate is built in OnLoad and started from OnShown on a thread-pool
 * thread. When the worker ends, Callback closes the form on the UI thread, and SetProgress moves
 * label and bar updates onto that thread. Worker exceptions are stored in _error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Jalterex.Logging;

using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS;
using GH1x00Configurator.GPS.Protocol.YModem;

namespace Device
{
    public class SplashReadRfZones : AsyncOpSplashForm
    {
        #region Attributes

        private ILog _logger;
        private System.Threading.WaitCallback _waitCallback;
        private Exception _error;

        #endregion

        #region Constructors

        public SplashReadRfZones()
        {
            InitializeComponent();
            _logger = LogManager.GetLogger(this.GetType());
        }

        #endregion

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _waitCallback = delegate(object state)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)state;

                try
                {
                    if (GpsSerialPort.Instance.IsConnected == false)
                    {
                        return;
                    }

                    SetProgress(Properties.Resources.ReadingRfZones, 0);

                    List<RfZone> rfZones = new List<RfZone>();

                    // Always requests "home.001", whatever the active configuration number is.
                    string filename = string.Format("home.{0:D3}", 1);

                    FileReceiver receiver = new FileReceiver();
                    filename = receiver.RecieveFileInternal(filename);

                    if (filename == null)
                    {
                        // Nothing was received, so the configuration is left untouched.
                        return;
                    }

                    if (filename != null)
                    {
                        // A damaged file yields the zones read before the error, after
                        // RfZoneManager has already shown its own message; the downloaded copy is
                        // then deleted.
                        rfZones = RfZoneManager.ReadFromFile(filename);

                        File.Delete(filename);
                    }

                    // modify config

                    StringBuilder sb = new StringBuilder();
                    // Each zone is written through RfZone.ToString and followed by a single CR:
                    // six comma-separated fields, or only the Id when the zone has no name. An
                    // empty list gives an empty string.
                    foreach (RfZone zone in rfZones)
                    {
                        sb.Append(zone);
                        sb.Append('\r');
                    }

                    // The zone text is the only parameter.
                    object[] l_par = { sb.ToString() };
                    ConfigMessage msg = ConfigMessageBuilder.Create(ConfigMessageType.RfZone,
                                                                    "RFZONE",
                                                                    l_par);
                    // Marked unchanged, since the text was just read from the device.
                    msg.Changed = false;

                    ConfigMessages configArr = ConfigManager.Instance.ConfigMessages;

                    if (configArr != null)
                    {
                        // The old RfZone message is replaced and the whole set is handed back to
                        // ConfigManager; with no configuration loaded, the zones that were read
                        // are discarded.
                        configArr.Remove(configArr.FindFirstByType(ConfigMessageType.RfZone));
                        configArr.Add(msg);
                        ConfigManager.Instance.SetConfiguration(configArr);
                    }
                }
                catch (Exception ex)
                {
                    _error = ex;
                }
            };

            SetProgress(Properties.Resources.ReadingRfZones, 0);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Starts the worker on a thread-pool thread; Callback runs when it returns by any
            // path.
            _waitCallback.BeginInvoke(System.Globalization.CultureInfo.CurrentUICulture, Callback, null);
        }

        #endregion

        #region Methods

        delegate void SetProgressDelegate(string label, int progress);

        /// <summary>
        /// Off the UI thread it posts itself back through BeginInvoke and returns at once.
        /// </summary>
        void SetProgress(string label, int progress)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SetProgressDelegate(SetProgress), new object[] { label, progress });
                return;
            }

            this.Label.Text = label;
            this.ProgressBar.Value = progress;
        }

        private void Callback(IAsyncResult asyncResult)
        {
            // Called on the worker's thread, so Close is posted to the UI thread.
            System.Windows.Forms.MethodInvoker closeInvoker = new System.Windows.Forms.MethodInvoker(Close);
            if (this.InvokeRequired)
            {
                this.BeginInvoke(closeInvoker);
                return;
            }

            closeInvoker();
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GH1x00Configurator.Configuration.SplashSendForm));
            this.SuspendLayout();
            // 
            // Label
            // 
            resources.ApplyResources(this.Label, "Label");
            // 
            // ProgressBar
            // 
            resources.ApplyResources(this.ProgressBar, "ProgressBar");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "SplashSendForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
