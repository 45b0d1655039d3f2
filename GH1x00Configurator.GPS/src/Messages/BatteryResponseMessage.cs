namespace GH1x00Configurator.GPS.Protocol.Messages
{
    /// <summary>
    /// Holds the status and level exactly as passed in. No range check is made here.
    /// </summary>
    public class BatteryResponseMessage : IResponseMessage
    {
        private readonly int _status;
        private readonly int _level;

        public BatteryResponseMessage(int status, int level)
        {
            _status = status;
            _level = level;
        }

        public int Status { get { return _status; } }

        public int Level { get { return _level; } }
    }
}
