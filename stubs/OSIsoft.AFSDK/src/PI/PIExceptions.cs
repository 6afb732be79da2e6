// Stand-in for the AF SDK PI exceptions (OSIsoft.AF.PI): PIException (status code), PIPointInvalidException,
// PIConnectionException (a lost connection carries HResult -2146233087).
using System;

namespace OSIsoft.AF.PI
{
    /// <summary>An error answered by the PI server; the message starts with "[status code]".</summary>
    public class PIException : Exception
    {
        public PIException(Exception innerException, string message, int statusCode) : base(message, innerException)
        {
            StatusCode = statusCode;
        }

        public PIException(string message) : base(message)
        {
        }

        public int StatusCode { get; }
    }

    /// <summary>A point name or id the server does not know.</summary>
    public class PIPointInvalidException : PIException
    {
        public PIPointInvalidException(Exception innerException, string message, int statusCode, string pointName)
            : base(innerException, message, statusCode)
        {
            PointName = pointName;
        }

        public string PointName { get; }
    }

    /// <summary>The server could not be reached.</summary>
    public class PIConnectionException : Exception
    {
        /// <summary>HResult of a lost or refused connection.</summary>
        internal const int ConnectionLostHResult = -2146233087;

        public PIConnectionException()
        {
            HResult = ConnectionLostHResult;
        }

        public PIConnectionException(string message) : base(message)
        {
            HResult = ConnectionLostHResult;
        }

        public PIConnectionException(string message, Exception innerException) : base(message, innerException)
        {
            HResult = ConnectionLostHResult;
        }
    }
}
