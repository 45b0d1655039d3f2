using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol.Messages {
  /// <summary>
  /// Defines an interface for a configuration response message collection object to access.
  /// </summary>
  public interface IConfigResposeMessageCollection : IResponseMessage, System.Collections.Generic.IEnumerable<IConfigResponseMessage> {
    /// <summary>
    /// Gets ConfigMessages object.
    /// </summary>
    ConfigMessages ConfigurationMessages { get; }
  }
}
