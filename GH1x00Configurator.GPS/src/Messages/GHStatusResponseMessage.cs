/*
 * Carries a pin status and remaining retry count, packed once into a GHStatus at construction and
 * exposed read-only; GHStatusParser passes -1 when no count was sent.
 */
namespace GH1x00Configurator.GPS.Protocol.Messages
{
    public class GHStatusResponseMessage : IResponseMessage
    {
        private GHStatus _GHStatus;

        public GHStatusResponseMessage(GHPinStatus GHPinStatus, int leftRetryCount)
        {
            _GHStatus = new GHStatus(GHPinStatus, leftRetryCount);
        }

        public GHStatus GHStatus
        {
            get { return _GHStatus; }
        }
    }
}
