using System.Drawing;
using System.Windows.Forms;

namespace GH1x00Configurator.GUI
{
    /// <summary>
    /// Asks for a new name; NameFile is the text entered.
    /// </summary>
    public class RenameForm : Form
    {
        private readonly TextBox nameTextBox;

        public RenameForm()
        {
            Label nameLabel = new Label { Text = "New name:", Location = new Point(12, 15), Size = new Size(90, 20) };
            nameTextBox = new TextBox { Location = new Point(110, 12), Size = new Size(200, 22) };
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(154, 48), Size = new Size(75, 26), Enabled = false };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(235, 48), Size = new Size(75, 26) };
            nameTextBox.TextChanged += (sender, e) => okButton.Enabled = nameTextBox.Text.Trim().Length > 0;
            Controls.AddRange(new Control[] { nameLabel, nameTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Text = "Rename";
            ClientSize = new Size(322, 86);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public string NameFile
        {
            get { return nameTextBox.Text.Trim(); }
        }
    }
}
