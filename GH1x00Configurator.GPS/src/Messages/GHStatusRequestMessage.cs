/*
 * Builds the pin status query "#GH+PSW?" plus a carriage return; its "#GH+PSW" prefix is the same
 * one the pattern in GHStatusParser matches.
 */
using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    internal class GHStatusRequestMessage : IRequestMessage
    {
        /// <summary>
        /// Gets the request.
        /// </summary>
        /// <value>The request.</value>
        public string Request
        {
            get { return String.Format(CultureInfo.InvariantCulture, "{0}GH+PSW?{1}",  "#", "\r"); }
        }
    }
}
