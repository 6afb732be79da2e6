/*
 * Exception that tags a failure with a Type: Unknown, PIConnection or Authentication.
 */
using System;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public class PIExceptionWrapper : Exception
    {
        public enum Type
        {
            Unknown,
            PIConnection,
            Authentication
        }

        /// <summary>
        /// Keeps the original message and sets the exception as InnerException. Only an AF SDK
        /// PIConnectionException maps to PIConnection; anything else stays Unknown, the enum
        /// default. A null e throws NullReferenceException at e.Message.
        /// </summary>
        public PIExceptionWrapper(Exception e) : base(e.Message, e)
        {
            if (e is OSIsoft.AF.PI.PIConnectionException)
            {
                ExceptionType = Type.PIConnection;
            }
        }

        /// <summary>
        /// Sets the type with no message and no inner exception. Authentication is assigned only
        /// here or through the setter.
        /// </summary>
        public PIExceptionWrapper(Type type)
        {
            ExceptionType = type;
        }

        public Type ExceptionType { get; set; }
    }
}
