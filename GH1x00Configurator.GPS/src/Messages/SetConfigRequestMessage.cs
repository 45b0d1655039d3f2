/*
 * Wraps a ConfigMessage as a request whose text is that message's ToString result, computed on
 * each read of Request rather than stored.
 */
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    internal class SetConfigRequestMessage : IRequestMessage
    {
        readonly ConfigMessage _wrappee;

        public SetConfigRequestMessage(ConfigMessage message)
        {
            _wrappee = message;
        }
        
        public string Request
        {
            get
            {
                return _wrappee.ToString();
            }
        }
    }
}
