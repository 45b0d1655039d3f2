/*
 * Builds the fixed "#DEFAULT" command terminated by a carriage return, formatted independently of
 * the current culture.
 */
using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    internal class ResetRequestMessage : IRequestMessage
    {
        public string Request
        {
            get { return String.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", "#", "DEFAULT", "\r"); }
        }
    }
}
