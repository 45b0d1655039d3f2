using System;

namespace Jalterex
{
    /// <summary>
    /// Base of the exceptions the program's own layers throw.
    /// </summary>
    public class BaseException : Exception
    {
        public BaseException()
        {
        }

        public BaseException(string message)
            : base(message)
        {
        }

        public BaseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
