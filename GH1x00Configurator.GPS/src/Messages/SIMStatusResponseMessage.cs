namespace GH1x00Configurator.GPS.Protocol.Messages
{
    /// <summary>
    /// Holds the SIM status text as passed. It is not parsed here.
    /// </summary>
    public class SIMStatusResponseMessage : IResponseMessage
    {
        private readonly string _simStatus;

        public SIMStatusResponseMessage(string simStatus)
        {
            _simStatus = simStatus;
        }

        public string SimStatus { get { return _simStatus; } }
    }
}
