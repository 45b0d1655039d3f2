/*
 * Builds the fixed query for the SIM PIN status, framed by the shared request start and line
 * ending.
 */
using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages {
    class SimStatusRequestMessage : IRequestMessage {
        #region IRequestMessage Members

        public string Request {
            
            get { return String.Format(CultureInfo.InvariantCulture, "{0}SIM+PIN?{1}", Constants.RequestStart, Constants.LineEndingChar); }
        }

        #endregion
    }
}
