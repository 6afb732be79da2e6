using Opc.Ua;

namespace Telneria.Link.Connector.UA.Indexer
{
    /// <summary>
    /// Holds information about a node attribute.
    /// </summary>
    public class AttributeInfo
    {
        public string Name;

        /// <summary>
        /// DiagnosticInfo and ValueId start as empty instances, so they are never null on
        /// construction.
        /// </summary>
        public DiagnosticInfo DiagnosticInfo = new DiagnosticInfo();

        public ReadValueId ValueId = new ReadValueId();

        public StatusCode StatusCode;

        public object Value;
    }
}
