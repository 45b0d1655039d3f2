using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// The Accelerometer section: one tab per AXL record.
    /// </summary>
    public class AccelerometerTabsUserControl : ParamsTabsUserControl
    {
        private static AccelerometerTabsUserControl _instance;

        public AccelerometerTabsUserControl()
            : base(ConfigMessageType.AccelerometerConfig, "AXL", "Accelerometer", new int[] { 0, 1, 2 }, "Enable", "XYZ", "Threshold", "Duration", "Timeout")
        {
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static AccelerometerTabsUserControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AccelerometerTabsUserControl();
                }
                return _instance;
            }
        }
    }
}
