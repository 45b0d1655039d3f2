/*
 * Names the single-byte control codes of the YModem file transfer protocol.
 */
namespace GH1x00Configurator.GPS.Protocol.YModem {
  public enum SpecialSymbols : byte {
    NULL = 0x00,
    SOH = 0x01,
    STX = 0x02,
    ETX = 0x03,
    EOT = 0x04,
    ACK = 0x06,
    NACK = 0x15,
    CAN = 0x18,
    SUB = 0x1A,
    C = (byte)'C'
  }
}
