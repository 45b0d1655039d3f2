using System;

namespace GH1x00Configurator.GSM
{
    /// <summary>
    /// Message event data type
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        private SmsMessage message;

        public MessageEventArgs(SmsMessage message)
        {
            this.message = message;
        }

        public SmsMessage Message
        {
            get { return message; }
        }
    }
}
