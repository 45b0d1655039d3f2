using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration.Wizard
{
    /// <summary>
    /// The battery alarm (ABAT) of the profile.
    /// </summary>
    public class BatteryPage : ParamsWizardPage
    {
        public BatteryPage()
        {
        }

        public BatteryPage(Form owner)
            : base(owner)
        {
        }

        protected override void InitializePage()
        {
            base.InitializePage();
            // The two label texts name the alarm's fields for the user: the critical level in
            // percent and the repeat interval in minutes.
            SetupPage("Battery", ConfigMessageType.BatteryAlarm, "ABAT", "Battery critical level (%)", "Battery alarm repeat interval (min)");
        }
    }
}
