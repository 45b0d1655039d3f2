using System.Windows.Forms;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Renames one SMS request (RQSTn): shows its code and lets the user edit its name.
    /// </summary>
    public class RqstChangeForm : Form
    {
        private Label numberLabel;
        private TextBox nameTextBox;

        /// <summary>
        /// The label and box stay empty until the caller sets NumberRqst and NameRqst, normally
        /// before showing the dialog.
        /// </summary>
        public RqstChangeForm()
        {
            numberLabel = new Label();
            numberLabel.AutoSize = true;
            numberLabel.Location = new System.Drawing.Point(12, 15);
            nameTextBox = new TextBox();
            nameTextBox.Location = new System.Drawing.Point(90, 12);
            nameTextBox.Width = 180;
            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new System.Drawing.Point(114, 44);
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(195, 44);
            // Buttons carry DialogResult, so Enter gives OK and Esc gives Cancel without handlers.
            Controls.AddRange(new Control[] { numberLabel, nameTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(284, 80);
            Text = "Change request";
        }

        /// <summary>
        /// Only displayed; the user cannot edit it, and the getter returns what was set.
        /// </summary>
        public string NumberRqst
        {
            get { return numberLabel.Text; }
            set { numberLabel.Text = value; }
        }

        /// <summary>
        /// On Cancel the typed text is still here, so check the dialog result before reading it.
        /// </summary>
        public string NameRqst
        {
            get { return nameTextBox.Text; }
            set { nameTextBox.Text = value; }
        }
    }
}
