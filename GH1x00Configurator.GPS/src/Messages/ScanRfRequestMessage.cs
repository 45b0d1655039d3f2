/*
 * Builds "SCAN_RF" plus a carriage return, without the leading "#" used by the other
 * String.Format-built requests here.
 */
using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    internal class ScanRfRequestMessage : IRequestMessage
    {
        public string Request
        {
            get { return String.Format(CultureInfo.InvariantCulture, "{0}{1}", "SCAN_RF", "\r"); }
        }
    }
}
