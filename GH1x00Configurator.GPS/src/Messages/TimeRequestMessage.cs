using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages {
    /// <summary>
    /// Represents request for time information.
    /// </summary>
    class TimeRequestMessage: IRequestMessage {
        /// <summary>
        /// Gets the request.
        /// </summary>
        /// <value>The request.</value>
        public string Request{
            get {
                // The "GET" query form, unlike SetTimeRequestMessage, carries no value after the
                // separator.
                return String.Format(CultureInfo.InvariantCulture, "{0}GET{1}TIME{2}", Constants.RequestStart, Constants.CommandSeperator, Constants.LineEndingChar);
            }
        }
    }
}
