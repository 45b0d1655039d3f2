/*
 * Drives a small, centered splash form that shows a status label and a progress bar for callers
 * that report progress bit by bit. Callers set the maximum, then call Step or StepP. Reaching the
 * maximum calls Finish, which fills the bar, waits half a second and closes the form.
 */
using System.Windows.Forms;

namespace GH1x00Configurator.Common.GUI
{
    public class Showprogress : AsyncOpSplashForm
    {
        public Showprogress()
        {
            InitializeComponent();
            this.Label.Text = "";
            this.ProgressBar.Minimum = 0;
            this.Refresh();
        }
        public string SetProgressName
        {
            set
            {
                this.Label.Text = value;
            }
        }
        public int setMaximum
        {
            set
            {
                this.ProgressBar.Maximum = value;
            }
        }

        public void renewStatus(string str)
        {
            this.Label.Text = str;
            this.Refresh();
        }
        public void StepP(int val)
        {
            try
            {
                this.ProgressBar.Value = val;
                // A value outside Minimum..Maximum makes the setter throw, and the empty catch
                // swallows it, so the bar stays as it was and the form stays open.
                if (this.ProgressBar.Value >= this.ProgressBar.Maximum)
                    this.Finish();
                this.Refresh();
            }
            catch { }
        }
        public void Step()
        {
            try
            {
                this.ProgressBar.Value += 1;
                // Only exact equality finishes, so a Step after the bar is full throws and is
                // swallowed.
                if (this.ProgressBar.Value == this.ProgressBar.Maximum)
                    this.Finish();
                this.Refresh();
            }
            catch { }
        }
        public void Finish()
        {   
            this.ProgressBar.Value = this.ProgressBar.Maximum;
            // Blocks the calling thread for 500 ms so the full bar is visible before the form
            // closes.
            System.Threading.Thread.Sleep(500);
            this.Close();
        }

        System.ComponentModel.IContainer components = null;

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
            this.SuspendLayout();
            this.ProgressBar.Size = new System.Drawing.Size(164, 10);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(172, 32);
            this.Name = "Showprogress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
