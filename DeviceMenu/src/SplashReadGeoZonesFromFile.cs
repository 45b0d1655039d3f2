/*
 * Loads geo zones from a text file in the Track Assistant data folder into the active
 * configuration while a small progress dialog is shown. OnLoad builds the worker delegate and
 * OnShown starts it asynchronously with the form's UI culture, and Callback closes the form once
 * the worker ends. The worker parses the file through GeoZonesManager, rebuilds the GEO text,
 * swaps it for the existing GeoFence message and hands the configuration back to ConfigManager.
 * GetAppMyDocumentsRoot picks the folder from registry settings. If the file is absent, the
 * configuration is left as it was and the form simply closes.
 */
using System;
using System.IO;
using Jalterex.Logging;

using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.Messages;
using System.ComponentModel;
using System.Collections.Generic;

namespace Device
{
    /// <summary>
    /// Progress dialog that loads geo zones from geo.001 under the Track Assistant data folder into
    /// the GEO configuration message, then deletes that file.
    /// </summary>
    public class SplashReadGeoZonesFromFile : AsyncOpSplashForm
    {
        #region Attributes

        private ILog _logger;
        /// <summary>
        /// Built in OnLoad and started in OnShown, so OnShown depends on OnLoad having run first.
        /// </summary>
        private System.Threading.WaitCallback _waitCallback;
        private Exception _error;

        #endregion

        #region Constructors

        public SplashReadGeoZonesFromFile()
        {
            InitializeComponent();
            _logger = LogManager.GetLogger(this.GetType());
        }

        #endregion

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs on a thread-pool thread, so every touch of the form must go through SetProgress
            // or another marshalled call.
            _waitCallback = delegate(object state)
            {
                // The state is the UI culture passed from OnShown, so resource strings load in the
                // same language as the form.
                System.Threading.Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)state;

                try
                {
                    string strPath = "";

                    SetProgress(Properties.Resources.ReadingGEO, 0);
                    // Plain concatenation with a backslash. For example, a data folder of
                    // "C:\Docs\Track Assistant" gives "C:\Docs\Track Assistant\geo.001".
                    strPath = GetAppMyDocumentsRoot() + "\\geo.001";

                    // Read Geo zones
                    if (File.Exists(strPath) == true)
                    {
                        StreamReader sr = new StreamReader(strPath);
                        String Input = sr.ReadToEnd();

                        // The file text is split on '@' before parsing. Re-serialised zones are
                        // joined with CR LF.
                        string[] vals = Input.Split('@');

                        sr.Close();

                        List<GeoZone> Zones;
                        Zones = GeoZonesManager.ParseGeoZones(vals);
                        // Input is reused for the rebuilt text. Two zones give "z1\r\nz2\r\n",
                        // with CR LF after the last zone as well, and no zones give an empty
                        // string.
                        Input = string.Empty;

                        foreach (GeoZone zone in Zones)
                        {
                            Input += zone.ToString();
                            // add nex line (next zone) {0x0d,0x0a}
                            Input += "\r\n";
                        }

                        // The first parameter is 0 here. SplashReadGeoZones reads parameter 0 as a
                        // flag for whether a geo file exists on the unit.
                        object[] l_par = { 0, Input };
                        ConfigMessage msg = ConfigMessageBuilder.Create(ConfigMessageType.GeoFence,
                                                                        "GEO",
                                                                        l_par);
                        // Changed is cleared, so the new message does not start out flagged as an
                        // edit.
                        msg.Changed = false;

                        // If the configuration is null, the built message is discarded, but the
                        // file is still deleted below.
                        ConfigMessages configArr = ConfigManager.Instance.ConfigMessages;

                        if (configArr != null)
                        {
                            // Only the first GeoFence message is removed before the new one is
                            // added, so a configuration holding one GEO message still holds
                            // exactly one.
                            configArr.Remove(configArr.FindFirstByType(ConfigMessageType.GeoFence));
                            configArr.Add(msg);
                            ConfigManager.Instance.SetConfiguration(configArr);
                        }
                        // delete file after
                        File.Delete(strPath);
                    }
                }
                catch (Exception ex)
                {
                    // An exception anywhere above skips the delete, so the file stays on disk.
                    _error = ex;
                }
            };

            // OnLoad runs on the UI thread, so the label is set directly before any work starts.
            SetProgress(Properties.Resources.ReadingGEO, 0);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The worker starts only once the form is visible. Callback then runs on the worker's
            // thread after the delegate returns.
            _waitCallback.BeginInvoke(System.Globalization.CultureInfo.CurrentUICulture, Callback, null);
        }

        #endregion

        #region Methods
        /// Read the path where the TA file is stored.
       
        public static string GetAppMyDocumentsRoot()
        {
            // Kept when the Track Assistant key or its value is missing.
            string profile = "AllUsers";

            Microsoft.Win32.RegistryKey taPropertiesKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Track Assistant");

            if (taPropertiesKey != null)
            {
                try
                {
                    // A missing value makes GetValue return null, so ToString throws, and the
                    // empty catch leaves "AllUsers" in place.
                    profile = taPropertiesKey.GetValue("UserDataFolder").ToString();
                }
                catch
                {
                }
            }

            string dataPath = string.Empty;

            // Only equality with "AllUsers" matters: any other value selects the user's Documents
            // folder and is never used as a path itself.
            if (!profile.Equals("AllUsers"))
            {
                dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Track Assistant");
            }
            else
            {
                taPropertiesKey = Microsoft
                        .Win32
                        .Registry
                        .LocalMachine
                        .OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders");
                // This reads the shared documents path from the Explorer shell-folders registry
                // key. If that key or value is absent, this throws.
                string dataFolder = taPropertiesKey.GetValue("Common Documents").ToString();
                dataPath = Path.Combine(dataFolder, "Track Assistant");
            }

            return dataPath;
        }

        delegate void SetProgressDelegate(string label, int progress);

        private void SetProgress(string label, int progress)
        {
            if (this.InvokeRequired)
            {
                // From the worker, the call is re-posted to the UI thread and returns at once, so
                // the worker does not wait for the update.
                this.BeginInvoke(new SetProgressDelegate(SetProgress), new object[] { label, progress });
                return;
            }

            this.Label.Text = label;
            // ProgressBar.Value throws outside its Minimum to Maximum range. The calls here pass
            // only 0.
            this.ProgressBar.Value = progress;
        }

        private void Callback(IAsyncResult asyncResult)
        {
            System.Windows.Forms.MethodInvoker closeInvoker = new System.Windows.Forms.MethodInvoker(Close);
            // The callback arrives off the UI thread, so Close is posted to the form's thread
            // instead of being called directly.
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
            this.SuspendLayout();
            // 
            // ProgressBar
            // 
            this.ProgressBar.Size = new System.Drawing.Size(187, 10);
            // 
            // SplashWaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(199, 33);
            this.Name = "SplashReadGeoZonesFromFile";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
