using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// The GPRS message; its first parameter switches GPRS on ("1") or off.
    /// </summary>
    public class GprsUserControl : ParamsGroupUserControl
    {
        public GprsUserControl()
            : base(ConfigMessageType.GPRS, "GPRS", "GPRS", "Enable")
        {
        }

        public bool GPRSEnabled
        {
            get { return GetValue(0) == "1"; }
        }
    }
}
