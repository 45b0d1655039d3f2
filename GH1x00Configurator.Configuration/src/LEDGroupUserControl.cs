using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// The LED section (EL).
    /// </summary>
    public class LEDGroupUserControl : ParamsGroupUserControl
    {
        private static LEDGroupUserControl _instance;

        public LEDGroupUserControl()
            : base(ConfigMessageType.EL, "EL", "LED")
        {
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static LEDGroupUserControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LEDGroupUserControl();
                }
                return _instance;
            }
        }
    }
}
