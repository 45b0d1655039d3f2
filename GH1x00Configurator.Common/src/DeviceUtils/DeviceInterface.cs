/*
 * Wraps a DEV_BROADCAST_DEVICEINTERFACE notification. The constructor copies the interface class
 * GUID and the name string from the marshalled structure into fields, and read-only properties
 * expose them as given.
 */
using System;

using static GH1x00Configurator.Common.DeviceUtils.PInvoke.Constants;
using static GH1x00Configurator.Common.DeviceUtils.PInvoke.Structures;

namespace GH1x00Configurator.Common.DeviceUtils
{
    public class DeviceInterface : IDevice
    {
        #region Fields
        private Guid classGuid;
        private string name;
        #endregion

        #region Constructors
        internal DeviceInterface(DEV_BROADCAST_DEVICEINTERFACE deviceInterface)
        {
            classGuid = deviceInterface.dbcc_classguid;
            name = deviceInterface.dbcc_name;
        }
        #endregion

        #region Properties

        public Guid ClassGuid
        {
            get { return classGuid; }
        }

        public string Name
        {
            get { return name; }
        }

        #endregion
    }
}
