namespace GH1x00Configurator.Common.DeviceUtils
{
    /// <summary>
    /// Marks the wrappers of a device broadcast (port, volume, handle, device interface).
    /// </summary>
    public interface IDevice
    {
    }
}
