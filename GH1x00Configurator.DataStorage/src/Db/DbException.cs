using System;

using Jalterex;


namespace GH1x00Configurator.DataStorage.Db
{
    /// <summary>
    /// Represents errors that can accured on DataStorage level.
    /// </summary>
    internal sealed class DbException : BaseException
    {
        /// <summary>
        /// Why the database operation failed. It is set once by the constructor and read through
        /// Reason.
        /// </summary>
        private DbErrorReason _reason;

        /// <summary>
        /// Initializes a new instance of the <see cref="DbException"/> class.
        /// </summary>
        /// <param name="reason">The reason.</param>
        public DbException(DbErrorReason reason)
        {
            _reason = reason;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbException"/> class.
        /// </summary>
        /// <param name="reason">The reason.</param>
        /// <param name="message">The message.</param>
        public DbException(DbErrorReason reason, string message)
            : base(message)
        {
            _reason = reason;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbException"/> class.
        /// </summary>
        /// <param name="reason">The reason.</param>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public DbException(DbErrorReason reason, string message, Exception innerException)
            : base(message, innerException)
        {
            _reason = reason;
        }

        /// <summary>
        /// Gets the error reason code.
        /// </summary>
        /// <value>The reason code.</value>
        public DbErrorReason Reason
        {
            get { return _reason; }
        }
    }
}
