/*
 * Handles tracker connections, backed by the GpsSerialPort singleton. It hands the base handler
 * that singleton, its SerialPort, and two callbacks that connect and query through a GpsSerialPort
 * passed as user state. It disconnects automatically when the port it is connected on is removed.
 */
namespace GH1x00Configurator.Common.GUI.Conn
{
using System;
  using System.Reflection;
  using GH1x00Configurator.Common.DeviceUtils;
  using GH1x00Configurator.GPS;
  using log4net;

  internal class TrackerConnHandler : ConnHandler
  {
    static TestSerialPortCallBack _testSerialPortCallBack;
    static IsSerialPortConnectedCallBack _IsSerialPortConnectedCallBack;
    public TrackerConnHandler(DeviceAwareForm parent)
      : base(parent, ConnectionType.ConnectTracker)
    {
      // Removal is matched by port name, ignoring case, and only while the singleton reports a
      // connection, so removing another port leaves the link alone.
      parent.DeviceRemoved +=
        (sender, e) =>
          {
            if (e.DeviceType == DeviceType.Port)
            {
              var port = (Port)e.Device;
              log.InfoFormat(
                "TrackerConnHandler.DeviceRemoved, DeviceType={0} PortName={1}", e.DeviceType, port.PortName);
              if (GpsSerialPort.Instance.IsConnected && GpsSerialPort.Instance.PortName.Equals(port.PortName, StringComparison.OrdinalIgnoreCase))
              {
                DisconnectAfterDeviceRemoval();
              }
            }
          };
    }

    /// <summary>
    /// The base disconnect runs first; OnDisconnected is raised and true returned only when the
    /// manager casts to GpsSerialPort.
    /// </summary>
    public override bool Disconnect()
    {
      base.Disconnect();
      var serialPortManager = this._SerialPortManager as GpsSerialPort;
      if (serialPortManager != null)
      {
        serialPortManager.Disconnect();
        this.OnDisconnected();
        return true;
      }

      return false;
    }

    /// <summary>
    /// Same order as Disconnect, but calls the singleton's removal-specific disconnect.
    /// </summary>
    public override bool DisconnectAfterDeviceRemoval()
    {
      base.DisconnectAfterDeviceRemoval();
      var serialPortManager = this._SerialPortManager as GpsSerialPort;
      if (serialPortManager != null)
      {
        serialPortManager.DisconnectAfterDeviceRemoval();
        this.OnDisconnected();
        return true;
      }
      return false;
    }

    /// <summary>
    /// Method has to be overridden by subclasses.
    /// </summary>
    protected override object _SerialPortManager
    {
      get { return GpsSerialPort.Instance; }
    }

    /// <summary>
    /// Method has to be overridden by subclasses.
    /// </summary>
    protected override System.IO.Ports.SerialPort _SerialPortInstance
    {
      get { return GpsSerialPort.Instance.SerialPort; }
    }

    /// <summary>
    /// Method has to be overridden by subclasses.
    /// </summary>
    protected override TestSerialPortCallBack _TestSerialPortCallback
    {
      get
      {
        // Calls Connect only when the user state is a GpsSerialPort; the serialPort argument is
        // not used, and any other user state yields false.
        return
          (serialPort, userState) =>
            {
              var gpsSerialPort = userState as GpsSerialPort;
              if (gpsSerialPort != null)
              {
                return gpsSerialPort.Connect();
              }

              return false;
            };
      }
    }

    protected override IsSerialPortConnectedCallBack _IsSerialPortConnectedCallback
    {
      get
      {
        // Reads IsConnected from the user state, or returns false when the user state is not a
        // GpsSerialPort.
        return
          (serialPort, userState) =>
            {
              var gpsSerialPort = userState as GpsSerialPort;
              if (gpsSerialPort != null)
              {
                return gpsSerialPort.IsConnected;
              }

              return false;
            };
      }
    }

    /// <summary>
    /// Static, so it is initialized before any instance exists and the removal handler can log.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
  }
}
