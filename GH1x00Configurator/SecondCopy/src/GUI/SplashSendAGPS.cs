/*
 * Sends a file to the GPS device over the shared serial port as YModem packets while this splash
 * form shows progress. OnLoad builds a worker delegate and OnShown starts it on a thread-pool
 * thread, passing the UI culture. The worker sends a start command, then the header packet, then
 * the data packets, then EOT and then the final packet. After each write it polls the port into a
 * static buffer until the expected reply appears or a timeout passes. Progress is marshalled back
 * through SetProgress. When the worker finishes, Callback moves to the UI thread and
 * CloseAndReport shows any stored error and closes the form.
 */
#region

using System;
using System.ComponentModel;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GH1x00Configurator.Common.GUI;

using GH1x00Configurator.GPS.Protocol.YModem;
using Jalterex.Logging;
using GH1x00Configurator.GPS;

#endregion

namespace GH1x00Configurator.GUI
{
  /// <summary>
  /// Splash form that runs one file transfer and closes itself when the transfer ends.
  /// </summary>
  public class SplashSendAGPS : AsyncOpSplashForm
  {
    /// <summary>
    /// Path given to PacketBuilder.BuildFromFile by the worker; set only by the path constructor.
    /// </summary>
    private string fileName;

    /// <summary>
    /// Static, so it is read from the GpsSerialPort singleton once, when the type is first used,
    /// and all instances share that port object.
    /// </summary>
    private static SerialPort comport = GpsSerialPort.Instance.SerialPort;

    /// <summary>
    /// Lets SetProgress call itself again on the UI thread.
    /// </summary>
    private delegate void SetProgressDelegate(int progress);

    private System.Collections.Generic.Dictionary<string, GH1x00Configurator.Common.Plugins.PluginsUserControl> menuItems;
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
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
    #endregion
    private System.ComponentModel.IContainer components = null;

    private Jalterex.Logging.ILog _logger;
    /// <summary>
    /// Assigned in OnLoad and invoked in OnShown, so OnLoad must have run before the form is shown.
    /// </summary>
    private WaitCallback _waitCallback;
    /// <summary>
    /// Written on the worker thread and read on the UI thread by CloseAndReport, which runs only
    /// after the worker has returned.
    /// </summary>
    private Exception _error;

    public SplashSendAGPS()
    {
      InitializeComponent();
      // The logger is keyed by the runtime type, so a derived form logs under its own name.
      _logger = LogManager.GetLogger(GetType());
    }

