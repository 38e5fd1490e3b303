/*
 * Declares an exception type derived from SystemException. Its four constructors add no state and
 * pass their arguments unchanged to the matching base constructors.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace BLLControleUsuarioAplicacao
{
    public class BLLControleUsuarioAplicacaoException : SystemException
    {
        public BLLControleUsuarioAplicacaoException()
            : base()
        {
        }

        public BLLControleUsuarioAplicacaoException(String message)
            : base(message)
        {
        }

        public BLLControleUsuarioAplicacaoException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// This is the serialization constructor. The type adds no fields, so the base constructor
        /// restores all of its state from the SerializationInfo.
        /// </summary>
        public BLLControleUsuarioAplicacaoException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
