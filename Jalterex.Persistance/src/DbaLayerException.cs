/*
 * Exception raised by the persistence layer for invalid transaction membership and object state.
 * It derives from DbException, so handlers for that type also catch it.
 */
using System;
using System.Runtime.Serialization;
using System.Data.Common;

namespace Jalterex.Persistance
{
    [Serializable]
    public class DbaLayerException : DbException
    {
        public DbaLayerException():base() { }
        public DbaLayerException(string message) : base(message) { }
        public DbaLayerException(string message, Exception innerException) : base(message, innerException) { }
        public DbaLayerException(string message, int errorCode) : base(message, errorCode) { }
        /// <summary>
        /// Serialization constructor that lets the [Serializable] exception be rebuilt from
        /// SerializationInfo.
        /// </summary>
        protected DbaLayerException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
