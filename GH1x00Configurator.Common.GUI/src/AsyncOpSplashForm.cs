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

        /// <summary>
        /// The splashes close themselves when their work ends. Mono ignores a Close while another modal
        /// form is the active one, as the wizard still is when a read under it ends before the splash is
        /// activated: a modal splash closes by its dialog result, Cancel as a Close gives it.
        /// </summary>
        public new void Close()
        {
            if (!Modal)
                base.Close();
            else if (DialogResult == DialogResult.None)
                DialogResult = DialogResult.Cancel;
        }
    }
}
