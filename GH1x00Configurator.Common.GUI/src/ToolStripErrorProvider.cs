using System.Windows.Forms;
using GH1x00Configurator.Common;
using GH1x00Configurator.GSM;

namespace GH1x00Configurator.Common.GUI
{
    public class ToolStripErrorProvider : ToolStripControlHost
    {
        private ErrorProvider errorProvider;

        /// <summary>
        /// The hosted control is a label, which gives the error icon a control to attach to inside
        /// a tool strip.
        /// </summary>
        public ToolStripErrorProvider() : base(new Label())
        {
            errorProvider = new ErrorProvider();
            // The icon sits to the right of the label inside the strip item.
            errorProvider.SetIconAlignment(Label, ErrorIconAlignment.MiddleRight);
        }

        public Label Label
        {
            get { return Control as Label; }
        }

        public ErrorProvider ErrorProvider
        {
            get { return errorProvider; }
        }

        /// <summary>
        /// A null or empty value clears the error icon, as ErrorProvider.SetError does.
        /// </summary>
        public void SetError(string value)
        {
            errorProvider.SetError(Label, value);
        }
    }
}
