using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GH1x00Configurator.Common.GUI.Help;

namespace GH1x00Configurator.GUI
{
    /// <summary>
    /// Shows the program's help text: Help/Help.txt beside the exe, or the copy in the current UI
    /// culture's folder under it when there is one (found by LocalizedHelpProvider).
    /// </summary>
    public class HelpForm : Form
    {
        private const string HelpFileName = "Help.txt";

        public HelpForm()
        {
            LocalizedHelpProvider helpProvider = new LocalizedHelpProvider { HelpFile = HelpFileName };
            string helpPath = helpProvider.HelpNamespace;
            TextBox helpTextBox = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                Dock = DockStyle.Fill,
                Text = File.Exists(helpPath) ? File.ReadAllText(helpPath) : "Help file not found: " + helpPath
            };
            Controls.Add(helpTextBox);
            Name = "HelpForm";
            Text = "Help";
            ClientSize = new Size(600, 450);
        }
    }
}
