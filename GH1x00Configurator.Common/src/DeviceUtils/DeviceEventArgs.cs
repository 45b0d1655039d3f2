/*
 * Read-only event data pairing the DeviceType with the IDevice decoded from a device-change
 * message. Its constructor is internal, so outside code can read it but not create it, and Device
 * is null for types that have no wrapper.
 */
using System;

namespace GH1x00Configurator.Common.DeviceUtils
{
    public class DeviceEventArgs : EventArgs
    {
        #region Fields
        private DeviceType deviceType;
        private IDevice device;
        #endregion

        #region Constructors
        internal DeviceEventArgs(DeviceType deviceType, IDevice device)
        {
            this.deviceType = deviceType;
            this.device = device;
        }
        #endregion

        #region Properties

        public DeviceType DeviceType
        {
            get { return deviceType; }
        }

        public IDevice Device
        {
            get { return device; }
        }

        #endregion
    }
}
