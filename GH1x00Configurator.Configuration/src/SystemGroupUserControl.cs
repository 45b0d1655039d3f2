using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// The System section (SYS): power settings.
    /// </summary>
    public class SystemGroupUserControl : ParamsGroupUserControl
    {
        private static SystemGroupUserControl _instance;

        public SystemGroupUserControl()
            : base(ConfigMessageType.SystemConfig, "SYS", "System", "Power", "On easy", "By power")
        {
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static SystemGroupUserControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SystemGroupUserControl();
                }
                return _instance;
            }
        }
    }
}
