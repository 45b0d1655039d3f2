using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration.Wizard
{
    /// <summary>
    /// The call settings (CALL) of the profile, in the editor of the configuration screens.
    /// </summary>
    public class CallPage : ParamsWizardPage
    {
        public CallPage()
        {
        }

        public CallPage(Form owner)
            : base(owner)
        {
        }

        protected override void InitializePage()
        {
            base.InitializePage();
            SetupPage("Call", ConfigMessageType.CallConfig, new CallGroupUserControl());
        }
    }
}
