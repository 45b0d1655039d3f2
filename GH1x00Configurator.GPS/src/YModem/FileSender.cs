using System;
using System.Collections.Generic;
using GH1x00Configurator.GPS.Protocol.Messages;
using GH1x00Configurator.GPS.Protocol.SerialPort;

namespace GH1x00Configurator.GPS.Protocol.YModem
{
    /// <summary>
    /// Sends one file to the device by YModem through the shared GpsSerialPort port.
    /// </summary>
    public static class FileSender
    {
        private const int MaxRetries = 10;

        /// <summary>
        /// YMODEM_SEND, then the device's 'C'; block 0, ACK and 'C'; the data blocks, each ACKed (a
        /// NACK sends it again); EOT, ACK and 'C'; the empty block 0, ACK.
        /// </summary>
        public static bool SendFileInternal(string path)
        {
            IList<Packet> packets = new PacketBuilder().BuildFromFile(path);
            GpsSerialPort gps = GpsSerialPort.Instance;
            System.IO.Ports.SerialPort port = gps.SerialPort;

            lock (gps)
            {
                gps.WaitingForData = true;
                try
                {
                    port.DiscardInBuffer();
                    port.Write(new UartBootModeSetRequest().Request);
                    if (!WaitFor(port, SpecialSymbols.C, ConfigConstants.WaitUARTBootModeTimeout))
                        return false;

                    for (int i = 0; i < packets.Count; i++)
                    {
                        if (!SendPacket(port, packets[i]))
                            return false;

                        // After the header and after EOT the receiver asks for the next block with 'C'.
                        if ((i == 0 || i == packets.Count - 2) &&
                            !WaitFor(port, SpecialSymbols.C, ConfigConstants.WaitYModemPacketTimeout))
                            return false;
                    }

                    return true;
                }
                catch (TimeoutException)
                {
                    return false;
                }
                finally
                {
                    gps.WaitingForData = false;
                }
            }
        }

        private static bool SendPacket(System.IO.Ports.SerialPort port, Packet packet)
        {
            for (int attempt = 0; attempt < MaxRetries; attempt++)
            {
                port.Write(packet.Buffer, 0, packet.Buffer.Length);
                SpecialSymbols answer = ReadSymbol(port, ConfigConstants.WaitYModemPacketTimeout,
                                                   SpecialSymbols.ACK, SpecialSymbols.NACK, SpecialSymbols.CAN);
                if (answer == SpecialSymbols.ACK)
                    return true;
                if (answer == SpecialSymbols.CAN)
                    return false;
            }

            return false;
        }

        internal static bool WaitFor(System.IO.Ports.SerialPort port, SpecialSymbols symbol, int timeout)
        {
            return ReadSymbol(port, timeout, symbol, SpecialSymbols.CAN) == symbol;
        }

        /// <summary>
        /// Reads until one of the wanted symbols arrives; other bytes are skipped. Throws
        /// TimeoutException when none comes in time.
        /// </summary>
        internal static SpecialSymbols ReadSymbol(System.IO.Ports.SerialPort port, int timeout, params SpecialSymbols[] wanted)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            int readTimeout = port.ReadTimeout;
            try
            {
                while (true)
                {
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (left <= 0)
                        throw new TimeoutException();
                    port.ReadTimeout = left;
                    var symbol = (SpecialSymbols)port.ReadByte();
                    if (Array.IndexOf(wanted, symbol) >= 0)
                        return symbol;
                }
            }
            finally
            {
                port.ReadTimeout = readTimeout;
            }
        }
    }
}
