using System;
using System.Data;
using System.ComponentModel;
using GH1x00Configurator.Common.TrackLog.Data;

namespace GH1x00Configurator.GPS {
  /// <summary>
  /// Represents the method that handles a track log progress changed event.
  /// </summary>
  /// <param name="sender">The source of the event.</param>
  /// <param name="e">A TrackLogProgressChangedEventArgs that contains the event data.</param>
  public delegate void TrackLogProgressChangedEventHandler(object sender, TrackLogProgressChangedEventArgs e);

  /// <summary>
  /// Represents the method that handles a track log read completed event.
  /// </summary>
  /// <param name="sender">The source of the event.</param>
  /// <param name="e">A TrackLogCompletedEventArgs that contains the event data.</param>
  public delegate void TrackLogCompletedEventHandler(object sender, TrackLogCompletedEventArgs e);

  /// <summary>
  /// Represents the method that handles a track log progress update event.
  /// </summary>
  /// <param name="sender">The source of the event.</param>
  /// <param name="e">A TrackLogProgressUpdateEventArgs containing the event data (percent completed and status at the moment).</param>
  public delegate void TrackLogProgressUpdateEventHandler(object sender, TrackLogProgressUpdateEventArgs e);


  /// <summary>
  /// Represents the progress event, and gives updates on GPS entries read.
  /// </summary>
  public sealed class TrackLogProgressChangedEventArgs : EventArgs {
    private int gpsEntryCount;
    
    /// <summary>
    /// The count is the total read so far, not the number added since the last event.
    /// </summary>
    public TrackLogProgressChangedEventArgs(int gpsEntryCount) {
      this.gpsEntryCount = gpsEntryCount;
    }

    /// <summary>
    /// The number of GPS entries read at the moment.
    /// </summary>
    public int GPSEntryCount {
      get {
        return gpsEntryCount;
      }
    }
  }

  /// <summary>
  /// Represents result of asynchronous track log read operation.
  /// </summary>
  public sealed class TrackLogCompletedEventArgs : AsyncCompletedEventArgs {
    TrackLogHeader _header;
    DataTable _data;

    /// <summary>
    /// Initializes a new instance of the TrackLogCompletedEventArgs class.
    /// </summary>
    /// <param name="header">Contains track log header information.</param>
    /// <param name="data">Contains track log data.</param>
    /// <param name="error">Contains error information.</param>
    public TrackLogCompletedEventArgs(TrackLogHeader header, DataTable data, Exception error, Boolean cancelled, Object userState)
      : base(error, cancelled, userState) {
        _header = header;
        _data = data;
    }

    /// <summary>
    /// Contains track log header information.
    /// </summary>
    public TrackLogHeader Header {
      get {
        // Throws the stored error (wrapped) when the read failed, or InvalidOperationException
        // when it was cancelled, so Header is only readable after a successful read.
        RaiseExceptionIfNecessary();
        return _header;
      }
    }

    public DataTable Data {
      get {
        // Same rule as Header: check Error and Cancelled before reading Data, or this getter
        // throws.
        RaiseExceptionIfNecessary();
        return _data;
      }
    }
  }

  /// <summary>
  /// Represents the parameters for event that reports progress of an ongoing operation as percent of completeness and status of that operation.
  /// </summary>
  public sealed class TrackLogProgressUpdateEventArgs : EventArgs {
    private int prctv;
    private String statusv;

    /// <summary>
    /// Percent and status are stored without any check, so a value outside 0 to 100 or a null
    /// status reaches handlers unchanged.
    /// </summary>
    public TrackLogProgressUpdateEventArgs(int prctVal, String statusVal) : base() {
      prctv = prctVal;
      statusv = statusVal;
    }

    /// <summary>
    /// Gets attribute containing percent completed of an operation.
    /// </summary>
    public int prct {
      get { return prctv; }
    }

    /// <summary>
    /// Gets attribute containing current status (for example, current file opreation and file name).
    /// </summary>
    public String stat {
      get { return statusv; }
    }
  }
}
