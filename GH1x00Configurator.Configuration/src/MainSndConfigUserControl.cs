using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// The sound page of the main configuration (SND).
    /// </summary>
    public class MainSndConfigUserControl : ParamsGroupUserControl
    {
        private static MainSndConfigUserControl _instance;

        public MainSndConfigUserControl()
            : base(ConfigMessageType.MainSnd, "SND", "Sound", "Ring level", "Speaker level", "Beep level", "Melody", "SMS in notification", "SMS out notification", "Critical battery level", "Alarm repeat time")
        {
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static MainSndConfigUserControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MainSndConfigUserControl();
                }
                return _instance;
            }
        }
    }
}
