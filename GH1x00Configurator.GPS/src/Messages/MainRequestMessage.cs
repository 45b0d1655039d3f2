using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages {
    /// <summary>
    /// Represents Main message
    /// </summary>
    class MainRequestMessage : IRequestMessage {
        private int _number;

         /// <summary>
         /// The number is written into the command as an invariant-culture integer, so negative
         /// values keep their minus sign.
         /// </summary>
         internal MainRequestMessage(int number) {
            _number = number;
         }
        /// <summary>
        /// Gets the request.
        /// </summary>
        /// <value>The request.</value>
        public string Request {
            get { return String.Format(CultureInfo.InvariantCulture, "{0}GH+MAIN={1}{2}", Constants.RequestStart, _number, Constants.LineEndingChar); }
        }
    }
}
