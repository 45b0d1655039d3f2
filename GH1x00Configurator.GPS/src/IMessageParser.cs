using System;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol {
  /// <summary>
  /// Defines an interface for a message parser.
  /// </summary>
  public interface IMessageParser {
    /// <summary>
    /// Parse a message.
    /// </summary>
    /// <param name="input">Input string (message) to be parsed.</param>
    /// <returns>IResponseMessage object containing a message returned by GH1x00</returns>
    IResponseMessage ParseMessage(String input);
  }
}
