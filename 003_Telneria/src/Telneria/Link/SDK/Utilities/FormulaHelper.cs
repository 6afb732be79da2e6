/*
 * Wraps text in double quotes as a formula string literal, escaping backslashes first so the
 * escapes added for newlines, carriage returns and quotes aren't doubled.
 */
using System;
using log4net;
using NodaTime;

namespace Telneria.Link.SDK.Utilities
{
    public class FormulaHelper
    {
        public static string EscapeStringAsFormula(string input)
        {
            var escaped = input
                .Replace(@"\", @"\\")
                .Replace("\n", @"\n")
                .Replace("\r", @"\r")
                .Replace("\"", @"\""");

            return "\"" + escaped + "\"";
        }
    }
}
