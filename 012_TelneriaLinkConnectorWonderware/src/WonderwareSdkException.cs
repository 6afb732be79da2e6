/*
 * A plain Exception subclass with empty and message constructors, marked Serializable.
 */
using System;

namespace Telneria.Link.Connector.Wonderware
{
    [Serializable]
    public class WonderwareSdkException : Exception
    {
        public WonderwareSdkException()
        {
        }

        public WonderwareSdkException(string message) : base(message)
        {
        }
    }
}
