/*
 * A splash form that resets the device on a background worker and reports any failure to its
 * caller. Loading the form starts the worker, and the worker calls Reset on the shared
 * GpsSerialPort. On completion, the worker's exception is stored in Error and the form closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.GPS;
using GH1x00Configurator.Mapping.GUI;

namespace GH1x00Configurator.Configuration
{
    public partial class SplashResetForm : AsyncOpSplashForm
    {
        #region constructor

        public SplashResetForm()
        {
            InitializeComponent();
        }
        
        #endregion

        #region event handlers

        protected override void OnShown(EventArgs e)
        {
            // The form is centred on its parent before the base class handles Shown.
            this.CenterToParent();

            base.OnShown(e);
        }

        private void SplashResetForm_Load(object sender, EventArgs e)
        {
            this.backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // An exception thrown by Reset is caught by the BackgroundWorker and surfaces as
            // e.Error in the completed handler, not on this thread.
            e.Result = GpsSerialPort.Instance.Reset();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is null when Reset returned without throwing.
            _error = e.Error;
            this.Close();
        }

        #endregion

        #region fields

        /// <summary>
        /// The caller reads this after the form closes; it stays null until the worker completes.
        /// </summary>
        private Exception _error = null;

        #endregion

        #region properties

        public Exception Error
        {
            get
            {
                return _error;
            }
        }

        #endregion

        #region overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashResetForm));
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // Label
            // 
            this.Label.AccessibleDescription = null;
            this.Label.AccessibleName = null;
            resources.ApplyResources(this.Label, "Label");
            this.Label.Font = null;
            // 
            // ProgressBar
            // 
            this.ProgressBar.AccessibleDescription = null;
            this.ProgressBar.AccessibleName = null;
            resources.ApplyResources(this.ProgressBar, "ProgressBar");
            this.ProgressBar.BackgroundImage = null;
            this.ProgressBar.Font = null;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // SplashResetForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Font = null;
            this.Icon = null;
            this.Name = "SplashResetForm";
            this.Load += new System.EventHandler(this.SplashResetForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
