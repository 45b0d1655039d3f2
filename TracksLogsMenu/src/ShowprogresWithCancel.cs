using System;
using GH1x00Configurator.Common.GUI;

namespace TracksLogsMenu
{
    /// <summary>
    /// Progress window of a device read, with a button that asks to cancel it.
    /// </summary>
    public class ShowprogresWithCancel : AsyncOpWithCancelSplashForm
    {
        public event EventHandler Cancel;

        public ShowprogresWithCancel()
        {
            cancelButton.Click += new EventHandler(cancelButton_Click);
        }

        public int setMaximum
        {
            set { ProgressBar.Maximum = value; }
        }

        public void StepP(int val)
        {
            // A value outside the bar's Minimum to Maximum throws ArgumentOutOfRangeException, so
            // set setMaximum first.
            ProgressBar.Value = val;
        }

        public void renewStatus(string str)
        {
            Label.Text = str;
        }

        public void Finish()
        {
            // Filled before closing so the last state shown is complete.
            ProgressBar.Value = ProgressBar.Maximum;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Only raises Cancel. Stopping the read is left to the handler.
            if (Cancel != null)
            {
                Cancel(this, EventArgs.Empty);
            }
        }
    }
}
