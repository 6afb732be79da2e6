// Stand-in for the OPC UA .NET libraries' well-known identifiers and constants: ObjectIds, ReferenceTypeIds,
// VariableIds, ObjectTypeIds, VariableTypeIds, DataTypes, Attributes and AccessLevels, with the numeric values of the
// OPC UA standard namespace (namespace 0).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Opc.Ua
{
    public static class ObjectIds
    {
        public static readonly NodeId RootFolder = new NodeId(84);
        public static readonly NodeId ObjectsFolder = new NodeId(85);
        public static readonly NodeId ViewsFolder = new NodeId(87);
        public static readonly NodeId Server = new NodeId(2253);
    }

    public static class VariableIds
    {
        public static readonly NodeId Server_ServerStatus = new NodeId(2256);
        public static readonly NodeId Server_ServerStatus_State = new NodeId(2259);
    }

    public static class ObjectTypeIds
    {
        public static readonly NodeId BaseObjectType = new NodeId(58);
        public static readonly NodeId FolderType = new NodeId(61);
        public static readonly NodeId ServerType = new NodeId(2004);
    }

    public static class VariableTypeIds
    {
        public static readonly NodeId BaseDataVariableType = new NodeId(63);
        public static readonly NodeId PropertyType = new NodeId(68);
        public static readonly NodeId ServerStatusType = new NodeId(2138);
    }

    public static class ReferenceTypeIds
    {
        public static readonly NodeId References = new NodeId(31);
        public static readonly NodeId NonHierarchicalReferences = new NodeId(32);
        public static readonly NodeId HierarchicalReferences = new NodeId(33);
        public static readonly NodeId HasChild = new NodeId(34);
        public static readonly NodeId Organizes = new NodeId(35);
        public static readonly NodeId HasTypeDefinition = new NodeId(40);
        public static readonly NodeId Aggregates = new NodeId(44);
        public static readonly NodeId HasProperty = new NodeId(46);
        public static readonly NodeId HasComponent = new NodeId(47);
    }

    public static class DataTypes
    {
        public const uint Boolean = 1;
        public const uint Int32 = 6;
        public const uint Int64 = 8;
        public const uint Float = 10;
        public const uint Double = 11;
        public const uint String = 12;
        public const uint DateTime = 13;
        public const uint Structure = 22;
        public const uint EUInformation = 887;
    }

    public static class Attributes
    {
        public const uint NodeId = 1;
        public const uint NodeClass = 2;
        public const uint BrowseName = 3;
        public const uint DisplayName = 4;
        public const uint Description = 5;
        public const uint Value = 13;
        public const uint DataType = 14;
        public const uint AccessLevel = 17;
        public const uint Historizing = 20;

        /// <summary>
        /// Only the nine attributes above are named, so an attribute the standard defines but this
        /// stub omits, such as WriteMask or UserAccessLevel, gives an empty string here, while the
        /// library returns its name.
        /// </summary>
        private static readonly Dictionary<uint, string> names = typeof(Attributes)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(f => f.IsLiteral)
            .ToDictionary(f => (uint)f.GetValue(null), f => f.Name);

        /// <summary>
        /// The attribute's name, e.g. "DisplayName"; empty for an unknown id.
        /// </summary>
        public static string GetBrowseName(uint attributeId)
        {
            return names.TryGetValue(attributeId, out var name) ? name : string.Empty;
        }
    }

    public static class AccessLevels
    {
        public const byte None = 0;
        public const byte CurrentRead = 1;
        public const byte CurrentWrite = 2;
        public const byte HistoryRead = 4;
        public const byte HistoryWrite = 8;
        public const byte HistoryReadOrWrite = 12;
    }
}
