using System;

namespace Telneria.Link.SDK.Utilities
{
    public class ExceptionHelper
    {
        /// <summary>
        /// Gives, for example, "IOException: Disk full". Inner exceptions and the stack trace are
        /// not included.
        /// </summary>
        public static string ToExceptionMessage(Exception exception)
        {
            var message = exception.Message;
            return exception.GetType().Name + ": " + message;

        }
    }
}
