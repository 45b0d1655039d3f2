/*
 * Builds the fixed "#FORMAT" command ending in a carriage return, using invariant culture
 * formatting throughout.
 */
using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    internal class FormatRequestMessage : IRequestMessage
    {
        public string Request
        {
            get { return String.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", "#", "FORMAT", "\r"); }
        }
    }
}
