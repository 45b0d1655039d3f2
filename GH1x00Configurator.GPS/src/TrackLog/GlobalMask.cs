namespace GH1x00Configurator.GPS.Protocol.TrackLog {
    /// <summary>
    /// Represents a mask of a track log record 
    /// </summary>
    class GlobalMask{
        /// <summary>
        /// Bit 0 marks a GPS element and bits 1 to 3 mark the 1-, 2- and 4-byte IO element kinds;
        /// bits 4 to 7 are not read.
        /// </summary>
        private byte _mask;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:GlobalMask"/> class.
        /// </summary>
        /// <param name="mask">Track Log mask.</param>
        public GlobalMask(byte mask) {
            _mask = mask;
        }
        /// <summary>
        /// Gets a value indicating whether [GPS element].
        /// </summary>
        /// <value><c>true</c> if [GPS element]; otherwise, <c>false</c>.</value>
        public bool GpsElement {
            get { return (_mask & 0x01)==0x01; }
        }

        /// <summary>
        /// Gets a value indicating whether [one byte IO element].
        /// </summary>
        /// <value><c>true</c> if [one byte IO element]; otherwise, <c>false</c>.</value>
        public bool OneByteIOElement {
            get { return (_mask & 0x02)==0x02; }
        }

        /// <summary>
        /// Gets a value indicating whether [two bytes IO element].
        /// </summary>
        /// <value><c>true</c> if [two bytes IO element]; otherwise, <c>false</c>.</value>
        public bool TwoBytesIOElement {
            // 0x4 is the same value as 0x04, so this tests bit 2 like the other properties.
            get { return (_mask & 0x04)==0x4; }
        }

        /// <summary>
        /// Gets a value indicating whether [four bytes IO element].
        /// </summary>
        /// <value><c>true</c> if [four bytes IO element]; otherwise, <c>false</c>.</value>
        public bool FourBytesIOElement {
            get { return (_mask & 0x08)==0x08; }
        }

        /// <summary>
        /// Gets a value indicating whether there is IO element in mask.
        /// </summary>
        /// <value><c>true</c> if IO element is in mask; otherwise, <c>false</c>.</value>
        public bool IOElement {
            // 0x0E combines bits 1, 2 and 3, so this is true when any IO kind is present; for
            // example, mask 0x05 gives true through the two-byte bit, and mask 0x01 gives false.
            get { return (_mask & 0x0E) != 0x00; }
        }

        /// <summary>
        /// Gets the mask byte.
        /// </summary>
        /// <value>The mask byte.</value>
        public byte MaskByte {
            // Returns the byte as given, including bits that no property reads.
            get { return _mask; }
        }
    }
}
