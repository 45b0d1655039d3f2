/*
 * Splash form with a label and a progress bar that runs no work of its own. OnLoad and OnShown
 * only call the base form. Outside code drives the form through the public SetProgress, which can
 * be called from any thread.
 */
using System;

using Jalterex.Logging;

using GH1x00Configurator.Common.GUI;

namespace Device
{
    public class SplashRefreshGeneral : AsyncOpSplashForm
    {
        #region Attributes

        private ILog _logger;

        #endregion

        #region Constructors

        public SplashRefreshGeneral()
        {
            InitializeComponent();

            _logger = LogManager.GetLogger(this.GetType());
        }

        #endregion

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }

        #endregion

        #region Methods

        delegate void SetProgressDelegate(string label, int progress);

        /// <summary>
        /// Public so that outside code can report progress. Off the UI thread it posts itself
        /// through BeginInvoke and returns at once, so the bar may update only after the call
        /// returns. The value must lie within the bar's range.
        /// </summary>
        public void SetProgress(string label, int progress)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SetProgressDelegate(SetProgress), new object[] { label, progress });
                return;
            }

            this.Label.Text = label;
            this.ProgressBar.Value = progress;
        }

        /// <summary>
        /// Closes the form, posting Close to the UI thread when called from another thread.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashRefreshGeneral));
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
            this.Name = "SplashRefreshGeneral";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
