using System;

namespace GH1x00Configurator.GSM
{
    /// <summary>
    /// Message's state event data type
    /// </summary>
    public class MessageStateChangedEventArgs : EventArgs
    {
        private SmsMessage message;

        /// <summary>
        /// Message that changed state
        /// </summary>
        public SmsMessage Message
        {
            get { return message; }
            set { message = value; }
        }
        private MessageState messageState;

        /// <summary>
        /// State of message that changed
        /// </summary>
        public MessageState MessageState
        {
            get { return messageState; }
            set { messageState = value; }
        }
        private Exception exception;

        /// <summary>
        /// Exception that raised this event. If the value is null, no exception was raised
        /// </summary>
        public Exception Exception
        {
            get { return exception; }
            set { exception = value; }
        }

        /// <summary>
        /// Starts as true for every instance, including ones with no exception, so a handler must
        /// set it to false to stop the exception being thrown.
        /// </summary>
        bool throwException = true;
        /// <summary>
        /// Flag which indicates if exception needs to be thrown. Defaults to true.
        /// </summary>
        public bool ThrowException
        {
            get { return throwException; }
            set { throwException = value; }
        }

        public MessageStateChangedEventArgs(SmsMessage message, MessageState messageState)
        {
            this.message = message;
            this.messageState = messageState;
        }

        /// <summary>
        /// Chains to the two-argument constructor so the message and state are set the same way,
        /// then adds the exception; a null ex gives the same result as the shorter constructor.
        /// </summary>
        public MessageStateChangedEventArgs(SmsMessage message, MessageState messageState, Exception ex)
            : this(message, messageState)
        {
            exception = ex;
        }
    }
}
