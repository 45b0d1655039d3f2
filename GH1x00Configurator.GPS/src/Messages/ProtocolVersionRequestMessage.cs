/*
 * Builds the fixed protocol version query "#GET:PROTOCOL" ending in a carriage return, with
 * invariant culture formatting.
 */
using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    internal class ProtocolVersionRequestMessage : IRequestMessage
    {
        public string Request
        {
            get { return String.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}", "#", "GET", ":PROTOCOL", "\r"); }
        }
    }
}
