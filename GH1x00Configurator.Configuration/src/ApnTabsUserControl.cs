using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// The APN section: one tab per APN record (APN0..APN3).
    /// </summary>
    public class ApnTabsUserControl : ParamsTabsUserControl
    {
        private static ApnTabsUserControl _instance;

        public ApnTabsUserControl()
            : base(ConfigMessageType.APN, "APN", "APN", new int[] { 0, 1, 2, 3 })
        {
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static ApnTabsUserControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ApnTabsUserControl();
                }
                return _instance;
            }
        }
    }
}
