using System;
using System.Data;
using System.IO.Ports;
using System.Windows.Forms;

using GH1x00Configurator.Common.Config;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.DeviceUtils;
using GH1x00Configurator.Common.GUI.Properties;
using GH1x00Configurator.GPS;
using GH1x00Configurator.GSM;
using Jalterex.Windows.Forms;

namespace GH1x00Configurator.Common.GUI.Conn
{
    /// <summary>
    /// Callback for testing whether the given port is the right port
    /// </summary>
    /// <param name="serialPort">The serial port being tested</param>
    /// <param name="userState">User state</param>
    /// <returns>True if matches, false otherwise</returns>
    /// <exception cref="ArgumentNullException">If serialport is null</exception>
    /// <exception cref="ArgumentException">If serial port is not open</exception>
    public delegate bool TestSerialPortCallBack(SerialPort serialPort, object userState);

    /// <summary>
    /// Callback for whether that serialPort is our own device ( a tracker or a modem ) or not
    /// </summary>
    /// <param name="serialPort">The serial port being tested</param>
    /// <param name="userState">User state</param>
    /// <returns>True if that port serves us, false otherwise</returns>
    /// <exception cref="ArgumentNullException">If serialport is null</exception>
    /// <exception cref="ArgumentException">If serial port is not open</exception>
    public delegate bool IsSerialPortConnectedCallBack(SerialPort serialPort, object userState);

    /// <summary>
    /// Enumerator that has all connection types
    /// </summary>
    public enum ConnectionType : byte
    {
        /// <summary>
        /// Tracker type
        /// </summary>
        ConnectTracker = 0,

        /// <summary>
        /// Modem type
        /// </summary>
        ConnectModem = 1
    }

    /// <summary>
    /// This is an abstract class which will be used be all connection handlers.
    /// It defines (or will define) the main framework for establishing communication between the PC and the device
    /// </summary>
    public abstract class ConnHandler
    {
        private static ConnHandler _trackerConnHandler;
        private static ConnHandler _modemConnHandler;

        /// <summary>
        /// Callers form instance
        /// </summary>
        protected DeviceAwareForm _parent;
        /// <summary>
        /// Connection type
        /// </summary>
        private ConnectionType _connectionType;

        /// <summary>
        /// Instance of a serial port that is (available) in the system, given the specific nature of the connection
        /// </summary>
        protected abstract SerialPort _SerialPortInstance { get; }

        /// <summary>
        /// Callback for testing whether the given port is the right port.
        /// If null, the established connected serial port will be tested right away
        /// </summary>
        protected abstract TestSerialPortCallBack _TestSerialPortCallback { get; }

        /// <summary>
        /// Callback for whether that serialPort is our own device ( a tracker or a modem ) or not.
        /// If null, the serial port instance's IsOpen property will be tested
        /// </summary>
        protected abstract IsSerialPortConnectedCallBack _IsSerialPortConnectedCallback { get; }

        /// <summary>
        /// The manager instance of this serial port
        /// </summary>
        protected abstract object _SerialPortManager { get; }

        /// <summary>
        /// Configure
        /// </summary>
        /// <param name="parentForm">Parent form</param>
        /// <exception cref="InvalidOperationException">If already configured</exception>
        public static void Configure(DeviceAwareForm parentForm)
        {
            // The two handlers are created together and are never replaced. Calling Configure a
            // second time fails, even if only one of them exists.
            if (_trackerConnHandler != null || _modemConnHandler != null)
                throw new InvalidOperationException("Already configured");

            // Until Configure runs, the TrackerConnHandler and ModemConnHandler properties return
            // null.
            _trackerConnHandler = new TrackerConnHandler(parentForm);
            _modemConnHandler = new ModemConnHandler(parentForm);
        }

        /// <summary>
        /// Connection handler instance for trackers
        /// </summary>
        public static ConnHandler TrackerConnHandler { get { return _trackerConnHandler; } }

        /// <summary>
        /// Connection handler instance for modems
        /// </summary>
        public static ConnHandler ModemConnHandler { get { return _modemConnHandler; } }

        /// <summary>
        /// Parameterized constructor
        /// </summary>
        /// <param name="parent">Parent GUI instance</param>
        /// <param name="connectionType">Connection type for this handler</param>
        internal ConnHandler(DeviceAwareForm parent, ConnectionType connectionType)
        {
            _parent = parent;
            _connectionType = connectionType;
        }

