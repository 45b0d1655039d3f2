using System.Globalization;
using System.Windows.Forms;

namespace GH1x00Configurator.Common.GUI
{
    /// <summary>
    /// Asks for the SIM PIN of the tracker, showing how many tries are left.
    /// </summary>
    public class EnterGHPinForm : Form
    {
        private TextBox pinTextBox;

        /// <summary>
        /// The count is shown exactly as passed in. Nothing here checks its range.
        /// </summary>
        public EnterGHPinForm(int leftRetryCount)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, 15);
            label.Text = string.Format(CultureInfo.CurrentCulture, "PIN ({0} tries left):", leftRetryCount);
            pinTextBox = new TextBox();
            // The PIN is masked as it is typed. The PUK dialog does not mask its box.
            pinTextBox.UseSystemPasswordChar = true;
            pinTextBox.Location = new System.Drawing.Point(150, 12);
            pinTextBox.Width = 120;
            AddButtons(this, label, pinTextBox);
            Text = "Enter PIN";
        }

        /// <summary>
        /// Raw box text, not trimmed or checked. Read it only after the dialog returns OK.
        /// </summary>
        public string Pin
        {
            get { return pinTextBox.Text; }
        }

        /// <summary>
        /// Shared with the PUK dialog so both answer alike: Enter gives OK and Esc gives Cancel.
        /// The label and box must fit the fixed 284x80 client area set here.
        /// </summary>
        internal static void AddButtons(Form form, Label label, TextBox textBox)
        {
            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new System.Drawing.Point(114, 44);
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(195, 44);
            form.Controls.AddRange(new Control[] { label, textBox, okButton, cancelButton });
            form.AcceptButton = okButton;
            form.CancelButton = cancelButton;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ClientSize = new System.Drawing.Size(284, 80);
        }
    }
}
