namespace GH1x00Configurator.GPS.Protocol.Messages {
    /// <summary>
    /// Represents request for setting PUK code
    /// </summary>
    class SetPukRequest : IRequestMessage {
        private string _puk;
        private string _newpin;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SetPukRequest"/> class.
        /// </summary>
        /// <param name="puk">The PUK number.</param>
        /// <param name="newpin">The NEWPIN.</param>
        public SetPukRequest(string puk, string newpin) {
            _puk = puk;
            _newpin = newpin;
        }

        /// <summary>
        /// Gets the request.
        /// </summary>
        /// <value>The request.</value>
        public string Request {
            // Arguments go out as given, comma separated, with no quoting, so a comma inside
            // either value would split the fields on the device side.
            get { return string.Format(@"{0}SIM+PUK={1},{2}{3}", Constants.RequestStart, _puk, _newpin, Constants.LineEndingChar); }
        }
    }
}
