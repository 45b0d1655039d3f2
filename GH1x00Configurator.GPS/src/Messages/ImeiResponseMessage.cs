namespace GH1x00Configurator.GPS.Protocol.Messages {
    /// <summary>
    /// Represents IMEI information from IMEI request
    /// </summary>
    public class ImeiResponseMessage : IResponseMessage {
        /// <summary>
        /// Holds the identity code exactly as it was passed in; no format or length check is made
        /// here.
        /// </summary>
        string _imei;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ImeiResponseMessage"/> class.
        /// </summary>
        /// <param name="imei">Imei.</param>
        public ImeiResponseMessage(string imei) {
            _imei = imei;
        }

        /// <summary>
        /// Gets the Imei.
        /// </summary>
        /// <value>The Imei.</value>
        public string Imei {
            get { return _imei ; }
        }
    }
}
