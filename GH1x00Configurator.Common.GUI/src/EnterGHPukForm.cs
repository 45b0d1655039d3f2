using System.Windows.Forms;

namespace GH1x00Configurator.Common.GUI
{
    /// <summary>
    /// Asks for the SIM PUK of the tracker.
    /// </summary>
    public class EnterGHPukForm : Form
    {
        private TextBox pukTextBox;

        public EnterGHPukForm()
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, 15);
            label.Text = "PUK:";
            pukTextBox = new TextBox();
            // This box is not masked, unlike the PIN box.
            pukTextBox.Location = new System.Drawing.Point(150, 12);
            pukTextBox.Width = 120;
            // Takes the PIN dialog's buttons, keys and fixed size.
            EnterGHPinForm.AddButtons(this, label, pukTextBox);
            Text = "Enter PUK";
        }

        public string Puk
        {
            // Raw text, not trimmed or checked.
            get { return pukTextBox.Text; }
        }
    }
}
