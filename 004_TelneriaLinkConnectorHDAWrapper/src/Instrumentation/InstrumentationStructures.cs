/*
 * Holds the XML-serializable record of one instrumentation run, rooted at ServerInstance, which
 * holds one outcome field per server call in call order. CallOutcome and VoidCallOutcome pair the
 * call's value, when there is one, with an Error that flattens the caught exception, including its
 * ResultID when it is a ResultIDException. Parameterless constructors exist for XmlSerializer. The
 * same records are read back by the simulated browser and trend to replay a server.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Opc;
using Opc.Hda;
using Telneria.Link.Connector.HDA.Wrapper.GalneLin.Hda;

namespace Telneria.Link.Connector.HDA.Wrapper.Instrumentation
{
    public class ServerInstance
    {
        public string Name;
        public URL URL;
        public VoidCallOutcome ConnectCall;
        public CallOutcome<ServerStatus> GetStatusCall;
        public VoidCallOutcome GetAttributesCall;
        public List<AttributeInstance> Attributes;
        public List<VoidCallOutcome> AttributeErrors;
        public CallOutcome<ResultID[]> CreateBrowserCall;
        public BrowserInstance BrowserInstance;
        public VoidCallOutcome DisconnectCall;
        /// <summary>
        /// Initialized here, unlike the other lists, because Browse appends to it directly without
        /// creating it.
        /// </summary>
        public List<TrendInstance> TrendInstances = new List<TrendInstance>();
    }

    public class AttributeInstance
    {
        /// <summary>construct an empty AttributeInstance because it needs to be XML serializable</summary>
        public AttributeInstance()
        {
        }

        /// <summary>
        /// Throws ArgumentException when Name or DataType is missing; InstrumentServer catches that
        /// and stores it in AttributeErrors, so every stored AttributeInstance has both a name and
        /// a type name.
        /// </summary>
        public AttributeInstance(Opc.Hda.Attribute attribute)
        {
            ID = attribute.ID;
            Name = attribute.Name ?? throw new ArgumentException(string.Format("Missing Name for Attribute with ID {0}", attribute.ID));
            Description = attribute.Description;
            DataType = attribute.DataType?.FullName ?? throw new ArgumentException(string.Format("Missing DataType property for Attribute {0} (ID={1})", attribute.Name, attribute.ID));
        }

        public int ID;
        public string Name;
        public string Description;
        public string DataType;
    }

    public class CallOutcome<T>
    {
        public T Value;
        public Error Error;
    }

    public class VoidCallOutcome
    {
        public Error Error;
    }

    public class BrowseCall
    {
        public enum BrowseCallType
        {
            Browse,
            BrowseNext
        }

        /// <summary>
        /// Browse for the first page of a branch, BrowseNext for the following pages; Instrument
        /// uses this to decide whether a failed request ends paging.
        /// </summary>
        public BrowseCallType CallType;
        /// <summary>
        /// Null for the root branch.
        /// </summary>
        public BrowseElement Branch;

        public List<BrowseElementInstance> Results = new List<BrowseElementInstance>();
        public Error Error;
    }

    public class BrowserInstance
    {
        public List<BrowseCall> BrowseCalls = new List<BrowseCall>();
    }

    public class BrowseElementInstance
    {
        public BrowseElement BrowseElement;
    }

    public class TrendInstance
    {
        /// <summary>
        /// Null in a freshly recorded run; the simulated trend sets it to false in AddItem and to
        /// true in Dispose.
        /// </summary>
        public bool? WasDisposeCalled { get; set; }
        public CallOutcome<Item> AddItemCall;
        public CallOutcome<List<AttributeValueCollectionInstance>> ReadAttributesCall;
        public CallOutcome<ItemValueCollectionInstance> ReadRawCall;
    }

    public class ItemValueCollectionInstance
    {
        public ResultIDInstance ResultIDInstance;
        public List<ItemValueInstance> ItemValueInstances;
    }

    public class ItemValueInstance
    {
        public DateTime Timestamp;
        /// <summary>
        /// Full CLR type name of the recorded value, e.g. "System.Double", resolved again with
        /// Type.GetType on replay.
        /// </summary>
        public string ValueType;
        /// <summary>
        /// Text produced by ToString, not the typed value.
        /// </summary>
        public string Value;
        public Opc.Hda.Quality HistorianQuality;
        public QualityInstance QualityInstance;
    }

    public class QualityInstance
    {
        public short Code;
        public Opc.Da.limitBits LimitBits;
        public Opc.Da.qualityBits QualityBits;
        public byte VendorBits;
    }

    public class AttributeValueCollectionInstance
    {
        public string AttributeName;
        public int AttributeID;
        public ResultID ResultID;
        public string DiagnosticInfo;
        public List<AttributeValue> AttributeValues;
    }

    public class Error
    {
        public string Type;
        public string Message;
        public string StackTrace;
        public ResultIDInstance ResultID;

        // empty constructor exists to keep Error XML serializable
        public Error()
        {
        }

        /// <summary>
        /// Only the type name, message and stack trace are kept; a ResultIDException also keeps its
        /// code and qualified name so the replay can rethrow an equivalent result.
        /// </summary>
        public Error(Exception e)
        {
            Type = e.GetType().ToString();
            Message = e.Message;
            StackTrace = e.StackTrace;
            if (e is ResultIDException resultIDException)
                ResultID = new ResultIDInstance(resultIDException.Result);
        }
    }

    public class ResultIDInstance
    {
        public int Code;
        public XmlQualifiedName Name;

        // empty constructor exists to keep ResultIDInstance XML serializable
        public ResultIDInstance()
        {
        }

        public ResultIDInstance(ResultID resultID)
        {
            Code = resultID.Code;
            Name = resultID.Name;
        }
    }
}
