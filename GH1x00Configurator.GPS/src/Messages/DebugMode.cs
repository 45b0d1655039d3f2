namespace GH1x00Configurator.GPS.Protocol.Messages {
  /// <summary>
  /// Defines the GH1x00 debug mode for sending NMEA sentences through debug port.
  /// </summary>
  public enum DebugMode {
    /// <summary>
    /// Do not send NMEA sentences through debug port.
    /// </summary>
    Off = 0,

    /// <summary>
    /// Send GGA, RMC, VTG and GSA NMEASentences through debug port.
    /// </summary>
    On
  }
}