        /// <summary>
        /// Event that gets raised after a connection attempt has been made
        /// </summary>
        public event EventHandler<ConnectionStateEventArgs> ConnectionCompleted
        {
            add { _connectionComplete += value; }
            remove { _connectionComplete -= value; }
        }
        private event EventHandler<ConnectionStateEventArgs> _connectionComplete;

        /// <summary>
        /// An event that triggers when handler gets disconnected
        /// </summary>
        public event EventHandler Disconnected
        {
            add { _disconnected += value; }
            remove { _disconnected -= value; }
        }
        private event EventHandler _disconnected;

        /// <summary>
        /// Creates a connection with serialPort.PortName. If communication is possible (determined by the
        /// test callback), a true is returned, false if otherwise
        /// </summary>
        /// <param name="config">SerialPortConfig for which we should connect</param>
        /// <returns>True if connection successful, false otherwise</returns>
        /// <exception cref="ApplicationException">If the port cannot be opened, the port timeout 
        /// has been exceeded, or if that port is not our device</exception>
        /// <exception cref="ArgumentNullException">If serialport is null</exception>
        /// <exception cref="InvalidOperationException">If the user cancelled the operation</exception>
        public virtual bool Connect(SerialPortConfig config)
        {
            // The splash form is disposed after the dialog returns, whatever the outcome.
            using (ConnectionSplashForm splash = new ConnectionSplashForm(_SerialPortInstance, _connectionType))
            {
                splash.PortName = config.PortName;
                splash.UserState = _SerialPortManager;
                splash.IsSerialPortConnectedCallBack = _IsSerialPortConnectedCallback;
                splash.TestSerialPortCallBack = _TestSerialPortCallback;

                // Only DialogResult.Yes counts as success. A cancelled dialog, a closed dialog or
                // any other result raises ConnectionCompleted with default args and returns false.
                if (splash.ShowDialog(_parent) == DialogResult.Yes)
                {
                    // Clear the sms template cache
                    ConfigManager.Instance.SmsTemplates = new DataTable();
                    // The port name is read after the dialog closes, so it reflects the port the
                    // splash actually connected, not necessarily config.PortName.
                    OnConnectionCompleted(new ConnectionStateEventArgs(true, _SerialPortInstance.PortName));
                    return true;
                }
                else
                {
                    OnConnectionCompleted(new ConnectionStateEventArgs());
                    return false;
                }
            }
        }

        /// <summary>
        /// Disconnect from the connected device
        /// </summary>
        /// <returns>True if disconnected, false otherwise</returns>
        public virtual bool Disconnect()
        {
            // The base class has no connection of its own to close. Derived handlers call this and
            // then perform their own disconnect.
            return false;
        }

        /// <summary>
        /// Disconnect after the device has been removed
        /// </summary>
        /// <returns>True if disconnected, false otherwise</returns>
        public virtual bool DisconnectAfterDeviceRemoval()
        {
            return false;
        }

        /// <summary>
        /// Raises the ConnectionCompleted event
        /// </summary>
        /// <param name="e">ConnectionStateEventArgs</param>
        protected virtual void OnConnectionCompleted(ConnectionStateEventArgs e)
        {
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot cause a NullReferenceException.
            var handler = _connectionComplete;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Raises the Disconnected event
        /// </summary>
        protected virtual void OnDisconnected()
        {
            // Unlike OnConnectionCompleted, this reads the field twice, with no local copy in
            // between.
            if (_disconnected != null)
            {
                _disconnected(this, EventArgs.Empty);
            }
        }

    }

    /// <summary>
    /// Internal class that implements ConnHandler
    /// </summary>
    internal class ModemConnHandler : ConnHandler
    {
        public ModemConnHandler(DeviceAwareForm parent)
            : base(parent, ConnectionType.ConnectModem)
        {
            // This subscribes once per handler. Configure creates exactly one ModemConnHandler, so
            // removal is never handled twice by this type.
            _parent.DeviceRemoved += (sender, e) =>
            {
                if (e.DeviceType == DeviceType.Port)
                {
                    Port port = (Port)e.Device;
                    // The removal notice is for any serial port. Only the port that the SMS
                    // manager is connected to should trigger a disconnect, and the name match
                    // ignores case.
                    if (SMS.Default.IsConnected && SMS.Default.PortName.Equals(port.PortName, StringComparison.OrdinalIgnoreCase))
                    {
                        DisconnectAfterDeviceRemoval();
                    }
                }
            };
        }

