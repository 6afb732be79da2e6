/*
 * Converts between the AFSDKVersion enum and dotted version strings, and compares two enum values
 * numerically. Enum member names are read as "V_" followed by underscore-separated numbers.
 * ToVersionString turns such a name into a dotted string, and FromVersionString builds the name
 * back from a string. IsAtLeast renders both values with ToVersionString and compares them part by
 * part.
 */
using System;
using System.Linq;

namespace Telneria.Link.Connector.PI.Common.Utilities
{
    /// <summary>
    /// Useful extension methods for the <see cref="AFSDKVersion"/> enum.
    /// </summary>
    public static class AFSDKVersionExtensions
    {
        public static bool IsAtLeast(this AFSDKVersion me, AFSDKVersion other)
        {
            return isAFSDKVersionEqualOrHigher(me.ToVersionString(), other.ToVersionString());
        }

        public static AFSDKVersion FromVersionString(this string versionString)
        {
            // Only the first three dot-separated parts are used, so a fourth part is dropped. A
            // string with fewer than three parts fails when the third part is indexed.
            var versionParts = versionString.Split('.').Take(3).ToList();
            var patch = int.Parse(versionParts[2]) < 5 ? "0" : "5";
            var versionNumbers = versionParts[0] + "." + versionParts[1] + "." + patch;
            return (AFSDKVersion)Enum.Parse(typeof(AFSDKVersion), "V_" + versionNumbers.Replace('.', '_'));
        }

        public static string ToVersionString(this AFSDKVersion me)
        {
            return me.ToString().Replace("V_", string.Empty).Replace("_", ".");
        }

        private static bool isAFSDKVersionEqualOrHigher(string afsdkVersion, string comparedToVersion)
        {
            var afsdkVersionTokens = afsdkVersion.Split('.');
            var afMajor = Convert.ToInt32(afsdkVersionTokens[0]);
            var afMinor = Convert.ToInt32(afsdkVersionTokens[1]);
            var afBuild = Convert.ToInt32(afsdkVersionTokens[2]);

            var comparedToVersionTokens = comparedToVersion.Split('.');
            var comparedMajor = Convert.ToInt32(comparedToVersionTokens[0]);
            var comparedMinor = Convert.ToInt32(comparedToVersionTokens[1]);
            var comparedBuild = Convert.ToInt32(comparedToVersionTokens[2]);

            if (afMajor == comparedMajor)
            {
                // Compares major, then minor, then build. For 2.9.5 against 2.10.0 the majors
                // match and the minors differ, so the result is 9 > 10, which is false.
                return afMinor == comparedMinor ? afBuild >= comparedBuild : afMinor > comparedMinor;
            }

            return afMajor > comparedMajor;
        }
    }
}
