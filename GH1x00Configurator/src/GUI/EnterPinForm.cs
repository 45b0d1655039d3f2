using System.Drawing;
using System.Windows.Forms;
using GH1x00Configurator.GPS;

namespace GH1x00Configurator.GUI
{
    /// <summary>
    /// Asks for the modem SIM card's PIN; OK stores it in GpsSerialPort.Instance.SimPin.
    /// </summary>
    public class EnterPinForm : Form
    {
        private readonly TextBox pinTextBox;

        public EnterPinForm()
        {
            Label pinLabel = new Label { Text = "SIM PIN:", Location = new Point(12, 15), Size = new Size(90, 20) };
            pinTextBox = new TextBox { UseSystemPasswordChar = true, Location = new Point(110, 12), Size = new Size(150, 22) };
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(104, 48), Size = new Size(75, 26) };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(185, 48), Size = new Size(75, 26) };
            okButton.Click += (sender, e) => GpsSerialPort.Instance.SimPin = pinTextBox.Text;
            Controls.AddRange(new Control[] { pinLabel, pinTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Text = "SIM PIN";
            ClientSize = new Size(272, 86);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
