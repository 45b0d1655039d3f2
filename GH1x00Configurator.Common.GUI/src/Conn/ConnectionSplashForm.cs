/*
 * Searches the serial ports for a device while this dialog is shown, then closes it with
 * DialogResult.Yes or No. Before the form loads, the caller supplies the SerialPort, a connection
 * type, the last used PortName, two callbacks and a UserState. Loading starts a background worker
 * that probes the last port first and then each other enumerated port through the test callback.
 * It stops as soon as the is-connected callback reports success. Progress text goes back to the
 * label, and completion asks the is-connected callback once more to choose the result.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using Jalterex.Logging;

namespace GH1x00Configurator.Common.GUI.Conn
{
	public partial class ConnectionSplashForm : Form
	{
		/// <summary>
		/// Last used port on input; holds the connected port after a successful probe, or is
		/// restored to its input value when no probe succeeds.
		/// </summary>
		private string _portName = string.Empty;
		private ILog _logger;
		private SerialPort _comport;
		private ConnectionType _connectionType;

		/// <summary>
		/// Shared setup for the public constructor: hooks the worker events and enables progress
		/// reporting, without which the ReportProgress calls in DoWork would throw.
		/// </summary>
		private ConnectionSplashForm()
		{
			InitializeComponent();

			this._logger = LogManager.GetLogger(this.GetType());
			/* monitoring */
			this._logger.DebugFormat("Track Assistant version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());

			backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
			backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
			backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);

			backgroundWorker1.WorkerReportsProgress = true;
			backgroundWorker1.WorkerSupportsCancellation = true;
		}

		private ConnectionSplashForm(SerialPort comport)
			: this()
		{
			this._comport = comport;
		}

		/// <summary>
		/// connectionType chooses the probing branch in DoWork: ConnectModem probes ports directly,
		/// and any other value takes the OS-version dependent path.
		/// </summary>
		public ConnectionSplashForm(SerialPort comport, ConnectionType connectionType)
			: this()
		{
			this._comport = comport;
			this._connectionType = connectionType;
		}

		public string PortName
		{
			get { return this._portName; }
			set { this._portName = value; }
		}

		public SerialPort Comport
		{
			get { return this._comport; }
			set { this._comport = value; }
		}

		/// <summary>
		/// Passed unchanged as the second argument to both callbacks; the form itself never reads
		/// it.
		/// </summary>
		private object _userState;

		public object UserState
		{
			get { return this._userState; }
			set { this._userState = value; }
		}

		private TestSerialPortCallBack _testSerialPortCallBack;

		public TestSerialPortCallBack TestSerialPortCallBack
		{
			get { return this._testSerialPortCallBack; }
			set { this._testSerialPortCallBack = value; }
		}

		private IsSerialPortConnectedCallBack _isSerialPortConnectedCallBack;

		public IsSerialPortConnectedCallBack IsSerialPortConnectedCallBack
		{
			get { return this._isSerialPortConnectedCallBack; }
			set { this._isSerialPortConnectedCallBack = value; }
		}

		/// <summary>
		/// Try to connect port.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			// DoWork runs on a pool thread, so the UI culture passed in by the Load handler is
			// applied here, and the localized progress messages match the UI.
			Thread.CurrentThread.CurrentUICulture = (CultureInfo)e.Argument;

			BackgroundWorker worker = sender as BackgroundWorker;
			try
			{
				// An open port is closed before probing.
				if (this._comport.IsOpen)
				{
					this._comport.Close();
				}

				// Materialized once so the index lookup, the logging and the probe loop all see
				// the same port list.
				var ports = PortUtils.EnumerateCOMPorts().ToArray();

				foreach (var port in ports)
				{
					this._logger.DebugFormat(
						"portname={0}, InterfaceType={1}", port.Key, port.Value);
				}

				var lastPortName = this.PortName;
				// -1 when PortName is empty or is no longer among the enumerated ports; in that
				// case no preferred port is tried first.
				var index = !string.IsNullOrEmpty(this.PortName) ? Array.FindIndex(ports, port => port.Key.Equals(this.PortName)) : -1;

				if (this._connectionType == ConnectionType.ConnectModem)
				{
					if (index != -1)
					{
						worker.ReportProgress(0, GH1x00Configurator.Common.GUI.Properties.Resources.TryingLasPortMsg + " " + this.PortName);

						this._comport.PortName = this.PortName;

						if (this._testSerialPortCallBack != null)
						{
							this._testSerialPortCallBack(this._comport, this._userState);
						}
					}
				} 
				else 
				{
					
					// Check windows version
					if(index != -1 && Environment.OSVersion.Version.ToString().Substring(0,1)=="5")
					{				
						// The version test compares only the first character of the version
						// string, so "5.1.2600.0" gives "5". On this branch a failed probe of the
						// last port is followed by disabling and then re-enabling the devices
						// named "GH3000 Port" through HH_Lib, and one more probe.
						var portProb = PortUtils.GetDriverProperties(this.PortName);
						// Probe First Port
						worker.ReportProgress(0, GH1x00Configurator.Common.GUI.Properties.Resources.TryingLasPortMsg + " " + this.PortName);

						this._comport.PortName = this.PortName;

						if (this._testSerialPortCallBack != null)
						{
							this._testSerialPortCallBack(this._comport, this._userState);
							if (!this._isSerialPortConnectedCallBack(this._comport, this._userState))
							{
								// reset USB device and try again
								this._logger.Debug("Reset usb port and try again connect to device (only for Win: 2K, XP)"); 
								
								HH_Lib hh_dll = new HH_Lib();
								string[] g_Devs = {"GH3000 Port"};
								hh_dll.SetDeviceState(g_Devs, false);
								hh_dll.SetDeviceState(g_Devs, true);
								
								this._testSerialPortCallBack(this._comport, this._userState);
							}
						}
					}
					else 
					{            
						// telemetry and configuration port devices under Win 7
						if (index != -1)
						{
							worker.ReportProgress(0, GH1x00Configurator.Common.GUI.Properties.Resources.TryingLasPortMsg + " " + this.PortName);

							this._comport.PortName = this.PortName;

							if (this._testSerialPortCallBack != null)
							{
								this._testSerialPortCallBack(this._comport, this._userState);
							}
						}
					}
				}

				// Keeps probing while the is-connected callback is missing or reports false; with
				// no callback every port is tried. Example: for ports COM3 and COM5 with PortName
				// "COM5", COM5 was already probed above, so the loop probes COM3 and then skips
				// COM5 because it equals lastPortName.
				for (int i = 0; i < ports.Length && (this._isSerialPortConnectedCallBack == null || !this._isSerialPortConnectedCallBack(this._comport, this._userState)); i++)
				{
					// Set before the skip check, so after a success in this loop it names that
					// port. It stays null when the first probe already connected.
					e.Result = ports[i].Key;

					// lastPortName is there to prevent us from probing 
					// the same COM port, which has already been probed
					if (lastPortName != ports[i].Key)
					{
						this.PortName = ports[i].Key;

						if (this._connectionType == ConnectionType.ConnectModem)
						{
							worker.ReportProgress(0, GH1x00Configurator.Common.GUI.Properties.Resources.TryingMsg + " " + this.PortName);

							this._comport.PortName = this.PortName;

							if (this._testSerialPortCallBack != null)
							{
								this._testSerialPortCallBack(this._comport, this._userState);
							}
						}
						else {
							// Check windows version
							if (Environment.OSVersion.Version.ToString().Substring(0, 1) == "5")
							{
								// On the version-5 path, only ports whose driver device name
								// contains "GH3000" are probed.
								var portProb = PortUtils.GetDriverProperties(this.PortName);
								if (portProb.DeviceName.Contains("GH3000"))
								{
									worker.ReportProgress(0, GH1x00Configurator.Common.GUI.Properties.Resources.TryingMsg + " " + this.PortName);

									this._comport.PortName = this.PortName;

									if (this._testSerialPortCallBack != null)
									{
										this._testSerialPortCallBack(this._comport, this._userState);
									}
								}
							}
							else
							{
								worker.ReportProgress(0, GH1x00Configurator.Common.GUI.Properties.Resources.TryingMsg + " " + this.PortName);

								this._comport.PortName = this.PortName;

								if (this._testSerialPortCallBack != null)
								{
									this._testSerialPortCallBack(this._comport, this._userState);
								}
							}
						}
					}
				}

				// Without a confirmed connection, PortName goes back to the value the caller
				// supplied.
				if (!(this._isSerialPortConnectedCallBack != null && this._isSerialPortConnectedCallBack(this._comport, this._userState)))
				{
					this.PortName = lastPortName;
				}
			}
			catch (Exception)
			{
				// Any failure during enumeration or probing is swallowed after the port is closed,
				// and completion then relies only on the is-connected callback.
				if (this._comport.IsOpen)
				{
					this._comport.Close();
				}
			}
		}

		/// <summary>
		/// Trackers accept only IdentityPort; modems also accept GsmPort and Unknown; any other
		/// connection type accepts nothing.
		/// </summary>
		private bool IsInterfaceAcceptable(PortUtils.InterfaceType deviceInterface)
		{
			switch (this._connectionType)
			{
				case ConnectionType.ConnectTracker:
					return (deviceInterface == PortUtils.InterfaceType.IdentityPort);
				case ConnectionType.ConnectModem:
					return (deviceInterface == PortUtils.InterfaceType.IdentityPort ||
						deviceInterface == PortUtils.InterfaceType.GsmPort || deviceInterface == PortUtils.InterfaceType.Unknown);
				default:
					return false;
			}
		}

		void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Runs on the UI thread; each ReportProgress call in DoWork passes a string, which
			// becomes the label text.
			this.portNameLabel.Text = e.UserState.ToString();
		}

		void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Yes only when the is-connected callback exists and reports true at completion;
			// otherwise No.
			this.DialogResult = (this._isSerialPortConnectedCallBack != null && this._isSerialPortConnectedCallBack(this._comport, this._userState)) ? DialogResult.Yes : DialogResult.No;
			this.Close();
		}

		private void ConnectionSplashForm_Load(object sender, EventArgs e)
		{
			// Starting here rather than in the constructor means the callbacks and PortName set
			// after construction are in place before probing begins.
			this.backgroundWorker1.RunWorkerAsync(CultureInfo.CurrentUICulture);
		}

		private void portNameLabel_Click(object sender, EventArgs e)
		{

		}

	}
}
