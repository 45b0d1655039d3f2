using System;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Dialog editing the GPRS message of the given configuration; OK writes the values into it.
    /// </summary>
    public class GprsSettings : Form
    {
        private readonly GprsUserControl gprsUserControl = new GprsUserControl();
        private readonly ConfigMessage _gprsMessage;

        public GprsSettings(ConfigMessages configMessages)
        {
            // With no configuration or no GPRS message, OK changes nothing.
            _gprsMessage = configMessages == null ? null : configMessages.FindFirstByType(ConfigMessageType.GPRS);
            gprsUserControl.Initialize(_gprsMessage);
            gprsUserControl.Dock = DockStyle.Fill;
            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Dock = DockStyle.Bottom;
            // The handler copies the values, then DialogResult closes the dialog. Closing it any
            // other way writes nothing.
            okButton.Click += okButton_Click;
            Controls.Add(gprsUserControl);
            Controls.Add(okButton);
            AcceptButton = okButton;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 300);
            Text = "GPRS settings";
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (_gprsMessage == null)
                return;

            ConfigMessage edited = gprsUserControl.GetMessage();
            // Values are copied by position, only as many as both messages hold. Any further
            // parameters stay untouched.
            for (int i = 0; i < _gprsMessage.Parameters.Count && i < edited.Parameters.Count; i++)
            {
                _gprsMessage.Parameters[i].Value = edited.Parameters[i].Value;
            }
        }
    }
}
