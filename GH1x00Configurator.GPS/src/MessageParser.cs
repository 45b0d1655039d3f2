using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Runs parser T over an input.
    /// </summary>
    internal static class MessageParser<T> where T : IMessageParser, new()
    {
        public static IResponseMessage ParseMessage(string input)
        {
            return new T().ParseMessage(input);
        }
    }
}
