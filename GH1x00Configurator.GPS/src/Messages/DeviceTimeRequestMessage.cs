/*
 * Builds the fixed time query "#GET:TIME" terminated by a carriage return, independent of the
 * current culture.
 */
using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    internal class DeviceTimeRequestMessage : IRequestMessage
    {
        public string Request
        {
            get { return String.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", "#", "GET:TIME", "\r"); }
        }
    }
}
