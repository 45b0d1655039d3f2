namespace GH1x00Configurator.GPS.Protocol.YModem
{
    /// <summary>
    /// Stores constants for YModem protolol
    /// </summary>
    public class YConstants
    {
        public const int DATA_BLOCK_LENGTH_128 = 128;
        public const int DATA_BLOCK_LENGTH_1024 = 1024;
        /// <summary>
        /// Bytes framing each block beyond its data, so a packet spans block length plus five.
        /// </summary>
        public const int EXTRA_BYTES = 5;
    }
}
