/*
 * Splash form that re-initializes each plugin panel in a given dictionary on a background thread
 * while it shows progress. The constructor that takes the dictionary sets both the panels and the
 * logger the worker uses. OnLoad builds the worker, OnShown starts it on a thread-pool thread with
 * the UI culture, and Callback closes the form on the UI thread when it ends. A panel that fails
 * is logged and recorded in _error, and the loop moves on to the next one.
 */
using System;
using System.Collections.Generic;

using Jalterex.Logging;

using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.Plugins;

namespace Device
{
    public class SplashRefreshPanele : AsyncOpSplashForm
    {
        #region Attributes

        /// <summary>
        /// Panels to re-initialize; null values are skipped but still count toward progress.
        /// </summary>
        private Dictionary<string, PluginsUserControl> menuItems;
        private ILog _logger;
        private System.Threading.WaitCallback _waitCallback;
        private Exception _error;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves menuItems and the logger unset; the worker needs both, and only the other
        /// constructor sets them.
        /// </summary>
        public SplashRefreshPanele()
        {
            InitializeComponent();
        }

        public SplashRefreshPanele(Dictionary<string, PluginsUserControl> menuItems)
            : this()
        {
            _logger = LogManager.GetLogger(this.GetType());

            this.menuItems = menuItems;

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
                    #region Update All Controls On Panel

                    int controlNum = 0;

                    foreach (KeyValuePair<string, PluginsUserControl> page in menuItems)
                    {
                        controlNum++;

                        // Cast to double first so integer division does not give 0; with 3 panels
                        // this gives 33.3, 66.7 and 100, which round to 33, 67 and 100.
                        double progress = (double)controlNum / menuItems.Count * 100;
                        SetProgress(Properties.Resources.ApplyingParam, Convert.ToInt32(progress));

                        if (page.Value != null)
                        {
                            _logger.DebugFormat("Initializing panel {0}", page.Value);
                            try
                            {
                                // CurrProfile is assigned before InitializeParameters, so that
                                // call already sees the current configuration number.
                                page.Value.CurrProfile = DeviceMenu.Instance.CurrentConfigurationNum; // update CurrProfile value on panels !
                                page.Value.InitializeParameters();
                            }
                            catch (Exception panelEx)
                            {
                                _logger.Error(string.Format("Initializing panel {0} failed", page.Value), panelEx);
                                // _error keeps only the most recent panel failure.
                                _error = panelEx;
                            }
                        }
                    }

                    #endregion // Update All Controls On Panel
                }
                catch (Exception ex)
                {
                    // Reached for failures outside a single panel, such as the dictionary changing
                    // during enumeration; the loop stops there.
                    _logger.Error("", ex);
                    _error = ex;
                }
                // Logged after success and after failure alike.
                _logger.Debug(Properties.Resources.InitializeSccessful);
            };

            SetProgress(Properties.Resources.ApplyingParam, 0);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Starts the worker on a thread-pool thread; Callback runs when it returns.
            _waitCallback.BeginInvoke(System.Globalization.CultureInfo.CurrentUICulture, Callback, null);
        }

        #endregion

        #region Methods

        delegate void SetProgressDelegate(string label, int progress);

        /// <summary>
        /// Lets the worker thread update the bar by posting the call to the UI thread.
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
