using System;

namespace GH1x00Configurator.Common.DeviceUtils
{
    /// <summary>
    /// Values match the DBT_DEVTYP_* constants so a broadcast header's device type can be cast
    /// directly; 1 (devnode) has no member.
    /// </summary>
    public enum DeviceType : uint
    {
        /// <summary>
        /// OEM-defined device type.
        /// </summary>
        OEM = 0,

        /// <summary>
        /// Volume device type.
        /// </summary>
        Volume = 2,

        /// <summary>
        /// Port device type.
        /// </summary>
        Port = 3,

        /// <summary>
        /// Network device type.
        /// </summary>
        Net = 4,

        /// <summary>
        /// Device interface type.
        /// </summary>
        DeviceInterface = 5,

        /// <summary>
        /// File handle device type.
        /// </summary>
        Handle = 6,
        
        /// <summary>
        /// Unknown device type.
        /// </summary>
        Unknown = uint.MaxValue
    }

    /// <summary>
    /// Values come from the DBTF_* volume flags and can be combined.
    /// </summary>
    [Flags]
    public enum VolumeType : ushort
    {
        /// <summary>
        /// Media (S: For instance USB device)
        /// </summary>
        Media = (ushort)PInvoke.Constants.DBTF_MEDIA,

        /// <summary>
        /// Network, connected to (SMB) network share
        /// </summary>
        Net = (ushort)PInvoke.Constants.DBTF_NET
    }

    /// <summary>
    /// Raised with details of a newly connected device.
    /// </summary>
    public delegate void DeviceArrivedEventHandler(object sender, DeviceEventArgs e);
    /// <summary>
    /// Raised with details of a device that was removed.
    /// </summary>
    public delegate void DeviceRemovedEventHandler(object sender, DeviceEventArgs e);
    /// <summary>
    /// Implemented by components that watch WM_DEVICECHANGE and report hardware changes.
    /// </summary>
    public interface IDeviceListChanged
    {
        /// <summary>Rised when device list was changed</summary>
        event EventHandler DeviceListChanged;

        /// <summary>Rised when new device is connected (HW or via network)</summary>
        event DeviceArrivedEventHandler DeviceArrived;

        /// <summary>Rised when device is removed (logical or physicaly)</summary>
        event DeviceRemovedEventHandler DeviceRemoved;
    }
}
