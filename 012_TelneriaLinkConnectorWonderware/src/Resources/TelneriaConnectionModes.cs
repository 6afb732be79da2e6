namespace Telneria.Link.Connector.Wonderware.Resources
{
    /// <summary>
    /// Values of WonderwareServerConfigV1.TelneriaConnectionMode.
    /// </summary>
    public static class TelneriaConnectionModes
    {
        /// <summary>
        /// Metadata and history through the Runtime database, with FULL retrieval.
        /// </summary>
        public static string SQL => "SQL";

        /// <summary>
        /// Legacy historian: metadata and history through SQL, with DELTA retrieval.
        /// </summary>
        public static string InSQL => "InSQL";

        /// <summary>
        /// Metadata through SQL, history through the historian client SDK.
        /// </summary>
        public static string SDK => "SDK";
    }
}
