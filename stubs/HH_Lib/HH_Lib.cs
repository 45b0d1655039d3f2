// Stand-in for HH_Lib (enable/disable a device by its name): only the members the code calls.
using System;
using System.IO;

/// <summary>
/// Switches devices off and on by name. Here the devices are the USB devices the kernel lists
/// under /sys/bus/usb/devices: a device whose product name is one of the given names is
/// de-authorised (off) or authorised (on) through its "authorized" file, which detaches or
/// re-attaches its drivers. That needs write access to sysfs (root); without it, or where
/// there is no such folder, nothing changes.
/// </summary>
public class HH_Lib
{
    private const string UsbDevicesDirectory = "/sys/bus/usb/devices";

    /// <summary>
    /// Enables or disables every device whose name is in deviceNames. Returns whether at least
    /// one device was switched.
    /// </summary>
    public bool SetDeviceState(string[] deviceNames, bool enable)
    {
        bool switched = false;

        if (!Directory.Exists(UsbDevicesDirectory))
            return false;

        foreach (string device in Directory.GetDirectories(UsbDevicesDirectory))
        {
            string productFile = Path.Combine(device, "product");
            string authorizedFile = Path.Combine(device, "authorized");

            if (!File.Exists(productFile) || !File.Exists(authorizedFile))
                continue;

            string product = File.ReadAllText(productFile).Trim();

            if (Array.IndexOf(deviceNames, product) < 0)
                continue;

            try
            {
                File.WriteAllText(authorizedFile, enable ? "1" : "0");
                switched = true;
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (IOException)
            {
            }
        }

        return switched;
    }
}
