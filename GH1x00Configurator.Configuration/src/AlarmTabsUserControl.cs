/*
 * Edits the one ALM alarm message as four text boxes (duration time, delay, saving period, method)
 * through the parameter list of ParamsGroupUserControl, and hands out one shared control through
 * Instance.
 */
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// The Alarm section (ALM).
    /// </summary>
    public class AlarmTabsUserControl : ParamsGroupUserControl
    {
        /// <summary>
        /// Null until Instance is first read, then the control every later read returns.
        /// </summary>
        private static AlarmTabsUserControl _instance;

        public AlarmTabsUserControl()
            : base(ConfigMessageType.Alarm, "ALM", "Alarm", "Duration time", "Delay", "Saving period", "Method")
        {
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static AlarmTabsUserControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AlarmTabsUserControl();
                }
                return _instance;
            }
        }
    }
}
