using System.Drawing;
using System.Windows.Forms;
using GH1x00Configurator.GPS;
using GH1x00Configurator.Properties;

namespace GH1x00Configurator.GUI
{
    /// <summary>
    /// Asks for the modem SIM card's PUK and a new PIN; OK stores them in
    /// GpsSerialPort.Instance.SimPuk and SimPin.
    /// </summary>
    public class EnterPukForm : Form
    {
        private readonly TextBox pukTextBox;
        private readonly TextBox newPinTextBox;

        public EnterPukForm()
        {
            Label infoLabel = new Label { Text = Resources.PUKRequired, Location = new Point(12, 10), Size = new Size(250, 20) };
            Label pukLabel = new Label { Text = "PUK:", Location = new Point(12, 39), Size = new Size(90, 20) };
            pukTextBox = new TextBox { UseSystemPasswordChar = true, Location = new Point(110, 36), Size = new Size(150, 22) };
            Label newPinLabel = new Label { Text = "New PIN:", Location = new Point(12, 67), Size = new Size(90, 20) };
            newPinTextBox = new TextBox { UseSystemPasswordChar = true, Location = new Point(110, 64), Size = new Size(150, 22) };
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(104, 100), Size = new Size(75, 26) };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(185, 100), Size = new Size(75, 26) };
            okButton.Click += (sender, e) =>
            {
                GpsSerialPort.Instance.SimPuk = pukTextBox.Text;
                GpsSerialPort.Instance.SimPin = newPinTextBox.Text;
            };
            Controls.AddRange(new Control[] { infoLabel, pukLabel, pukTextBox, newPinLabel, newPinTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Text = "SIM PUK";
            ClientSize = new Size(272, 138);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