    public SplashSendAGPS(string path)
      : this()
    {
      // Chains to the parameterless constructor first, so the designer layout and the logger exist
      // before the path is stored.
      fileName = path;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      _waitCallback = delegate(object state)
                        {
                                  // OnShown passes CultureInfo.CurrentUICulture as state, so
                                  // resource lookups on this thread use the same language as the
                                  // UI thread.
                                  Thread.CurrentThread.CurrentUICulture = state as CultureInfo;
                                  try
                                  {
                                    SetProgress(0);
                                    string ACK = Encoding.ASCII.GetString(new byte[] { (byte)YModemHeaderType.ACK });
                                    // Two-character reply expected after both the header packet
                                    // and EOT: ACK immediately followed by C.
                                    string ACK_C = Encoding.ASCII.GetString(new byte[] { (byte)YModemHeaderType.ACK, (byte)YModemHeaderType.C });
                                    string C = new string('C', ConfigConstants.WaitUARTBootModeTimeout / 1000 - 1);
                                    string c = Encoding.ASCII.GetString(new byte[] { (byte)YModemHeaderType.C });

                                    // A new buffer for each transfer; it is static because
                                    // FillBuffer is a static method that appends to it.
                                    _buffer = new StringBuilder();
                                    System.Collections.Generic.IList<Packet> packets = PacketBuilder.BuildFromFile(fileName);
                                    int packetsLength = packets.Count;
                                     

                                    // Set before the start command and cleared on each timeout and
                                    // after the final ACK.
                                    GpsSerialPort.Instance.WaitingForData = true;
                                    comport.Write(string.Format("YMODEM_SEND{0}", "\r"));
                                    System.Threading.Thread.Sleep(1000);//wait until device initializes
                                    //on first request device returns "CCC". The first "C" will be invalid
                                    bool first_c_response = false;
                                    DateTime started = DateTime.Now;
                                    TimeSpan timeout = new TimeSpan();
                                    // Only one poll after the one-second wait, with no retry loop,
                                    // decides whether a C has arrived.
                                    FillBuffer();
                                    first_c_response = (_buffer.ToString().Contains(c));
                                    if (!first_c_response)
                                    {
                                      GpsSerialPort.Instance.WaitingForData = false;
                                    }
                                    // Clearing before each write makes the following Contains
                                    // check see only replies received after that write.
                                    _buffer.Remove(0, _buffer.Length);
                                    comport.Write(packets[0].Buffer, 0, packets[0].Buffer.Length);//Initialization Packet
                                    bool first_ack_response = false;
                                    started = DateTime.Now;
                                    timeout = new TimeSpan();
                                    // Polls in a busy loop with no sleep until the reply appears
                                    // or WaitYModemPacketTimeout milliseconds have passed since
                                    // started.
                                    do
                                    {
                                      FillBuffer();
                                      first_ack_response = (_buffer.ToString().Contains(ACK_C));
                                      timeout = DateTime.Now.Subtract(started);
                                    } while ((!first_ack_response) && (timeout.TotalMilliseconds < ConfigConstants.WaitYModemPacketTimeout));
                                    // A timeout clears WaitingForData and ends the transfer.
                                    if (!first_ack_response)
                                    {
                                      // One more read after the timeout takes in any late bytes
                                      // before the exception is thrown.
                                      FillBuffer();
                                      GpsSerialPort.Instance.WaitingForData = false;
                                      throw new TimeoutException();
                                    }
                                    // Index 0 was the header packet and the last packet goes after
                                    // EOT, so this loop sends only the packets between them.
                                    // Progress uses Count - 2 as its base: with 12 packets, i =
                                    // 1..9 gives 10, 20, ..., 90.
                                    for (int i = 1; i < packets.Count - 2; i++)
                                    {
                                      // Progress is set before packet i is written, so the bar
                                      // shows the step in progress and not the one just
                                      // acknowledged.
                                      SetProgress((int)(i * 100d / (packets.Count - 2)));
                                      _buffer.Remove(0, _buffer.Length);
                                      comport.Write(packets[i].Buffer, 0, packets[i].Buffer.Length);
                                      bool ack_response = false;
                                      started = DateTime.Now;
                                      timeout = new TimeSpan();
                                      do
                                      {
                                        FillBuffer();
                                        // Because the check searches the accumulated text, it
                                        // still matches an ACK that arrives split across several
                                        // reads.
                                        ack_response = (_buffer.ToString().Contains(ACK));
                                        timeout = DateTime.Now.Subtract(started);
                                      } while ((!ack_response) && (timeout.TotalMilliseconds < ConfigConstants.WaitYModemPacketTimeout));
                                      if (!ack_response)
                                      {
                                        GpsSerialPort.Instance.WaitingForData = false;
                                        throw new TimeoutException();
                                      }

                                    }

                                    //Send EOT
                                    _buffer.Remove(0, _buffer.Length);
                                    // EOT is written as a one-character string, so the port's text
                                    // encoding turns it into bytes.
                                    comport.Write(Encoding.ASCII.GetString(new byte[] { (byte)YModemHeaderType.EOT }));
                                    bool c_ack_response = false;
                                    started = DateTime.Now;
                                    timeout = new TimeSpan();
                                    do
                                    {
                                      FillBuffer();
                                      c_ack_response = (_buffer.ToString().Contains(ACK_C));
                                      timeout = DateTime.Now.Subtract(started);
                                    } while ((!c_ack_response) && (timeout.TotalMilliseconds < ConfigConstants.WaitYModemPacketTimeout));
                                    if (!c_ack_response)
                                    {
                                      GpsSerialPort.Instance.WaitingForData = false;
                                      throw new TimeoutException();
                                    }
                                    
                                    
                                    _buffer.Remove(0, _buffer.Length);
                                    // The last packet is sent only after the device has answered
                                    // EOT with ACK and C.
                                    comport.Write(packets[packetsLength - 1].Buffer, 0, packets[packetsLength - 1].Buffer.Length);
                                    bool last_ack_response = false;
                                    started = DateTime.Now;
                                    timeout = new TimeSpan();
                                    do
                                    {
                                      FillBuffer();
                                      last_ack_response = (_buffer.ToString().Contains(ACK));
                                      timeout = DateTime.Now.Subtract(started);
                                    } while ((!last_ack_response) && (timeout.TotalMilliseconds < ConfigConstants.WaitYModemPacketTimeout));
                                    if (!last_ack_response)
                                    {
                                      GpsSerialPort.Instance.WaitingForData = false;
                                      throw new TimeoutException();
                                    }

                                    // Cleared once the device has acknowledged every packet.
                                    GpsSerialPort.Instance.WaitingForData = false;
                                  }
                                  catch (Exception ex)
                                  {
                                    // Shown when Callback closes the form, so a failure does not
                                    // leave the window open.
                                    _error = ex;
                                  }
                                  
                      };
      // Runs on the UI thread before the worker starts in OnShown; the worker's first call,
      // SetProgress(0), then resets the bar.
      SetProgress(100);
    }
    static StringBuilder _buffer;//here information from device is stored
    /// <summary>
    /// Appends whatever text is waiting on the port. Any exception from the read is ignored, so a
    /// failed poll adds nothing and the caller's wait loop continues until its timeout.
    /// </summary>
    private static void FillBuffer()
    {
      try
      {
        if (comport.BytesToRead > 0)
          _buffer.Append(comport.ReadExisting());
      }
      catch (Exception)
      {
      }
    }
    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);

      // Runs the worker on a thread-pool thread and calls Callback on that thread when it returns.
      // The worker catches its own exceptions, so Callback runs on success and on failure.
      IAsyncResult result = _waitCallback.BeginInvoke(CultureInfo.CurrentUICulture, Callback, null);
    }

    #region Private methods
    private void SetProgress(int progress)
    {
      // The worker calls this from a background thread, so the update is queued to the UI thread
      // without waiting for it.
      if (InvokeRequired)
      {
        BeginInvoke(new SetProgressDelegate(SetProgress), new object[] { progress });
        return;
      }

      ProgressBar.Value = progress;
    }

    private void Callback(IAsyncResult asyncResult)
    {
      MethodInvoker methodInvoker = new MethodInvoker(this.CloseAndReport);

      // Callback runs on the worker's thread, so closing the form is queued to the UI thread.
      if (InvokeRequired)
      {
        BeginInvoke(methodInvoker);

        return;
      }

      methodInvoker();
    }

    private void CloseAndReport()
    {
      // A null value means the worker finished without an exception, so the form closes without a
      // message.
      if (_error != null)
      {
        MessageBox.Show(this, _error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      Close();
    }
    #endregion


  }
}
