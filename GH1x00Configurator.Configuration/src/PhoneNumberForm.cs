using System.Windows.Forms;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Asks for the phone number the configuration SMS go to.
    /// </summary>
    public class PhoneNumberForm : Form
    {
        private TextBox phoneNumberTextBox;

        public PhoneNumberForm()
        {
            Label label = new Label();
            label.Text = "Phone number:";
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, 15);
            phoneNumberTextBox = new TextBox();
            phoneNumberTextBox.Location = new System.Drawing.Point(110, 12);
            phoneNumberTextBox.Width = 160;
            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new System.Drawing.Point(114, 44);
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(195, 44);
            // The buttons carry DialogResult, so no click handlers are needed to close the dialog.
            Controls.AddRange(new Control[] { label, phoneNumberTextBox, okButton, cancelButton });
            // Enter confirms and Esc cancels.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // The fixed client size is what the control positions above assume.
            ClientSize = new System.Drawing.Size(284, 80);
            Text = "Send configuration by SMS";
        }

        /// <summary>
        /// Raw text, not trimmed or checked. Read it only after OK.
        /// </summary>
        public string PhoneNumber
        {
            get { return phoneNumberTextBox.Text; }
        }
    }
}
