/*
 * Defines an application-specific exception whose constructors pass their message and inner
 * exception straight to the base Exception class.
 */
using System;

namespace Identity_Authenticator
{
    [Serializable]
    public class Identity_AuthenticatorException : Exception
    {
        public Identity_AuthenticatorException() { }

        public Identity_AuthenticatorException(string message)
            : base(message) { }

        /// <summary>
        /// Keeps the caught exception as InnerException so its stack trace survives.
        /// </summary>
        public Identity_AuthenticatorException(string message, Exception inner)
            : base(message, inner) { }

        /// <summary>
        /// Serialization rebuilds the exception through this constructor, restoring the base fields
        /// from info.
        /// </summary>
        protected Identity_AuthenticatorException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
