/*
 * Signals configuration message failures, such as those raised while loading configuration files.
 * It forwards the four standard constructors to ApplicationException, including the serialization
 * constructor used when the exception is deserialized.
 */
namespace GH1x00Configurator.Common.Messages
{
    using System;
    using System.Runtime.Serialization;


    public class ConfigMessageException : ApplicationException
    {
        public ConfigMessageException()
            : base()
        { }

        public ConfigMessageException(string message)
            : base(message) 
        { }

        public ConfigMessageException(string message, Exception exception)
            : base(message, exception)
        { }

        public ConfigMessageException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
