/*
 * Builds the fixed request for the device version: GET and VER joined by the shared command
 * separator, with the usual request framing.
 */
using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages {
    class VersionRequestMessage : IRequestMessage {
        
        #region IRequestMessage Members

        public string Request {
            get { return String.Format(CultureInfo.InvariantCulture, "{0}GET{1}VER{2}", Constants.RequestStart, Constants.CommandSeperator, Constants.LineEndingChar); }
        }

        #endregion
    }
}
