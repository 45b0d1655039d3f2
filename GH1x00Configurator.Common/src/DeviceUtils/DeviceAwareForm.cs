/*
 * A Windows Forms base form that turns WM_DEVICECHANGE window messages into .NET events. WndProc
 * reads the event code from WParam and, only for arrival and remove-complete, calls
 * HandleBroadcastStruct. That method marshals the structure at LParam into a DeviceType and an
 * IDevice wrapper. When it succeeds, the specific arrived or removed event is raised first and
 * DeviceListChanged second, synchronously on the thread pumping the form's messages. Every
 * message, handled or not, is then passed on to the base WndProc.
 */
#region Using Directives
using System;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using Jalterex.Logging;

using GH1x00Configurator.Common.DeviceUtils.PInvoke;
using static GH1x00Configurator.Common.DeviceUtils.PInvoke.Constants;
using static GH1x00Configurator.Common.DeviceUtils.PInvoke.Structures;
#endregion

namespace GH1x00Configurator.Common.DeviceUtils
{
    public class DeviceAwareForm : Form, IDeviceListChanged
    {
        #region Fields

        // Keep it with us.
        private static DeviceAwareForm instance;

        // Event fired when device arrived AND when device removed.
        private event EventHandler deviceListChanged;

        // Event fired when device arrived.
        private event DeviceArrivedEventHandler deviceArrived;

        // Event fired when device removed.
        private event DeviceRemovedEventHandler deviceRemoved;

        /// <summary>
        /// The logger is named after the declaring type, which is found through reflection rather
        /// than written out.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Backing delegate for the public DisconnectWhenDeviceRemoved event. It is raised only
        /// through OnDisconnectWhenDeviceRemoved.
        /// </summary>
        private event EventHandler disconnectWhenDeviceRemoved;

        #endregion

        #region Properties
        /// <summary>
        /// Returns the static instance field, which is null until something assigns it.
        /// </summary>
        public static DeviceAwareForm Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Explicit accessors forward subscriptions to the private delegate, so only this class and
        /// the On method can raise it.
        /// </summary>
        public event EventHandler DisconnectWhenDeviceRemoved
        {
            add { disconnectWhenDeviceRemoved += value; }
            remove { disconnectWhenDeviceRemoved -= value; }
        }


        #endregion

        #region Handling Windows Messages

        // Get WM_DEVICECHANGE windows messages.
        // If the device is external or mass storage class, we populate device events received to upper layer.
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Any message other than WM_DEVICECHANGE skips the switch and goes straight to the
            // base handler.
            switch (m.Msg)
            {
                case WM_DEVICECHANGE:   // WM_DEVICECHANGE

                    log.InfoFormat("WM_DEVICECHANGE, WParam={0}", m.WParam.ToInt32());

                    #region Handling WM_DEVICECHANGE Messages

                    // WParam carries the DBT_ event code. LParam points to a DEV_BROADCAST_HDR
                    // only for arrival and remove-complete, so those are the only cases that read
                    // it.
                    switch (m.WParam.ToInt32())   // In which way the message changed.
                    {
                        // A general device-tree change is only logged and raises no event.
                        case DBT_DEVNODES_CHANGED:
                            log.InfoFormat("DBT_DEVNODES_CHANGED");
                            break;

                        case DBT_DEVICEARRIVAL:
                            log.InfoFormat("DBT_DEVICEARRIVAL");

                            // These variables are declared in the arrival section, and the
                            // remove-complete section reuses them, because all sections of a
                            // switch share one scope.
                            DeviceType deviceType;
                            IDevice device;
                            // Events fire only when the header's type code is a defined
                            // DeviceType. Arrival handlers run before list-changed handlers.
                            if (HandleBroadcastStruct(m, out deviceType, out device))
                            {
                                OnDeviceArrived(deviceType, device);
                                OnDeviceListChanged();
                            }
                            break;

                        case DBT_DEVICEREMOVECOMPLETE:
                            log.InfoFormat("DBT_DEVICEREMOVECOMPLETE");

                            // Same pattern as arrival: the removed event is raised first, then
                            // DeviceListChanged.
                            if (HandleBroadcastStruct(m, out deviceType, out device))
                            {
                                OnDeviceRemoved(deviceType, device);
                                OnDeviceListChanged();
                            }
                            break;
                    }
                    #endregion
                    break;
            }

