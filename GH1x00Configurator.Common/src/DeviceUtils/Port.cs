/*
 * Wraps a DEV_BROADCAST_PORT notification. Only the port name string is kept, copied as delivered
 * in the message, and it is exposed read-only through PortName.
 */
#region Using Directives


using static GH1x00Configurator.Common.DeviceUtils.PInvoke.Constants;
using static GH1x00Configurator.Common.DeviceUtils.PInvoke.Structures;
#endregion

namespace GH1x00Configurator.Common.DeviceUtils
{
    public class Port : IDevice
    {
        #region Fields
        private string portName;

        #endregion

        #region Constructors
        internal Port(DEV_BROADCAST_PORT port)
        {
            portName = port.dbcp_name;
           
        }

        #endregion

        #region Properties

        public string PortName
        {
            get { return portName; }
        }

        #endregion
    }
}
