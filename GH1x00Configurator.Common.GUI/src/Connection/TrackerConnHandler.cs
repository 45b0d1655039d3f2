/*
 * Ties the GPS tracker connection to the shared GpsSerialPort singleton. The base ConnHandler gets
 * that singleton as its serial port manager, gets its underlying SerialPort, and gets callbacks
 * that connect the port or check its state through the userState argument. Disconnect and
 * DisconnectAfterDeviceRemoval run the base step first, then act on the singleton and raise
 * OnDisconnected. A DeviceRemoved handler on the parent form starts the removal path when the
 * unplugged port is the one in use.
 */
using System;
using System.IO.Ports;
using System.Reflection;
using System.Windows.Forms;
using GH1x00Configurator.Common.DeviceUtils;
using GH1x00Configurator.GPS;
using Jalterex.Logging;

namespace GH1x00Configurator.Common.GUI.Connection
{
    internal class TrackerConnHandler : ConnHandler
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public TrackerConnHandler(DeviceAwareForm parent)
            : base(parent, ConnectionType.ConnectTracker)
        {
            // Only the removal of a serial GPS port matters, and only when the singleton is
            // connected on that same port. Names compare case-insensitively, so COM3 matches com3.
            // Removing any other port leaves the connection alone.
            parent.DeviceRemoved += (sender, e) =>
                {
                    if (e.DeviceType != DeviceType.SerialPortGps) return;

                    var port = (Port)e.Device;
                    Log.InfoFormat("TrackerConnHandler.DeviceRemoved, DeviceType={0} PortName={1}",
                        e.DeviceType, port.PortName);

                    if (GpsSerialPort.Instance.IsConnected &&
                        GpsSerialPort.Instance.PortName.Equals(port.PortName, StringComparison.OrdinalIgnoreCase))
                    {
                        DisconnectAfterDeviceRemoval();
                    }
                };
        }


        public override bool Disconnect()
        {
            base.Disconnect();
            // SerialPortManager returns GpsSerialPort.Instance, so this cast fails only if that
            // instance is null; in that case false means nothing was disconnected and
            // OnDisconnected was not raised.
            var gpsSerialPort = SerialPortManager as GpsSerialPort;
            if (gpsSerialPort != null)
            {
                gpsSerialPort.Disconnect();

                OnDisconnected();
                return true;
            }
            return false;
        }

        public override bool DisconnectAfterDeviceRemoval()
        {
            base.DisconnectAfterDeviceRemoval();
            var gpsSerialPort = SerialPortManager as GpsSerialPort;
            if (gpsSerialPort != null)
            {
                gpsSerialPort.DisconnectAfterDeviceRemoval();

                OnDisconnected();
                return true;
            }
            return false;
        }

        protected override object SerialPortManager
        {
            get 
            {
                return GpsSerialPort.Instance;                    
            }
        }

        protected override SerialPort SerialPortInstance
        {
            get { return GpsSerialPort.Instance.SerialPort; }
        }

        protected override TestSerialPortCallBack TestSerialPortCallback
        {
            // Returns false when userState is not a GpsSerialPort, otherwise the result of its
            // Connect call.
            get { return delegate(SerialPort serialPort, Object userState)
                              {
                                  var gpsSerialPort = userState as GpsSerialPort;
                                  if (gpsSerialPort != null) return gpsSerialPort.Connect();
                                  return false;
                              };
            }
        }

        protected override IsSerialPortConnectedCallBack IsSerialPortConnectedCallback
        {
            get 
            {
                 return delegate(SerialPort serialPort, Object userState)
                 {
                     var gpsSerialPort = userState as GpsSerialPort;
                     if (gpsSerialPort != null) return gpsSerialPort.IsConnected;
                     return false;
                 };
            }
        }
    }
}
