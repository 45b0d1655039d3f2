/*
 * Builds "#GET:CFG" followed directly by the configuration number and a carriage return, e.g. 2
 * gives "#GET:CFG2\r"; invariant culture keeps the digits plain.
 */
using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    public class GetCfgRequestMessage : IRequestMessage
    {
        private readonly int _number;
        public GetCfgRequestMessage(int number)
        {
            _number = number;
        }
        public string Request { get { return String.Format(CultureInfo.InvariantCulture, "{0}GET:CFG{1}{2}", "#", _number, "\r"); } }
    }
}
