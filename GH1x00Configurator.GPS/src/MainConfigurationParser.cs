/*
 * Builds one collection from three sub-parsers run over the same reply: the main and SND sections
 * each add one config message, then each message of the request section's collection is appended,
 * in that order. A reply without "OK\r" returns null. A section that fails to parse throws
 * NotSupportedException, so a partial collection is not returned.
 */
using System;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    public class MainConfigurationParser : IMessageParser
    {
        /// <summary>
        /// Parses the message.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns></returns>
        public IResponseMessage ParseMessage(string input)
        {
            if(!input.Contains("OK\r")) // error received
            {
                return null;
            }

            var collection = new DefaultConfigResponseMessageCollection();
            // The "as" cast turns a result of an unexpected type into null as well, so a wrong
            // type also ends in NotSupportedException.
            IConfigResponseMessage main = MessageParser<MainMainParser>.ParseMessage(input) as IConfigResponseMessage;
            if (main == null)
                throw new NotSupportedException();
            collection.Add(main);
            IConfigResponseMessage snd = MessageParser<MainSndParser>.ParseMessage(input) as IConfigResponseMessage;
            if (snd == null)
                throw new NotSupportedException();
            collection.Add(snd);
            IConfigResposeMessageCollection rqst = MessageParser<MainRqstParser>.ParseMessage(input) as IConfigResposeMessageCollection;
            if (rqst == null)
                throw new NotSupportedException();
            foreach (IConfigResponseMessage message in rqst)
            {
                collection.Add(message);
            }

            return collection;
        }
    }
}
