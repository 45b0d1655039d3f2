using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// The Security section (PWD): PIN and password state.
    /// </summary>
    public class SmsGroupUserControl : ParamsGroupUserControl
    {
        private static SmsGroupUserControl _instance;

        public SmsGroupUserControl()
            : base(ConfigMessageType.PWD, "PWD", "Security", "PIN", "Password state")
        {
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static SmsGroupUserControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SmsGroupUserControl();
                }
                return _instance;
            }
        }
    }
}
