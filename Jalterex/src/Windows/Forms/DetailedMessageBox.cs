using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalterex.Windows.Forms
{
    /// <summary>
    /// Message box with a details text that stays folded away until the user asks for it.
    /// </summary>
    public class DetailedMessageBox : Form
    {
        private const int DetailsHeight = 150;

        private readonly TextBox detailsTextBox;
        private readonly Button detailsButton;

        private DetailedMessageBox(string text, string details, string caption, DetailedMessageBoxIcon icon)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 120);

            PictureBox iconBox = new PictureBox();
            iconBox.Image = SystemIcons.Warning.ToBitmap();
            iconBox.SizeMode = PictureBoxSizeMode.AutoSize;
            iconBox.Location = new Point(12, 12);

            Label textLabel = new Label();
            textLabel.Text = text;
            textLabel.Location = new Point(60, 12);
            textLabel.Size = new Size(348, 64);
            textLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(333, 85);
            okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            detailsButton = new Button();
            detailsButton.Text = "Details >>";
            detailsButton.Location = new Point(12, 85);
            detailsButton.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            detailsButton.Enabled = !string.IsNullOrEmpty(details);
            detailsButton.Click += DetailsButton_Click;

            detailsTextBox = new TextBox();
            detailsTextBox.Multiline = true;
            detailsTextBox.ReadOnly = true;
            detailsTextBox.ScrollBars = ScrollBars.Both;
            detailsTextBox.WordWrap = false;
            detailsTextBox.Text = details;
            detailsTextBox.Location = new Point(12, 120);
            detailsTextBox.Size = new Size(396, DetailsHeight - 12);
            detailsTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            detailsTextBox.Visible = false;

            Controls.AddRange(new Control[] { iconBox, textLabel, okButton, detailsButton, detailsTextBox });
            AcceptButton = okButton;
            CancelButton = okButton;
        }

        private void DetailsButton_Click(object sender, EventArgs e)
        {
            // Unfolds or folds the details below the buttons.
            detailsTextBox.Visible = !detailsTextBox.Visible;
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + (detailsTextBox.Visible ? DetailsHeight : -DetailsHeight));
            detailsButton.Text = detailsTextBox.Visible ? "Details <<" : "Details >>";
        }

        public static DialogResult Show(IWin32Window owner, string text, string details, string caption,
            DetailedMessageBoxButtons buttons, DetailedMessageBoxIcon icon)
        {
            using (DetailedMessageBox box = new DetailedMessageBox(text, details, caption, icon))
            {
                return box.ShowDialog(owner);
            }
        }
    }
}
