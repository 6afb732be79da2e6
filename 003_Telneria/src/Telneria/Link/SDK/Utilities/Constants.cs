using System;

namespace Telneria.Link.SDK.Utilities
{
    /// <summary>
    /// Values shared by the SDK, the agent and connectors.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// How long to wait for an operation that should finish promptly (a socket connect, a test
        /// condition) before giving up.
        /// </summary>
        public static readonly TimeSpan GeneralTimeout = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Security string for items whose source offers no security information.
        /// </summary>
        public const string SECURITY_STRING_NOT_USED = "SECURITY_STRING_NOT_USED";
    }
}
