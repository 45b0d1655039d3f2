using System;

namespace GH1x00Configurator.GPS.Protocol.Messages {
  /// <summary>
  /// Defines an interface for a request message object to access.
  /// </summary>
  public interface IRequestMessage {
    /// <summary>
    /// Gets message body.
    /// </summary>
    String Request { get; }
  }
}
