using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration.Wizard
{
    /// <summary>
    /// The tracking period and timeout (TRACK) of the profile.
    /// </summary>
    public class TrackingPage : ParamsWizardPage
    {
        public TrackingPage()
        {
        }

        public TrackingPage(Form owner)
            : base(owner)
        {
        }

        protected override void InitializePage()
        {
            base.InitializePage();
            SetupPage("Tracking", ConfigMessageType.TrackConfig, "TRACK");
        }
    }
}