            // Calling the base for every message keeps the form's default message handling intact.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Queries WMI Win32_PnPEntity for the name and status of every plug-and-play entity. It
        /// returns true at the first entity whose Name contains "3000" and false if none matches.
        /// Any exception thrown while querying or reading a property also yields false.
        /// </summary>
        private bool GHIsConnected()
        {
            log.InfoFormat("GHIsConnected(): started");
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select Name, Status from Win32_PnPEntity");

                if (searcher != null)
                {
                    log.InfoFormat("GHIsConnected(): device list is not null");
                    // Get() runs the query. The loop ends early on the first match.
                    foreach (ManagementObject dev in searcher.Get())
                    {
                        log.InfoFormat("GHIsConnected(): +1");
                        string name = dev.GetPropertyValue("Name").ToString();
                        string state = dev.GetPropertyValue("Status").ToString();

                        log.InfoFormat("GHIsConnected(): device {0} status {1}", name, state);
                        if (name.Contains("3000"))
                        {
                            log.Info("Device GH4000 found in device manader");
                            log.Info(string.Format("Device name: {0}", name));
                            log.Info(string.Format("Device status: {0}", state));
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                log.Info("Device GH4000 not found in device manager!");
                return false;
            }
            log.Info("Device GH4000 not found in device manager!");
            return false;
        }


        /// <summary>
        /// Returns false, with deviceType set to Unknown and device set to null, when the header's
        /// type code is not a DeviceType member. Otherwise it returns true, even for types where no
        /// wrapper is built.
        /// </summary>
        private bool HandleBroadcastStruct(System.Windows.Forms.Message m, out DeviceType deviceType, out IDevice device)
        {
            // Marshal return value to the base data structure (DEV_BROADCAST_HDR).
            DEV_BROADCAST_HDR broadcastHdr
                = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));

            // Both out parameters must be assigned before any return, including the early false
            // return.
            deviceType = DeviceType.Unknown;
            device = null;

            // Undefined device type.
            if (Enum.IsDefined(typeof(DeviceType), broadcastHdr.dbcd_devicetype))
            {
                // Enum.ToObject converts the raw code into DeviceType; IsDefined has just
                // confirmed the code is a member.
                deviceType = (DeviceType)Enum.ToObject(typeof(DeviceType), broadcastHdr.dbcd_devicetype);
            }
            else
                return false;

            // Marshal return value according to the specific device type.
            switch (broadcastHdr.dbcd_devicetype)
            {
                // OEM and network structures are marshalled but not wrapped. For these types
                // device stays null, so subscribers receive a DeviceEventArgs whose Device is
                // null.
                case DBT_DEVTYP_OEM: // oem-defined device type

                    DEV_BROADCAST_OEM broadcastOem = (DEV_BROADCAST_OEM)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_OEM));
                    break;

                // The volume structure is re-read from the same LParam as its full type, and
                // Volume decodes its drive mask.
                case DBT_DEVTYP_VOLUME: // logical volume
                    {
                        DEV_BROADCAST_VOLUME broadcastVolume = (DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_VOLUME));
                        device = new Volume(broadcastVolume);
                        break;
                    }
                // Port keeps only the port name from the structure.
                case DBT_DEVTYP_PORT: // serial, parallel
                    {
                        DEV_BROADCAST_PORT broadcastPort = (DEV_BROADCAST_PORT)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_PORT));
                        device = new Port(broadcastPort);
                        break;
                    }
                case DBT_DEVTYP_NET: // network resource
                    DEV_BROADCAST_NET broadcastNet = (DEV_BROADCAST_NET)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_NET));
                    break;

                // DeviceInterface keeps the class GUID and the name.
                case DBT_DEVTYP_DEVICEINTERFACE: // device interface class
                    {
                        DEV_BROADCAST_DEVICEINTERFACE broadcastDeviceInterface = (DEV_BROADCAST_DEVICEINTERFACE)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_DEVICEINTERFACE));
                        device = new DeviceInterface(broadcastDeviceInterface);
                        break;
                    }
                // DeviceHandle keeps the handle and the notification handle.
                case DBT_DEVTYP_HANDLE: // file system handle
                    {
                        DEV_BROADCAST_HANDLE broadcastFileSystemHandle = (DEV_BROADCAST_HANDLE)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HANDLE));
                        device = new DeviceHandle(broadcastFileSystemHandle);
                        break;
                    }
            }

            // Reached for every defined device type, whether or not a wrapper was created.
            return true;
        }
        #endregion

        #region IDeviceListChanged Members

        /// <summary>
        /// Raised after each successful arrival or removal, following the more specific event.
        /// </summary>
        public event EventHandler DeviceListChanged
        {
            add { deviceListChanged += value; }
            remove { deviceListChanged -= value; }
        }

        public event DeviceArrivedEventHandler DeviceArrived
        {
            add { deviceArrived += value; }
            remove { deviceArrived -= value; }
        }

        public event DeviceRemovedEventHandler DeviceRemoved
        {
            add { deviceRemoved += value; }
            remove { deviceRemoved -= value; }
        }

        /// <summary>
        /// Raised with EventArgs.Empty. The null check skips the call when there are no
        /// subscribers.
        /// </summary>
        protected virtual void OnDeviceListChanged()
        {
            if (deviceListChanged != null)
                deviceListChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// A new DeviceEventArgs is built for each raise and carries the decoded type and the
        /// wrapper, which may be null.
        /// </summary>
        protected virtual void OnDeviceArrived(DeviceType deviceType, IDevice device)
        {
            if (deviceArrived != null)
                deviceArrived(this, new DeviceEventArgs(deviceType, device));
        }

        protected virtual void OnDeviceRemoved(DeviceType deviceType, IDevice device)
        {
            if (deviceRemoved != null)
                deviceRemoved(this, new DeviceEventArgs(deviceType, device));
        }

        /// <summary>
        /// Raises DisconnectWhenDeviceRemoved with fresh, empty event data when at least one
        /// handler is attached.
        /// </summary>
        protected virtual void OnDisconnectWhenDeviceRemoved()
        {
            if (disconnectWhenDeviceRemoved != null)
                disconnectWhenDeviceRemoved(this, new EventArgs());
        }

        #endregion
    }
}
