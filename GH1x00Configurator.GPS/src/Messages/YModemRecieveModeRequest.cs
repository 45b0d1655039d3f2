/*
 * Builds the fixed command that puts the device into YMODEM receive mode for geo.000, without the
 * request start prefix.
 */
namespace GH1x00Configurator.GPS.Protocol.Messages {
    class YModemRecieveModeRequest : IRequestMessage {
        /// <summary>
        /// Gets the request.
        /// </summary>
        /// <value>The request.</value>
        public string Request {
            get { return string.Format(@"YMODEM_RECEIVE{0}geo.000{1}", Constants.CommandSeperator, Constants.LineEndingChar); }
        }
    }
}
