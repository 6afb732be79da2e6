/*
 * Formats an exception as its short type name and message, e.g. 'InvalidOperationException: boom',
 * without stack trace or inner exceptions.
 */
using System;

namespace Telneria.Link.SDK.Utilities
{
    public static class ExceptionHelper
    {
        public static string ToExceptionMessage(this Exception exception)
        {
            var message = exception.Message;
            return exception.GetType().Name + ": " + message;

        }
    }
}
