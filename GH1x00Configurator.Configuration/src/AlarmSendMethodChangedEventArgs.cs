using System;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Carries the alarm send method just chosen.
    /// </summary>
    public class AlarmSendMethodChangedEventArgs : EventArgs
    {
        private readonly AlarmSendMethod _sendMethod;

        /// <summary>
        /// Fixed at construction, so handlers can read it but not change it.
        /// </summary>
        public AlarmSendMethodChangedEventArgs(AlarmSendMethod sendMethod)
        {
            _sendMethod = sendMethod;
        }

        public AlarmSendMethod SendMethod
        {
            get { return _sendMethod; }
        }
    }
}
