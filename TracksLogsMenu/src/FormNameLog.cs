using System.Drawing;
using System.Windows.Forms;

namespace TracksLogsMenu
{
    /// <summary>
    /// Asks for the name a track log is saved under; NameFile is the text entered.
    /// </summary>
    public class FormNameLog : Form
    {
        private readonly TextBox nameTextBox;

        public FormNameLog()
        {
            Label nameLabel = new Label { Text = "Name:", Location = new Point(12, 15), Size = new Size(90, 20) };
            nameTextBox = new TextBox { Name = "nameTextBox", Location = new Point(110, 12), Size = new Size(200, 22) };
            Button okButton = new Button { Name = "okButton", Text = "OK", Location = new Point(154, 48), Size = new Size(75, 26) };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(235, 48), Size = new Size(75, 26) };
            okButton.Click += (sender, e) =>
            {
                // NameFile is trimmed, so a name of only spaces is rejected. The dialog then stays
                // open because DialogResult is not set.
                if (NameFile.Length == 0)
                {
                    MessageBox.Show(this, Properties.Resources.NameIsEmptyError, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    DialogResult = DialogResult.OK;
                }
            };
            Controls.AddRange(new Control[] { nameLabel, nameTextBox, okButton, cancelButton });
            // Enter runs the same empty-name check.
            AcceptButton = okButton;
            // Cancel and Escape close the dialog without any check.
            CancelButton = cancelButton;
            Text = Properties.Resources.Save;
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
