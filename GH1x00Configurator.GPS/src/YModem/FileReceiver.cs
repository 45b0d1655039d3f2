using System;
using System.Globalization;
using System.IO;
using System.Text;
using GH1x00Configurator.GPS.Protocol.SerialPort;

namespace GH1x00Configurator.GPS.Protocol.YModem
{
    /// <summary>
    /// Fetches one file from the device by YModem through the shared GpsSerialPort port.
    /// </summary>
    public class FileReceiver
    {
        /// <summary>
        /// Attempts per block. Timeouts and bad blocks count alike.
        /// </summary>
        private const int MaxRetries = 10;

        /// <summary>
        /// Asks the device for the file and stores it in the temporary folder. Returns the path of the
        /// copy, or null when the device has no such file, the transfer fails or it is cancelled
        /// (GpsSerialPort.YModemCanceled).
        /// </summary>
        public string RecieveFileInternal(string name)
        {
            GpsSerialPort gps = GpsSerialPort.Instance;
            System.IO.Ports.SerialPort port = gps.SerialPort;

            // Locks the shared GpsSerialPort for the whole transfer. WaitingForData is cleared in
            // finally on every exit path.
            lock (gps)
            {
                gps.WaitingForData = true;
                try
                {
                    // Drops stale bytes so the first thing read belongs to this transfer.
                    port.DiscardInBuffer();
                    port.Write(string.Format(CultureInfo.InvariantCulture, "YMODEM_RECEIVE{0}{1}{2}",
                                             Constants.CommandSeperator, name, Constants.LineEndingChar));

                    // Block 0: "name\0size\0"; an empty name means the device has no file to send.
                    byte[] header = ReceiveBlock(port, 0, SpecialSymbols.C);
                    if (header == null)
                        return null;
                    // Block 0 is acknowledged before its name is checked. The data phase then
                    // starts with a fresh C request.
                    port.Write(new[] { (byte)SpecialSymbols.ACK }, 0, 1);
                    string[] fields = Encoding.ASCII.GetString(header).Split('\0');
                    if (fields[0].Length == 0)
                        return null;
                    long size = long.Parse(fields[1].Split(' ')[0], CultureInfo.InvariantCulture);

                    var data = new MemoryStream();
                    // Data blocks are numbered from 1. The byte counter wraps from 255 to 0,
                    // matching YModem's block numbers.
                    byte expected = 1;
                    SpecialSymbols request = SpecialSymbols.C;
                    while (true)
                    {
                        if (gps.YModemCanceled)
                        {
                            port.Write(new[] { (byte)SpecialSymbols.CAN, (byte)SpecialSymbols.CAN }, 0, 2);
                            return null;
                        }

                        byte[] block = ReceiveBlock(port, expected, request);
                        if (block == null)
                            return null;
                        // An empty array means EOT, so every block has been sent.
                        if (block.Length == 0)
                            break; // EOT
                        data.Write(block, 0, block.Length);
                        port.Write(new[] { (byte)SpecialSymbols.ACK }, 0, 1);
                        expected++;
                        // After the first block no prompt is sent, because the ACK just written
                        // asks for the next block.
                        request = SpecialSymbols.NULL;
                    }

                    // Acknowledges EOT, then asks with C for the next header. That header is only
                    // acknowledged if it arrives.
                    port.Write(new[] { (byte)SpecialSymbols.ACK }, 0, 1);
                    // The empty block 0 ends the batch.
                    if (ReceiveBlock(port, 0, SpecialSymbols.C) != null)
                        port.Write(new[] { (byte)SpecialSymbols.ACK }, 0, 1);

                    // GetFileName strips any folder from the device-sent name so the copy lands in
                    // the temp folder. File.Create overwrites an existing file of that name.
                    string path = Path.Combine(Path.GetTempPath(), Path.GetFileName(fields[0]));
                    // Writes only size bytes, cutting the padding of the last block. For example,
                    // size 1000 with one 1024-byte block keeps 1000 bytes.
                    using (FileStream file = File.Create(path))
                        file.Write(data.GetBuffer(), 0, (int)Math.Min(size, data.Length));
                    return path;
                }
                catch (TimeoutException)
                {
                    // A timeout while reading a block body is not retried in ReceiveBlock and ends
                    // the whole transfer here.
                    return null;
                }
                finally
                {
                    gps.WaitingForData = false;
                }
            }
        }

        /// <summary>
        /// Sends the request byte (none for NULL), then reads one block: its data, an empty array for
        /// EOT, or null for CAN. A bad block or a timeout is answered with NACK and read again.
        /// </summary>
        private static byte[] ReceiveBlock(System.IO.Ports.SerialPort port, byte number, SpecialSymbols request)
        {
            for (int attempt = 0; attempt < MaxRetries; attempt++)
            {
                // With NULL nothing is written, because the sender is already sending after the
                // last ACK.
                if (request != SpecialSymbols.NULL)
                    port.Write(new[] { (byte)request }, 0, 1);
                SpecialSymbols start;
                try
                {
                    start = FileSender.ReadSymbol(port, ConfigConstants.WaitYModemPacketTimeout,
                                                  SpecialSymbols.SOH, SpecialSymbols.STX, SpecialSymbols.EOT, SpecialSymbols.CAN);
                }
                catch (TimeoutException)
                {
                    // A timeout waiting for a start byte is answered with NACK on the next
                    // attempt.
                    request = SpecialSymbols.NACK;
                    continue;
                }

                if (start == SpecialSymbols.EOT)
                    return new byte[0];
                if (start == SpecialSymbols.CAN)
                    return null;

                // SOH carries 128 data bytes and STX 1024. The buffer also holds the start byte,
                // block number, its complement and two CRC bytes, as the indices below use.
                int length = start == SpecialSymbols.SOH ? YConstants.DATA_BLOCK_LENGTH_128 : YConstants.DATA_BLOCK_LENGTH_1024;
                byte[] buffer = new byte[length + YConstants.EXTRA_BYTES];
                buffer[0] = (byte)start;
                ReadExactly(port, buffer, 1, buffer.Length - 1);

                // The CRC covers the data bytes only and is compared high byte first.
                ushort crc = PacketBuilder.Crc16(buffer, 3, length);
                if (buffer[1] == number && buffer[2] == (byte)~number &&
                    buffer[3 + length] == (byte)(crc >> 8) && buffer[4 + length] == (byte)crc)
                {
                    byte[] data = new byte[length];
                    Array.Copy(buffer, 3, data, 0, length);
                    return data;
                }

                // A wrong block number, complement or CRC asks for the same block again.
                request = SpecialSymbols.NACK;
            }

            // After MaxRetries failed attempts the caller treats null like a cancel.
            return null;
        }

        private static void ReadExactly(System.IO.Ports.SerialPort port, byte[] buffer, int offset, int count)
        {
            // A single Read may return fewer bytes than asked, so the loop reads until count bytes
            // arrive. A stalled read throws TimeoutException, and the caller's timeout is restored
            // in finally.
            int readTimeout = port.ReadTimeout;
            port.ReadTimeout = ConfigConstants.WaitYModemPacketTimeout;
            try
            {
                while (count > 0)
                {
                    int read = port.Read(buffer, offset, count);
                    offset += read;
                    count -= read;
                }
            }
            finally
            {
                port.ReadTimeout = readTimeout;
            }
        }
    }
}
