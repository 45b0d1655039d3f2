/*
 * Uploads a file to the GPS device over the shared serial port using YModem and shows progress in
 * a splash form. OnLoad only builds the transfer as a delegate. OnShown starts it on a pool thread
 * with the UI culture, and Callback then marshals CloseAndReport to the UI thread. The worker
 * sends a start command, then the first packet, the middle packets, a 0x04 byte and the last
 * packet. After each write it polls the static buffer until the expected reply arrives or a
 * timeout passes. Any failure is kept in _error and shown in a message box just before the form
 * closes.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.GPS;
using GH1x00Configurator.GPS.Protocol;
using GH1x00Configurator.GPS.Protocol.SerialPort;
using GH1x00Configurator.GPS.Protocol.YModem;
using Jalterex.Logging;

#endregion

namespace GH1x00Configurator.GUI
{
    /// <summary>
    /// Meant to be built with the path constructor, since the worker reads its packets from
    /// fileName.
    /// </summary>
    public class SplashSendAGPS : AsyncOpSplashForm
    {
        private delegate void SetProgressDelegate(int progress);

        private string fileName;
        private Dictionary<string, Common.Plugins.PluginsUserControl> menuItems;

        private ILog _logger;
        private WaitCallback _waitCallback;
        /// <summary>
        /// Set only by the worker's catch block, and read by CloseAndReport after the worker has
        /// ended.
        /// </summary>
        private Exception _error;
        private IContainer components;
        /// <summary>
        /// The serial port of the GpsSerialPort singleton, taken once when this type is first used.
        /// Every read and write of the transfer goes through it.
        /// </summary>
        private static readonly System.IO.Ports.SerialPort comport = GpsSerialPort.Instance.SerialPort;
        /// <summary>
        /// Static receive buffer filled by FillBuffer. The worker empties it before each write, so
        /// an earlier reply cannot satisfy the next wait.
        /// </summary>
        private static StringBuilder _buffer;

        public SplashSendAGPS()
        {
            InitializeComponent();
            _logger = LogManager.GetLogger(GetType());
        }

        public SplashSendAGPS(string path)
            : this()
        {
            fileName = path;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs on a pool thread. Each wait loop polls FillBuffer until
            // ConfigConstants.WaitYModemPacketTimeout passes, timed afresh from the write just
            // before it.
            _waitCallback = delegate(object state)
            {
                // Takes the UI culture passed in from OnShown, so resources looked up on this
                // thread match the form's language.
                Thread.CurrentThread.CurrentUICulture = (CultureInfo)state;
                try
                {
                    this.SetProgress(0);

                    // Replies searched for in the text read back. ACK followed by C is expected
                    // after the first packet and after the 0x04 byte. A plain ACK is expected
                    // after each data packet and after the last packet.
                    string ACK = Encoding.ASCII.GetString(new byte[] { 0x06 });
                    string ACKC = Encoding.ASCII.GetString(new byte[] { 0x06, 0x43 });
                    string C = Encoding.ASCII.GetString(new byte[] { 0x43 });

                    _buffer = new StringBuilder();

                    // Packet 0 opens the transfer and packet Count-1 is sent last. Indices 1 to
                    // Count-3 are sent in the loop below.
                    IList<Packet> packetsAskForStart = new PacketBuilder().BuildFromFile(fileName);
                    int packetsCount = packetsAskForStart.Count;

                    bool hasStart = false;
                    DateTime now = DateTime.Now;
                    TimeSpan time = new TimeSpan();

                    // Marks the port as taken by this transfer. Each timeout path clears the flag
                    // before throwing.
                    GpsSerialPort.Instance.WaitingForData = true;
                    // Asks the device to start receiving, then gives it one second to answer with
                    // C.
                    comport.Write(string.Format("YMODEM_SEND{0}", "\r"));
                    Thread.Sleep(1000);
                    FillBuffer();
                    hasStart = _buffer.ToString().Contains(C);

                    // Without a C the flag is cleared, but the first packet is still written and
                    // its reply still awaited.
                    if (!hasStart)
                    {
                        GpsSerialPort.Instance.WaitingForData = false;
                    }
                    // Drops the start reply so the wait below sees only what the first packet
                    // brings back.
                    _buffer.Remove(0, _buffer.Length);
                    comport.Write(packetsAskForStart[0].Buffer, 0, packetsAskForStart[0].Buffer.Length);

                    bool hasACK = false;
                    now = DateTime.Now;
                    time = new TimeSpan();

                    do
                    {
                        FillBuffer();
                        hasACK = _buffer.ToString().Contains(ACKC);
                        time = DateTime.Now.Subtract(now);
                    }
                    while (!hasACK && time.TotalMilliseconds < ConfigConstants.WaitYModemPacketTimeout);


                    if (!hasACK)
                    {
                        FillBuffer();
                        GpsSerialPort.Instance.WaitingForData = false;
                        throw new TimeoutException("The device did not respond.");
                    }
                    int i;

                    // Sends data packets 1 through Count-3, one at a time, each waiting for its
                    // own ACK.
                    for (i = 1; i < packetsAskForStart.Count - 2; i++)
                    {
                        // Progress over the data packets. With 12 packets the divisor is 10, so
                        // i=1 gives 10 and i=9 gives 90.
                        this.SetProgress((int)((i * 100.0) / (packetsAskForStart.Count -2)));
                        _buffer.Remove(0, _buffer.Length);
                        comport.Write(packetsAskForStart[i].Buffer, 0, packetsAskForStart[i].Buffer.Length);

                        now = DateTime.Now;
                        time = new TimeSpan();

		                do
		                {
                            FillBuffer();
                            hasACK = _buffer.ToString().Contains(ACK);
                            time = DateTime.Now.Subtract(now);
                        } while (!hasACK && time.TotalMilliseconds < ConfigConstants.WaitYModemPacketTimeout);

		                if (!hasACK)
                        {
                            GpsSerialPort.Instance.WaitingForData = false;
                            throw new TimeoutException("The device did not respond.");
                        }
		            }
		            _buffer.Remove(0, _buffer.Length);
                    // Writes the single byte 0x04 after the data packets. The device must answer
                    // with ACK followed by C.
                    comport.Write(Encoding.ASCII.GetString(new byte[] { 0x04 }));

                    now = DateTime.Now;
                    time = new TimeSpan();

		            do
		            {
                        FillBuffer();
                        hasACK = _buffer.ToString().Contains(ACKC);
                        time = DateTime.Now.Subtract(now);
                    } while (!hasACK && time.TotalMilliseconds < ConfigConstants.WaitYModemPacketTimeout);

		            if (!hasACK)
                    {
                        GpsSerialPort.Instance.WaitingForData = false;
                        throw new TimeoutException("The device did not respond.");
                    }
		            _buffer.Remove(0, _buffer.Length);
                    // Sends the final packet of the list and waits for a plain ACK.
                    comport.Write(packetsAskForStart[packetsCount - 1].Buffer, 0, packetsAskForStart[packetsCount - 1].Buffer.Length);

                    now = DateTime.Now;
                    time = new TimeSpan();

		            do
		            {
                        FillBuffer();
                        hasACK = _buffer.ToString().Contains(ACK);
                        time = DateTime.Now.Subtract(now);
                    } while (!hasACK && time.TotalMilliseconds < ConfigConstants.WaitYModemPacketTimeout);


		            if (!hasACK)
                    {
                        GpsSerialPort.Instance.WaitingForData = false;
                        throw new TimeoutException("The device did not respond.");
                    }

                    // Reached only when every reply has arrived. Frees the port flag for normal
                    // use.
                    GpsSerialPort.Instance.WaitingForData = false;
                }
                catch (Exception exception)
                {
                    // Stored in _error; Callback shows it and closes the form.
                    _error = exception;
                }
            };
            SetProgress(100);
        }

        /// <summary>
        /// Appends whatever text the port has waiting, without blocking. Read errors are swallowed
        /// so the caller's loop keeps polling until its timeout.
        /// </summary>
        static void FillBuffer()
        {
            try
            {
                if (comport.BytesToRead > 0)
                {
                    _buffer.Append(comport.ReadExisting());
                }
            }
            catch (Exception)
            {
            }

        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Delegate BeginInvoke runs the transfer on a thread-pool thread, with the current UI
            // culture as its state; Callback runs when it ends. Starting here instead of in OnLoad
            // means the form and its handle exist before the worker posts progress to it.
            _waitCallback.BeginInvoke(CultureInfo.CurrentUICulture, Callback, null);
        }

        private void SetProgress(int progress)
        {
            // Called from the worker thread, so the update is posted to the UI thread instead of
            // touching ProgressBar there.
            if (InvokeRequired)
            {
                this.BeginInvoke(new SetProgressDelegate(SetProgress), progress);
                return;
            }
            ProgressBar.Value = progress;
        }

        /// <summary>
        /// Runs on the pool thread, so the report and Close are marshalled to the UI thread.
        /// </summary>
        private void Callback(IAsyncResult asyncResult)
        {
            var method = new MethodInvoker(CloseAndReport);
            if (InvokeRequired)
            {
                this.BeginInvoke(method);
                return;
            }
            method();
        }

        private void CloseAndReport()
        {
            // Shows the stored failure under the form's caption before closing. A successful
            // transfer closes silently.
            if (_error != null)
            {
                MessageBox.Show(this, _error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashSendAGPS));
            this.SuspendLayout();
            // 
            // Label
            // 
            resources.ApplyResources(this.Label, "Label");
            // 
            // ProgressBar
            // 
            resources.ApplyResources(this.ProgressBar, "ProgressBar");
            // 
            // SplashSendAGPS
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "SplashSendAGPS";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    } ;
}
