using System.Windows.Forms;

namespace GH1x00Configurator.Common.GUI
{
    /// <summary>
    /// Simple splash form with a cancel button.
    /// To be used for asynchronous operations.
    /// </summary>
    public partial class AsyncOpWithCancelSplashForm : Form
    {
        /// <summary>
        /// Builds the label, progress bar and cancel button from localized resources, so text and
        /// layout follow the current UI culture.
        /// </summary>
        public AsyncOpWithCancelSplashForm()
        {
            InitializeComponent();
        }
    }
}
