using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol.Messages {
  /// <summary>
  /// Defines an interface for a configuration response message object to access.
  /// </summary>
  public interface IConfigResponseMessage : IResponseMessage {
    /// <summary>
    /// Gets ConfigMessage object.
    /// </summary>
    ConfigMessage ConfigurationMessage { get; }
  }
}
