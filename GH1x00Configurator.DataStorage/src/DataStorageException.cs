/*
 * Exception thrown by the storage classes that carries an ErrorType along with the message and
 * inner exception. The storage wrappers use StorageGeneralError for SqlCeException causes and
 * GeneralError for everything else.
 */
using System;

using Jalterex;


namespace GH1x00Configurator.DataStorage
{
    public sealed class DataStorageException : BaseException
    {
        private ErrorType _errorType;

        public DataStorageException()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the message is the base default and only the
        /// error type is set.
        /// </summary>
        public DataStorageException(ErrorType errorType)
            : this()
        {
            _errorType = errorType;
        }

        public DataStorageException(ErrorType errorType, string message)
            : base(message)
        {
            _errorType = errorType;
        }

        public DataStorageException(ErrorType errorType, string message, Exception innerException)
            : base(message, innerException)
        {
            _errorType = errorType;
        }

        /// <summary>
        /// Instances made with the parameterless constructor report the default ErrorType value.
        /// </summary>
        public ErrorType ErrorType
        {
            get { return _errorType; }
        }
    }

}
