/*
 * Throws ArgumentException carrying the given message when a required condition is false, and does
 * nothing otherwise.
 */
using System;

namespace Telneria.Link.SDK.Utilities
{
    public class Preconditions
    {
        public static void CheckArgument(bool expression, string errorMessage)
        {
            if (!expression)
            {
                throw new ArgumentException(errorMessage);
            }
        }
    }
}
