/*
 * Builds the fixed battery query "#GET:BAT" ending in a carriage return, formatted with invariant
 * culture.
 */
using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    internal class BatteryRequestMessage : IRequestMessage
    {
        public string Request
        {
            get { return String.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}", "#", "GET", ":BAT", "\r"); }
        }
    }
}
