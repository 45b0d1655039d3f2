namespace GH1x00Configurator.GPS.Protocol.YModem
{
    /// <summary>
    /// One YModem transmission unit as written to the port: a framed block, or the single EOT byte.
    /// </summary>
    public class Packet
    {
        private readonly byte[] _buffer;

        public Packet(byte[] buffer)
        {
            _buffer = buffer;
        }

        public byte[] Buffer
        {
            get { return _buffer; }
        }
    }
}
