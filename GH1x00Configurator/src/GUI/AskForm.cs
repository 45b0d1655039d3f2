/*
 * Builds a dialog that warns before advanced configuration. Toggling its checkbox switches the OK
 * and Cancel captions between one-time read choices and always-apply read choices.
 */
using System;
using System.Windows.Forms;
using GH1x00Configurator.Properties;

namespace GH1x00Configurator.GUI
{
    public partial class AskForm : Form
    {
        public AskForm()
        {
            InitializeComponent();
            label1.Text = Resources.WarningBeforeAdvancedConfig;
        }

        private void warnOnCFGChoiseCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Checked shows Read and DontRead. Unchecked shows the AlwaysRead and AlwaysDontRead
            // captions.
            if (warnOnCFGChoiseCheckBox.Checked)
            {
                button1.Text = Resources.Read;
                button2.Text = Resources.DontRead;
            }
            else
            {
                button1.Text = Resources.AlwaysRead;
                button2.Text = Resources.AlwaysDontRead;
            }
        }
    }
}
