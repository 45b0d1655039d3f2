using System;

namespace GH1x00Configurator.GPS
{
    /// <summary>
    /// Raised by GpsSerialPort when talking to the device fails outside a request the caller waits on.
    /// </summary>
    public class GpsErrorEventArgs : EventArgs
    {
        private readonly Exception _error;

        public GpsErrorEventArgs(Exception error)
        {
            _error = error;
        }

        public Exception Error { get { return _error; } }
    }
}