        public override bool Connect(SerialPortConfig config)
        {
            // Set the values in the SMSparser
            SMS smsParser = SMS.Default;
            // These settings are applied to the shared SMS.Default before base.Connect runs,
            // because the splash probes SMS.Default.SerialPort through the test callback.
            smsParser.BaudRate = (BaudRate)config.BaudRate;
            smsParser.DataBits = (DataBits)config.DataBits;
            smsParser.Parity = config.Parity;
            smsParser.StopBits = config.StopBits;
            // The same timeout value is used for both reads and writes.
            smsParser.WriteTimeout = config.Timeout;
            smsParser.ReadTimeout = config.Timeout;
            smsParser.Handshake = config.Handshake;
            smsParser.NewMessageIndication = true;

            return base.Connect(config);
        }

        public override bool Disconnect()
        {
            // The base result is ignored. Success depends only on whether the manager is an SMS
            // instance.
            base.Disconnect();
            SMS smsParser = _SerialPortManager as SMS;
            if (smsParser != null)
            {
                smsParser.Disconnect();
                // Disconnected is raised only after the SMS manager has disconnected, so
                // subscribers observe a closed state.
                OnDisconnected();
                return true;
            }

            return false;
        }

        public override bool DisconnectAfterDeviceRemoval()
        {
            base.DisconnectAfterDeviceRemoval();
            SMS smsParser = _SerialPortManager as SMS;
            if (smsParser != null)
            {
                // This uses the removal-specific disconnect on the SMS manager, since the device
                // is already gone.
                smsParser.DisconnectAfterDeviceRemoval();
                OnDisconnected();
                return true;
            }

            return false;
        }

        protected override object _SerialPortManager
        {
            get { return SMS.Default; }
        }

        protected override SerialPort _SerialPortInstance
        {
            get { return SMS.Default.SerialPort; }
        }

        protected override TestSerialPortCallBack _TestSerialPortCallback
        {
            get
            {
                return (serialPort, userState) =>
                    {
                        SMS sms = userState as SMS;
                        if (sms != null)
                        {
                            try
                            {
                                // userState is the SMS manager passed by Connect through
                                // splash.UserState. Connecting through it both opens and tests the
                                // port.
                                return sms.Connect();
                            }
                            catch (ApplicationException appEx)
                            {
                                if (appEx is GsmException || (appEx.InnerException != null && appEx.InnerException is GsmException))
                                {
                                    // The check above guarantees that either appEx or its inner
                                    // exception is a GsmException, so this cast never yields null
                                    // here.
                                    GsmException gsmEx = (appEx is GsmException ? (object)appEx : appEx.InnerException) as GsmException;
                                    // Only code 10 gets the dedicated SIM warning naming the port,
                                    // and it does not go through the logger. Any other
                                    // GsmException, direct or wrapped, is logged and shown to the
                                    // user.
                                    if (gsmEx.Code == 10) // Error - SIM Not inserted
                                    {
                                        RtlAwareMessageBox.Show(
                                        string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.SIMNotInsertedMessageText, serialPort.PortName),
                                        Resources.SIMNotInserted, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                    else
                                    {
                                        Logger.LogAndShowException(_parent, appEx, false);
                                    }
                                }
                                else
                                {
                                    // ApplicationExceptions unrelated to GSM are only logged at
                                    // debug level, because probing a port that is not a modem is
                                    // an expected outcome during the search.
                                    Logger.Debug("While searching for gsm modem.", appEx);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Debug("While searching for gsm modem.", ex);
                            }
                        }

                        // Any failure, and a userState that is not an SMS instance, counts as "not
                        // this port", so the search can continue without an exception escaping the
                        // callback.
                        return false;
                    };
            }
        }

        protected override IsSerialPortConnectedCallBack _IsSerialPortConnectedCallback
        {
            get
            {
                // For modems, "connected" means only that the serial port is open. The userState
                // argument is not consulted.
                return (serialPort, userState) => { return serialPort.IsOpen; };
            }
        }
    }
}
