/*
 * Wraps a DEV_BROADCAST_HANDLE notification. The constructor copies the watched handle and its
 * notification handle into fields, and the properties expose them read-only. Nothing here opens,
 * closes or owns either handle.
 */
using System;

using static GH1x00Configurator.Common.DeviceUtils.PInvoke.Constants;
using static GH1x00Configurator.Common.DeviceUtils.PInvoke.Structures;

namespace GH1x00Configurator.Common.DeviceUtils
{
    public class DeviceHandle : IDevice
    {
        #region Fields
        private IntPtr handle;
        private IntPtr hdevnotify;

        #endregion

        #region Constructors
        internal DeviceHandle(DEV_BROADCAST_HANDLE deviceHandle)
        {
            handle = deviceHandle.dbch_handle;
            hdevnotify = deviceHandle.dbch_hdevnotify;    

        }
        #endregion

        #region Properties
        
        public IntPtr Handle
        {
            get { return handle; }
        }

        public IntPtr Hdevnotify
        {
            get { return hdevnotify; }
        }

        #endregion
    }
}
