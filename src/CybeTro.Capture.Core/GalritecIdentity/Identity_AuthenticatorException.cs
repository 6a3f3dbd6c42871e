/*
 * An internal exception type with the standard Exception constructors, which callers can throw
 * bare, with a message, or wrapping an inner exception.
 */
using System;

namespace CybeTro.Capture.Core.GalritecIdentity
{
    [Serializable]
    internal class Identity_AuthenticatorException : Exception
    {
        public Identity_AuthenticatorException()
        {
        }

        public Identity_AuthenticatorException(string message) : base(message)
        {
        }

        public Identity_AuthenticatorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor that lets a [Serializable] instance be rebuilt, restoring its
        /// base Exception state from info.
        /// </summary>
        protected Identity_AuthenticatorException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
