namespace GH1x00Configurator.GPS.Protocol.Messages {
    class UartBootModeSetRequest : IRequestMessage {
       /// <summary>
       /// Gets the request.
       /// </summary>
       /// <value>The request.</value>
        public string Request {
            get {
                // Sent bare, with no RequestStart prefix, like the receive command.
                return string.Format(@"YMODEM_SEND{0}", Constants.LineEndingChar);
            }
        }
    }
}
