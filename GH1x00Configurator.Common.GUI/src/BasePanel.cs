using System.Windows.Forms;

namespace GH1x00Configurator.Common.GUI
{
    /// <summary>
    /// Base of the program's content panels: a description line on top and the panel that holds
    /// the content below it. Subclasses fill both in their InitializeComponent.
    /// </summary>
    public class BasePanel : UserControl
    {
        protected Panel panel;
        protected Label descriptionLabel;

        public BasePanel()
        {
            panel = new Panel();
            descriptionLabel = new Label();
            panel.Name = "panel";
            panel.Dock = DockStyle.Fill;
            descriptionLabel.Name = "descriptionLabel";
            descriptionLabel.Dock = DockStyle.Top;
            Controls.Add(panel);
            Controls.Add(descriptionLabel);
        }
    }
}
