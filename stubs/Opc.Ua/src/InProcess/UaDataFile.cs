// Stand-in for the OPC UA servers the UA connector talks to: reads the in-process servers from the stand-in's data
// file, whose path the environment variable OPCUA_DATA_FILE gives (default: data/ua-servers.xml beside Opc.Ua.dll).
//
// Format (see data/ua-servers.xml):
//   <UaServers>
//     <Server url="opc.tcp://..." state="Running|Failed|..." [serverStatus="false"] [user=".." password=".."]>
//       <Namespace uri="..."/>                      namespaces 2, 3, ... (0 is the UA namespace, 1 the server's)
//       <ReferenceType id="ns=2;i=182" name="..." [super="NonHierarchicalReferences"]/>
//       <ObjectType|VariableType id=".." name=".."/>
//       <Objects> nodes below the Objects folder </Objects>
//       <Views> nodes below the Views folder </Views>
//       <Nodes> nodes no hierarchy reaches (unit nodes, ...) </Nodes>
//     </Server>
//   </UaServers>
// Nodes: <Object|Folder|View|Method|Variable|Property id=".." name=".." [displayName] [description] [typeDefinition]
//   [ref="reference type from the parent"]>, nesting child nodes. Variables also take dataType (a standard type name or
//   a node id), historizing, accessLevel (default CurrentRead, plus HistoryRead when historizing), value, eu (the value
//   is an EUInformation with that display name); children <V t="ISO time" v="value" [status="name or 0x..."]/> are the
//   recorded values, and <Ref type=".." target=".."/> adds a reference to any node (both directions are kept).
//   Names of types and reference types may be given instead of node ids.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Opc.Ua.InProcess
{
    internal static class UaDataFile
    {
        public const string EnvironmentVariable = "OPCUA_DATA_FILE";

        private static readonly object sync = new object();
        private static string loadedPath;
        private static DateTime loadedWriteTime;
        private static List<UaServer> loadedServers = new List<UaServer>();

        private static readonly Dictionary<string, int> serverStates = new Dictionary<string, int>
        {
            { "Running", 0 }, { "Failed", 1 }, { "NoConfiguration", 2 }, { "Suspended", 3 },
            { "Shutdown", 4 }, { "Test", 5 }, { "CommunicationFault", 6 }, { "Unknown", 7 }
        };

        public static string DataFilePath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable(EnvironmentVariable);
                if (!string.IsNullOrEmpty(path))
                    return path;
                var dir = Path.GetDirectoryName(typeof(UaDataFile).Assembly.Location) ?? ".";
                return Path.Combine(dir, "data", "ua-servers.xml");
            }
        }

        /// <summary>
        /// The server at this URL, from the data file (read again when it changed); null when no server is there.
        /// </summary>
        public static UaServer FindServer(string url)
        {
            lock (sync)
            {
                var path = DataFilePath;
                var writeTime = File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
                if (path != loadedPath || writeTime != loadedWriteTime)
                {
                    loadedServers = writeTime == DateTime.MinValue ? new List<UaServer>() : Load(path);
                    loadedPath = path;
                    loadedWriteTime = writeTime;
                }
                return loadedServers.FirstOrDefault(s => s.Matches(url));
            }
        }

        private static List<UaServer> Load(string path)
        {
            return XDocument.Load(path).Root.Elements("Server").Select(LoadServer).ToList();
        }

        private static UaServer LoadServer(XElement element)
        {
            var server = new UaServer((string)element.Attribute("url"))
            {
                User = (string)element.Attribute("user"),
                Password = (string)element.Attribute("password")
            };
            server.NamespaceUris.Add("http://opcfoundation.org/UA/");
            server.NamespaceUris.Add("urn:localhost:opcua-standin:" + server.Url);
            server.NamespaceUris.AddRange(element.Elements("Namespace").Select(n => (string)n.Attribute("uri")));

            var builder = new Builder(server);
            builder.AddStandardNodes((string)element.Attribute("state") ?? "Running", (bool?)element.Attribute("serverStatus") ?? true);
            foreach (var type in element.Elements().Where(e => e.Name.LocalName.EndsWith("Type")))
                builder.AddType(type);
            foreach (var child in element.Elements("Objects").Elements())
                builder.AddNode(child, ObjectIds.ObjectsFolder, true);
            foreach (var child in element.Elements("Views").Elements())
                builder.AddNode(child, ObjectIds.ViewsFolder, true);
            foreach (var child in element.Elements("Nodes").Elements())
                builder.AddNode(child, null, false);
            builder.AddExtraReferences();
            return server;
        }

        private class Builder
        {
            private readonly UaServer server;
            private readonly List<Tuple<NodeId, XElement>> extraReferences = new List<Tuple<NodeId, XElement>>();

            public Builder(UaServer server)
            {
                this.server = server;
            }

            private UaNode Add(NodeId id, NodeClass nodeClass, string name, NodeId typeDefinition = null)
            {
                var node = new UaNode
                {
                    Id = id,
                    NodeClass = nodeClass,
                    BrowseName = new QualifiedName(name, id.NamespaceIndex),
                    DisplayName = new LocalizedText(name)
                };
                if (server.Nodes.ContainsKey(id))
                    throw new InvalidDataException("Node id used twice in the UA stand-in data file: " + id);
                server.Nodes[id] = node;
                if (typeDefinition != null)
                    Link(node.Id, ReferenceTypeIds.HasTypeDefinition, typeDefinition);
                return node;
            }

            private void Link(NodeId source, NodeId referenceType, NodeId target)
            {
                server.Nodes[source].References.Add(new UaReference { ReferenceTypeId = referenceType, IsForward = true, TargetId = target });
                if (server.Nodes.TryGetValue(target, out var targetNode))
                    targetNode.References.Add(new UaReference { ReferenceTypeId = referenceType, IsForward = false, TargetId = source });
            }

            public void AddStandardNodes(string state, bool withServerStatus)
            {
                // Supertypes are held only in SuperTypeId, and no HasSubtype reference type or
                // HasSubtype references are built. In an OPC UA address space, the type tree is
                // browsed through HasSubtype references.
                void ReferenceType(uint id, string name, NodeId super) =>
                    Add(new NodeId(id), NodeClass.ReferenceType, name).SuperTypeId = super;
                ReferenceType(31, "References", null);
                ReferenceType(32, "NonHierarchicalReferences", ReferenceTypeIds.References);
                ReferenceType(33, "HierarchicalReferences", ReferenceTypeIds.References);
                ReferenceType(34, "HasChild", ReferenceTypeIds.HierarchicalReferences);
                ReferenceType(35, "Organizes", ReferenceTypeIds.HierarchicalReferences);
                ReferenceType(40, "HasTypeDefinition", ReferenceTypeIds.NonHierarchicalReferences);
                ReferenceType(44, "Aggregates", ReferenceTypeIds.HasChild);
                ReferenceType(46, "HasProperty", ReferenceTypeIds.Aggregates);
                ReferenceType(47, "HasComponent", ReferenceTypeIds.Aggregates);

                foreach (var field in typeof(DataTypes).GetFields())
                    Add(new NodeId((uint)field.GetValue(null)), NodeClass.DataType, field.Name);
                Add(new NodeId(862), NodeClass.DataType, "ServerStatusDataType");

                Add(ObjectTypeIds.BaseObjectType, NodeClass.ObjectType, "BaseObjectType");
                Add(ObjectTypeIds.FolderType, NodeClass.ObjectType, "FolderType");
                Add(ObjectTypeIds.ServerType, NodeClass.ObjectType, "ServerType");
                Add(VariableTypeIds.BaseDataVariableType, NodeClass.VariableType, "BaseDataVariableType");
                Add(VariableTypeIds.PropertyType, NodeClass.VariableType, "PropertyType");
                Add(VariableTypeIds.ServerStatusType, NodeClass.VariableType, "ServerStatusType");

                // Below Root only Objects and Views are built, whereas an OPC UA server also has a
                // Types folder there holding the type hierarchy.
                Add(ObjectIds.RootFolder, NodeClass.Object, "Root", ObjectTypeIds.FolderType);
                Add(ObjectIds.ObjectsFolder, NodeClass.Object, "Objects", ObjectTypeIds.FolderType);
                Add(ObjectIds.ViewsFolder, NodeClass.Object, "Views", ObjectTypeIds.FolderType);
                Link(ObjectIds.RootFolder, ReferenceTypeIds.Organizes, ObjectIds.ObjectsFolder);
                Link(ObjectIds.RootFolder, ReferenceTypeIds.Organizes, ObjectIds.ViewsFolder);

                Add(ObjectIds.Server, NodeClass.Object, "Server", ObjectTypeIds.ServerType);
                Link(ObjectIds.ObjectsFolder, ReferenceTypeIds.Organizes, ObjectIds.Server);
                if (!serverStates.TryGetValue(state, out var stateNumber))
                    stateNumber = serverStates["Unknown"];
                var stateParent = ObjectIds.Server;
                // With serverStatus="false" the Server object gets no ServerStatus variable, and
                // State hangs straight off Server. In an OPC UA server, ServerStatus is a
                // mandatory component of Server and State sits under it.
                if (withServerStatus)
                {
                    var status = Add(VariableIds.Server_ServerStatus, NodeClass.Variable, "ServerStatus", VariableTypeIds.ServerStatusType);
                    status.DataType = new NodeId(862);
                    status.AccessLevel = AccessLevels.CurrentRead;
                    // The value is the state name as a string, whereas an OPC UA server gives a
                    // ServerStatusDataType structure here, with start time, current time, state
                    // and build information.
                    status.Value = state;
                    Link(ObjectIds.Server, ReferenceTypeIds.HasComponent, status.Id);
                    stateParent = status.Id;
                }
                var stateNode = Add(VariableIds.Server_ServerStatus_State, NodeClass.Variable, "State", VariableTypeIds.BaseDataVariableType);
                // Int32 here, whereas the OPC UA information model gives State the ServerState
                // enumeration data type, whose values the numbers in serverStates follow.
                stateNode.DataType = new NodeId(DataTypes.Int32);
                stateNode.AccessLevel = AccessLevels.CurrentRead;
                stateNode.Value = stateNumber;
                Link(stateParent, ReferenceTypeIds.HasComponent, stateNode.Id);
            }

            private NodeId Resolve(string nameOrId)
            {
                if (nameOrId == null)
                    return null;
                if (nameOrId.Contains("="))
                    return NodeId.Parse(nameOrId);
                var node = server.Nodes.Values.FirstOrDefault(n =>
                    n.NodeClass >= NodeClass.ObjectType && n.NodeClass != NodeClass.View && n.BrowseName.Name == nameOrId);
                if (node == null)
                    throw new InvalidDataException("Unknown type name in the UA stand-in data file: " + nameOrId);
                return node.Id;
            }

            public void AddType(XElement element)
            {
                var kind = (NodeClass)Enum.Parse(typeof(NodeClass), element.Name.LocalName);
                var node = Add(NodeId.Parse((string)element.Attribute("id")), kind, (string)element.Attribute("name"));
                node.SuperTypeId = Resolve((string)element.Attribute("super"))
                                   ?? (kind == NodeClass.ReferenceType ? ReferenceTypeIds.NonHierarchicalReferences : null);
            }

            public void AddNode(XElement element, NodeId parentId, bool parentIsFolder)
            {
                var kind = element.Name.LocalName;
                var nodeClass = kind == "Folder" ? NodeClass.Object
                    : kind == "Property" ? NodeClass.Variable
                    : (NodeClass)Enum.Parse(typeof(NodeClass), kind);
                var defaultType = kind == "Folder" ? ObjectTypeIds.FolderType
                    : kind == "Property" ? VariableTypeIds.PropertyType
                    : nodeClass == NodeClass.Object ? ObjectTypeIds.BaseObjectType
                    : nodeClass == NodeClass.Variable ? VariableTypeIds.BaseDataVariableType
                    : null;
                var id = NodeId.Parse((string)element.Attribute("id"));
                var node = Add(id, nodeClass, (string)element.Attribute("name"),
                    Resolve((string)element.Attribute("typeDefinition")) ?? defaultType);
                node.DisplayName = new LocalizedText((string)element.Attribute("displayName") ?? node.BrowseName.Name);
                var description = (string)element.Attribute("description");
                if (description != null)
                    node.Description = new LocalizedText(description);

                if (nodeClass == NodeClass.Variable)
                    LoadVariable(node, element);

                if (parentId != null)
                {
                    var referenceType = Resolve((string)element.Attribute("ref"))
                                        ?? (kind == "Property" ? ReferenceTypeIds.HasProperty
                                            : parentIsFolder ? ReferenceTypeIds.Organizes
                                            : ReferenceTypeIds.HasComponent);
                    Link(parentId, referenceType, id);
                }

                foreach (var reference in element.Elements("Ref"))
                    extraReferences.Add(Tuple.Create(id, reference));
                var isFolder = kind == "Folder" || kind == "View";
                foreach (var child in element.Elements().Where(e => e.Name.LocalName != "Ref" && e.Name.LocalName != "V"))
                    AddNode(child, id, isFolder);
            }

            private void LoadVariable(UaNode node, XElement element)
            {
                node.DataType = Resolve((string)element.Attribute("dataType") ?? "Double");
                node.Historizing = (bool?)element.Attribute("historizing") ?? false;
                node.AccessLevel = (byte?)(int?)element.Attribute("accessLevel")
                                   ?? (byte)(AccessLevels.CurrentRead | (node.Historizing ? AccessLevels.HistoryRead : 0));
                var eu = (string)element.Attribute("eu");
                if (eu != null)
                {
                    // A variable with a data type of its own keeps it for its recorded values.
                    node.DataType = element.Attribute("dataType") == null ? new NodeId(DataTypes.EUInformation) : node.DataType;
                    node.Value = new ExtensionObject(new EUInformation { DisplayName = new LocalizedText(eu), Description = new LocalizedText(eu) });
                }
                else if (element.Attribute("value") != null)
                {
                    node.Value = ParseValue((string)element.Attribute("value"), node.DataType);
                }

                foreach (var recorded in element.Elements("V"))
                {
                    var time = DateTime.Parse((string)recorded.Attribute("t"), CultureInfo.InvariantCulture,
                        DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                    var status = recorded.Attribute("status") == null ? StatusCodes.Good : StatusCodes.Parse((string)recorded.Attribute("status"));
                    var value = StatusCode.IsBad(status) ? null : ParseValue((string)recorded.Attribute("v"), node.DataType);
                    node.History.Add(new DataValue(new Variant(value), status, time));
                }
                node.History.Sort((a, b) => a.SourceTimestamp.CompareTo(b.SourceTimestamp));
            }

            private static object ParseValue(string text, NodeId dataType)
            {
                if (text == null)
                    return null;
                switch (dataType.IdType == IdType.Numeric && dataType.NamespaceIndex == 0 ? (uint)dataType.Identifier : 0)
                {
                    case DataTypes.Boolean:
                        return bool.Parse(text);
                    case DataTypes.Int32:
                        return int.Parse(text, CultureInfo.InvariantCulture);
                    case DataTypes.Int64:
                        return long.Parse(text, CultureInfo.InvariantCulture);
                    case DataTypes.Float:
                        return float.Parse(text, CultureInfo.InvariantCulture);
                    case DataTypes.Double:
                        return double.Parse(text, CultureInfo.InvariantCulture);
                    case DataTypes.DateTime:
                        return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                    default:
                        return text;
                }
            }

            public void AddExtraReferences()
            {
                foreach (var extra in extraReferences)
                {
                    var target = NodeId.Parse((string)extra.Item2.Attribute("target"));
                    if (!server.Nodes.ContainsKey(target))
                        throw new InvalidDataException("Reference to an unknown node in the UA stand-in data file: " + target);
                    Link(extra.Item1, Resolve((string)extra.Item2.Attribute("type")), target);
                }
            }
        }
    }
}
