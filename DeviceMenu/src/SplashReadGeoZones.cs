/*
 * Splash form that, while it is shown, downloads the geo-zone file for the active configuration
 * from the device. It then replaces the GeoFence message in the configuration with those zones as
 * text. OnLoad only prepares the worker delegate. OnShown starts it on a thread-pool thread and
 * passes in the UI culture, and Callback then closes the form on the UI thread. Progress updates
 * from the worker go through SetProgress, and exceptions inside the worker are stored in _error
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jalterex.Logging;

using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.YModem;
using GH1x00Configurator.GPS;

namespace Device
{
    public class SplashReadGeoZones : AsyncOpSplashForm
    {
        #region Attributes

        private ILog _logger;
        private System.Threading.WaitCallback _waitCallback;
        /// <summary>
        /// Last exception caught by the worker; it is not rethrown to the form.
        /// </summary>
        private Exception _error;

        #endregion

        #region Constructors

        public SplashReadGeoZones()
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
                // Applies the culture captured in OnShown to this pool thread, so resource strings
                // read here match the form's language.
                System.Threading.Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)state;

                try
                {
                    // Without a connection the worker ends at once; Callback still runs, and the
                    // form closes with the configuration unchanged.
                    if (GpsSerialPort.Instance.IsConnected == false)
                    {
                        return;
                    }

                    List<string> geoFiles = new List<string>();
                    ConfigMessages configArr = ConfigManager.Instance.ConfigMessages;
                    ConfigMessage msgGeo = configArr.FindFirstByType(ConfigMessageType.GeoFence);

                    // The file name is taken from the GeoFence message only when that message has
                    // at least two parameters and the first one is true.
                    if (msgGeo != null && msgGeo.Parameters.Count >= 2 && msgGeo.Parameters[0].ToBool)
                    {
                        geoFiles.Add(msgGeo.Parameters[1].ToString());
                    }

                    SetProgress(Properties.Resources.ReadingGEO, 50);
                    
                    List<GeoZone> Zones = new List<GeoZone>();

                    // Expected name for the active configuration, e.g. configuration 2 gives
                    // "geo.002". The file is downloaded only if this name matches the one found
                    // above; otherwise Zones stays empty and an empty zone list is still stored
                    // below.
                    String Filename = string.Format("geo.{0:D3}", ConfigManager.Instance.ActiveConfigurationNum);
                    
                    if (geoFiles.Contains(Filename))
                    {                                                    
                        FileReceiver receiver = new FileReceiver();
                        // Yields the local file path, or null when nothing was received; the local
                        // copy is deleted once it has been parsed.
                        Filename = receiver.RecieveFileInternal(Filename);

                        if (Filename != null)
                        {
                            Zones = GeoZonesManager.ReadFromFile(Filename);
                            File.Delete(Filename);
                        }

                    }

                    String Input = string.Empty;

                    // Each zone becomes one line ending in CR LF.
                    foreach (GeoZone zone in Zones)
                    {
                        Input += zone.ToString();
                        // add nex line (next zone) {0x0d,0x0a}
                        Input += "\r\n";
                    }

                    // Zero as the first parameter and the zone text as the second.
                    object[] l_par = { 0, Input };
                    ConfigMessage msg = ConfigMessageBuilder.Create(ConfigMessageType.GeoFence,
                                                                    "GEO",
                                                                    l_par);
                    // Marked unchanged, since its contents were just read from the device.
                    msg.Changed = false;

                    // The configuration is fetched again, the old GeoFence message is swapped for
                    // the new one, and the whole set is handed back to ConfigManager.
                    configArr = ConfigManager.Instance.ConfigMessages;

                    if (configArr != null)
                    {
                        configArr.Remove(configArr.FindFirstByType(ConfigMessageType.GeoFence));
                        configArr.Add(msg);
                        ConfigManager.Instance.SetConfiguration(configArr);
                    }
                }
                catch (Exception ex)
                {
                    _error = ex;
                }
            };

            SetProgress(Properties.Resources.ReadingGEO, 0);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Delegate BeginInvoke runs the worker on a thread-pool thread and calls Callback when
            // it returns, whether it finished, returned early or caught an exception.
            _waitCallback.BeginInvoke(System.Globalization.CultureInfo.CurrentUICulture, Callback, null);
        }

        #endregion

        #region Methods

        delegate void SetProgressDelegate(string label, int progress);

        /// <summary>
        /// Can be called from any thread: off the UI thread it posts itself back through
        /// BeginInvoke and returns without waiting. The progress value must lie within the bar's
        /// range.
        /// </summary>
        private void SetProgress(string label, int progress)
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
            // Runs on the worker's thread, so Close is posted to the UI thread.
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
