namespace GH1x00Configurator.GPS.Protocol.SerialPort
{
    /// <summary>
    /// Waiting times of the YModem transfers, in milliseconds.
    /// </summary>
    public static class ConfigConstants
    {
        /// <summary>
        /// Longest wait for the answer (ACK, NACK, 'C') to one packet.
        /// </summary>
        public const int WaitYModemPacketTimeout = 5000;

        /// <summary>
        /// Longest wait for the device to ask for the first packet ('C') after YMODEM_SEND.
        /// </summary>
        public const int WaitUARTBootModeTimeout = 10000;
    }
}
