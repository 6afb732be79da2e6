// Stand-in for Opc.ResultID and Opc.ResultIDException of the OPC .NET API: result codes of server calls.
using System;
using System.Xml;

namespace Opc
{
    public struct ResultID
    {
        /// <summary>
        /// Named results here carry this stub's own namespace, not the OPC specification namespaces
        /// that the OPC .NET API gives its results; equality compares only the local name.
        /// </summary>
        private const string Namespace = "urn:opcnetapi-standin:results";

        private readonly int code;
        private readonly XmlQualifiedName name;

        public ResultID(XmlQualifiedName name)
        {
            this.name = name;
            code = -1;
        }

        public ResultID(long code)
        {
            this.code = unchecked((int)code);
            name = null;
        }

        public ResultID(ResultID resultID, long code)
        {
            name = resultID.Name;
            this.code = unchecked((int)code);
        }

        private ResultID(string name, long code)
        {
            this.name = new XmlQualifiedName(name, Namespace);
            this.code = unchecked((int)code);
        }

        public int Code
        {
            get { return code; }
        }

        public XmlQualifiedName Name
        {
            get { return name; }
        }

        /// <summary>
        /// A failure is a negative code; a result known only by name fails when the name starts with "E_".
        /// </summary>
        public bool Failed()
        {
            if (code != -1)
                return code < 0;
            return name != null && name.Name.StartsWith("E_", StringComparison.Ordinal);
        }

        public static bool operator ==(ResultID a, ResultID b)
        {
            if (a.code != -1 && b.code != -1)
                return a.code == b.code;
            if (a.name == null || b.name == null)
                return a.name == null && b.name == null;
            return a.name.Name == b.name.Name;
        }

        public static bool operator !=(ResultID a, ResultID b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is ResultID other && this == other;
        }

        public override int GetHashCode()
        {
            return name?.Name.GetHashCode() ?? code;
        }

        public override string ToString()
        {
            if (name != null)
                return name.Name;
            return string.Format("0x{0:X8}", code);
        }

        /// <summary>The known result with this name (as the stand-in's data file writes it), or E_FAIL.</summary>
        internal static ResultID Parse(string text)
        {
            foreach (var known in new[] { S_OK, S_FALSE, E_FAIL, E_INVALIDARG, E_OUTOFMEMORY, E_ACCESSDENIED,
                Da.E_INVALIDHANDLE, Da.E_UNKNOWN_ITEM_NAME, Da.E_UNKNOWN_ITEM_PATH,
                Hda.S_MOREDATA, Hda.S_NODATA, Hda.E_INVALIDATTRID })
            {
                if (known.name.Name == text)
                    return known;
            }
            return E_FAIL;
        }

        public static readonly ResultID S_OK = new ResultID("S_OK", 0x00000000L);
        public static readonly ResultID S_FALSE = new ResultID("S_FALSE", 0x00000001L);
        public static readonly ResultID E_FAIL = new ResultID("E_FAIL", 0x80004005L);
        public static readonly ResultID E_INVALIDARG = new ResultID("E_INVALIDARG", 0x80070057L);
        public static readonly ResultID E_OUTOFMEMORY = new ResultID("E_OUTOFMEMORY", 0x8007000EL);
        public static readonly ResultID E_ACCESSDENIED = new ResultID("E_ACCESSDENIED", 0x80070005L);

        /// <summary>Results of Data Access calls.</summary>
        public class Da
        {
            public static readonly ResultID E_INVALIDHANDLE = new ResultID("E_INVALIDHANDLE", 0xC0040001L);
            public static readonly ResultID E_UNKNOWN_ITEM_NAME = new ResultID("E_UNKNOWN_ITEM_NAME", 0xC0040007L);
            public static readonly ResultID E_UNKNOWN_ITEM_PATH = new ResultID("E_UNKNOWN_ITEM_PATH", 0xC004000AL);
        }

        /// <summary>Results of Historical Data Access calls.</summary>
        public class Hda
        {
            public static readonly ResultID S_MOREDATA = new ResultID("S_MOREDATA", 0x0004100AL);
            public static readonly ResultID S_NODATA = new ResultID("S_NODATA", 0x40041002L);
            public static readonly ResultID E_INVALIDATTRID = new ResultID("E_INVALIDATTRID", 0xC0041006L);
        }
    }

    public class ResultIDException : ApplicationException
    {
        public ResultIDException(ResultID resultID) : base(resultID.ToString())
        {
            Result = resultID;
        }

        public ResultIDException(ResultID resultID, string message) : base(message)
        {
            Result = resultID;
        }

        public ResultIDException(ResultID resultID, string message, Exception e) : base(message, e)
        {
            Result = resultID;
        }

        public ResultID Result { get; }
    }
}
