using System.IO;

namespace Telneria.Link.SDK.Utilities
{
    public class SecretsHelper
    {
        private static string basePath;

        private SecretsHelper() { }

        /// <summary>
        /// A value starting with the case-sensitive prefix SECRETS_FILE: is replaced by the trimmed
        /// contents of the named file. Any other value is returned unchanged, and null stays null.
        /// </summary>
        public static string ResolveSecret(string secretInputString)
        {
            if (secretInputString == null)
                return null;

            const string secretsFilePrefix = @"SECRETS_FILE:";
            if (secretInputString.StartsWith(secretsFilePrefix))
            {
                var sourceFile = secretInputString.Substring(secretsFilePrefix.Length);
                if (!Path.IsPathRooted(sourceFile))
                    sourceFile = Path.Combine(basePath, sourceFile);

                return File.ReadAllText(sourceFile).Trim();
            }

            return secretInputString;
        }

        /// <summary>
        /// Used by the connection hosting process to resolve resource files (e.g. secrets files) relative to the connection directory,
        /// however specified by the user (relatively or absolutely).
        /// </summary>
        public static void SetBasePath(string newBasePath)
        {
            basePath = newBasePath;
        }
    }
}
