/*
 * Declares a second SystemException subclass with the same four pass-through constructors, giving
 * a distinct type that callers can catch apart from other exceptions.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace BLLControleUsuarioAplicacao
{
    public class BLLRegraNegociosException : SystemException
    {
        public BLLRegraNegociosException()
            : base()
        {
        }

        public BLLRegraNegociosException(String message)
            : base(message)
        {
        }

        public BLLRegraNegociosException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// This constructor runs when the exception is deserialized. The base class restores all of
        /// its state.
        /// </summary>
        public BLLRegraNegociosException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
