using System.Windows.Forms;

namespace GH1x00Configurator.Common.GUI
{
    /// <summary>
    /// Simple splash form with a label and a progress bar.
    /// To be used for asynchronous operations.
    /// </summary>
    public class AsyncOpSplashForm : Form
    {
        protected Label Label;
        protected ProgressBar ProgressBar;

        public AsyncOpSplashForm()
        {
            Label = new Label { Name = "Label", Location = new System.Drawing.Point(6, 4), Size = new System.Drawing.Size(260, 16) };
            ProgressBar = new ProgressBar { Name = "ProgressBar", Location = new System.Drawing.Point(6, 22), Size = new System.Drawing.Size(260, 10) };
            Controls.Add(ProgressBar);
            Controls.Add(Label);
            ClientSize = new System.Drawing.Size(272, 38);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
