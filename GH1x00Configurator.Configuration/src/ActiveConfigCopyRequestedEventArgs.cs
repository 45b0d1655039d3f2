using System;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Raised by a profile panel that wants the active profile copied into it.
    /// </summary>
    public class ActiveConfigCopyRequestedEventArgs : EventArgs
    {
        private readonly int _requestingControlNumber;

        public ActiveConfigCopyRequestedEventArgs(int requestingControlNumber)
        {
            _requestingControlNumber = requestingControlNumber;
        }

        public int RequestingControlNumber
        {
            get { return _requestingControlNumber; }
        }
    }
}
