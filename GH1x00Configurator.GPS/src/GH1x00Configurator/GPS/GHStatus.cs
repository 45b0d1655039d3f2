namespace GH1x00Configurator.GPS
{
    /// <summary>
    /// Password (PIN) state of the device and the tries left; -1 when the device gave no count.
    /// </summary>
    public class GHStatus
    {
        private GHPinStatus _ghPinStatus;
        private readonly int _leftRetryCount;

        public GHStatus(GHPinStatus ghPinStatus, int leftRetryCount)
        {
            _ghPinStatus = ghPinStatus;
            _leftRetryCount = leftRetryCount;
        }

        public GHPinStatus GHPinStatus
        {
            get { return _ghPinStatus; }
            set { _ghPinStatus = value; }
        }

        public int LeftRetryCount
        {
            get { return _leftRetryCount; }
        }
    }
}
