using System;
using System.Windows.Forms;

namespace GH1x00Configurator.GPS {
  /// <summary>
  /// SIM card status enumeration.
  /// </summary>
  public enum SimStatus {
    /// <summary>
    /// SIM card is ready for service.
    /// </summary>
    Ready = 0,

    /// <summary>
    /// SIM card is PIN protected and pin code must be entered before service can be used.
    /// </summary>
    NeedPin = 1,

    /// <summary>
    /// SIM card is PUK protected and pin code must be entered before service can be used.
    /// </summary>
    /// <remarks>If card is in this status, then PIN was entered incorrect more times than allowed.</remarks>
    NeedPuk = 2,

    /// <summary>
    /// SIM card requires PIN 2 code.
    /// </summary>
    NeedPin2 = 3,

    /// <summary>
    /// SIM card requires PUK 2 code.
    /// </summary>
    /// <remarks>PIN 2 code was entered incorrect more times than allowed.</remarks>
    NeedPuk2 = 4,

    /// <summary>
    /// No SIM card is present or SIM card status can't be determined.
    /// </summary>
    Undefined = 5
  }

  /// <summary>
  /// GH1x00 PIN status enumeration.
  /// </summary>
  public enum GHPinStatus {
    /// <summary>
    /// PIN status could not be determined.
    /// </summary>
    Undefined = 0,

    /// <summary>
    /// SIM card is ready for service.
    /// </summary>
    Ready,

    /// <summary>
    /// The device requires that a PIN code be entered.
    /// </summary>
    WaitingForPin,

    /// <summary>
    /// The device requires that a PUK code be entered.
    /// </summary>
    WaitingForPuk,
  }

  /// <summary>
  /// Operation status enumeration.
  /// </summary>
  [Flags]
  public enum OpCompletionStatus {
    /// <summary>
    /// Operation was completed successfully.
    /// </summary>
    OK = 1,

    /// <summary>
    /// Operation was completed with error.
    /// </summary>
    ERROR = 2,

    /// <summary>
    /// Operation was either a batch operation and some of its commands completed successfully, while some did not complete succsessfully. Or, it was a successfull operation, but there were errors in reported values.
    /// </summary>
    OKWITHERRORS = 3,

    /// <summary>
    /// No response from device.
    /// </summary>
    NORESPONSE = 4,
  }

  /// <summary>
  /// Represents SIM card and network status.
  /// </summary>
  public class Status {
    private SimStatus _simStatus;
    private GSM.NetworkRegistrationStatus _netStatus;
    private String _gsmSignal;
    private String _gsmOperator;

    /// <summary>
    /// Internal so that only this assembly builds a Status; the fields are set once here and never
    /// changed afterwards.
    /// </summary>
    internal Status(int simStatus, int netStatus, String gsmSignal, String gsmOperator) {
      // Enum.ToObject does not check the value, so a code outside SimStatus (say 9) is stored as
      // is rather than mapped to Undefined or rejected.
      _simStatus = (SimStatus)Enum.ToObject(typeof(SimStatus), simStatus);
      // Any integer is accepted here as well, so callers comparing NetworkStatus should allow for
      // values that match no named member.
      _netStatus = (GSM.NetworkRegistrationStatus)Enum.ToObject(typeof(GSM.NetworkRegistrationStatus), netStatus);
      // Signal and operator text are stored unchanged; null or empty input passes straight through
      // to the getters.
      _gsmSignal = gsmSignal;
      _gsmOperator = gsmOperator;
    }

    /// <summary>
    /// The SIM card status.
    /// </summary>
    public SimStatus SimStatus {
      get { return _simStatus; }
    }

    /// <summary>
    /// The network status.
    /// </summary>
    public GSM.NetworkRegistrationStatus NetworkStatus {
      get { return _netStatus; }
    }

    /// <summary>
    /// Strength of GSM signal.
    /// </summary>
    public String GSMSignal {
      get { return _gsmSignal; }
    }

    /// <summary>
    /// The GSM operator which provides service.
    /// </summary>
    public String GSMOperator {
      get { return _gsmOperator; }
    }
  }
}
