// Part of the OPC .NET API stand-in: reads the data file of HDA servers that OpcCom.Factory and OpcCom.ServerEnumerator
// serve in place of COM. The file is XML:
//   <OpcHdaServers>
//     <Server url="opchda://localhost/ProgID" name="..." vendor="..." version="..." state="Running" maxReturnValues="0"
//             statusInfo="..." user="..." password="...">           (user/password optional: then Connect needs them)
//       <Attribute id="1" name="DATA_TYPE" type="System.Int16" description="..."/>
//       <Branch name="Area">                                      (itemName defaults to the parent's + "." + name)
//         <Item name="Temp" itemName="Area.Temp" itemPath="...">
//           <Attr id="1" value="5"/>                              (converted to the attribute's type)
//           <Attr id="3" error="E_FAIL"/>                         (reading this attribute fails with that result)
//           <Value time="2024-01-01T00:00:00Z" value="20.5" type="System.Double" quality="192" historian="Raw"/>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Opc;
using Opc.Hda;

namespace OpcCom
{
    internal static class HdaDataFile
    {
        public const string Variable = "OPCNETAPI_DATA_FILE";

        /// <summary>The servers of the file named by OPCNETAPI_DATA_FILE; without one there is no OPC on this machine.</summary>
        public static List<HdaServerData> Load()
        {
            var path = Environment.GetEnvironmentVariable(Variable);
            if (string.IsNullOrEmpty(path))
                throw new PlatformNotSupportedException("No OPC servers: set " + Variable + " to an OPC HDA data file");
            if (!File.Exists(path))
                throw new FileNotFoundException("The OPC HDA data file named by " + Variable + " does not exist", path);

            var document = XDocument.Load(path);
            return document.Root.Elements("Server").Select(readServer).ToList();
        }

        private static HdaServerData readServer(XElement element)
        {
            var server = new HdaServerData
            {
                Url = new URL((string)element.Attribute("url")),
                Name = (string)element.Attribute("name"),
                VendorInfo = (string)element.Attribute("vendor"),
                ProductVersion = (string)element.Attribute("version"),
                State = (ServerState)Enum.Parse(typeof(ServerState), (string)element.Attribute("state") ?? "Running"),
                MaxReturnValues = (int?)element.Attribute("maxReturnValues") ?? 0,
                StatusInfo = (string)element.Attribute("statusInfo"),
                User = (string)element.Attribute("user"),
                Password = (string)element.Attribute("password"),
                LoadTime = DateTime.UtcNow
            };
            server.Name = server.Name ?? server.Url.Path;
            foreach (var attribute in element.Elements("Attribute"))
            {
                server.Attributes.Add(new HdaAttributeData
                {
                    ID = (int)attribute.Attribute("id"),
                    Name = (string)attribute.Attribute("name"),
                    Description = (string)attribute.Attribute("description"),
                    DataType = Type.GetType((string)attribute.Attribute("type") ?? "System.String", true)
                });
            }
            readChildren(server, server.Root, element);
            return server;
        }

        private static void readChildren(HdaServerData server, HdaNode parent, XElement element)
        {
            foreach (var child in element.Elements().Where(e => e.Name == "Branch" || e.Name == "Item"))
            {
                var name = (string)child.Attribute("name");
                var node = new HdaNode
                {
                    Name = name,
                    ItemName = (string)child.Attribute("itemName") ?? (parent.ItemName == null ? name : parent.ItemName + "." + name),
                    ItemPath = (string)child.Attribute("itemPath"),
                    IsItem = child.Name == "Item",
                    Handle = server.ByHandle.Count + 1
                };
                server.ByHandle.Add(node.Handle, node);
                parent.Children.Add(node);

                foreach (var attr in child.Elements("Attr"))
                {
                    var id = (int)attr.Attribute("id");
                    var error = (string)attr.Attribute("error");
                    if (error != null)
                    {
                        node.AttributeErrors[id] = ResultID.Parse(error);
                        continue;
                    }
                    var type = server.Attributes.FirstOrDefault(a => a.ID == id)?.DataType ?? typeof(string);
                    node.AttributeValues[id] = Opc.Convert.ChangeType((string)attr.Attribute("value"), type);
                }

                foreach (var value in child.Elements("Value"))
                {
                    var typeName = (string)value.Attribute("type") ?? "System.Double";
                    var text = (string)value.Attribute("value");
                    node.Values.Add(new HdaValue
                    {
                        Timestamp = DateTime.Parse((string)value.Attribute("time"), CultureInfo.InvariantCulture,
                            DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal),
                        Value = text == null ? null : Opc.Convert.ChangeType(text, Type.GetType(typeName, true)),
                        Quality = new Opc.Da.Quality((short)((int?)value.Attribute("quality") ?? 0xC0)),
                        HistorianQuality = (Opc.Hda.Quality)Enum.Parse(typeof(Opc.Hda.Quality), (string)value.Attribute("historian") ?? "Raw")
                    });
                }
                node.Values.Sort((a, b) => a.Timestamp.CompareTo(b.Timestamp));

                readChildren(server, node, child);
            }
        }
    }

    /// <summary>One HDA server of the data file.</summary>
    internal class HdaServerData
    {
        public URL Url;
        public string Name;
        public string VendorInfo;
        public string ProductVersion;
        public ServerState State;
        public int MaxReturnValues;
        public string StatusInfo;
        public string User;
        public string Password;
        public DateTime LoadTime;
        public readonly List<HdaAttributeData> Attributes = new List<HdaAttributeData>();
        public readonly HdaNode Root = new HdaNode();
        public readonly Dictionary<int, HdaNode> ByHandle = new Dictionary<int, HdaNode>();

        /// <summary>Same scheme, path and port; "localhost", "127.0.0.1", "." and this machine's name are one host.</summary>
        public bool Matches(URL url)
        {
            return url != null &&
                   string.Equals(Url.Scheme, url.Scheme, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(Url.Path, url.Path, StringComparison.OrdinalIgnoreCase) &&
                   Url.Port == url.Port &&
                   string.Equals(host(Url.HostName), host(url.HostName), StringComparison.OrdinalIgnoreCase);
        }

        private static string host(string name)
        {
            if (name == null || name == "." || name == "127.0.0.1" || string.Equals(name, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                return "localhost";
            return name;
        }

        /// <summary>The branch or item with this name and path, or null.</summary>
        public HdaNode Find(ItemIdentifier id)
        {
            if (id == null)
                return null;
            return ByHandle.Values.FirstOrDefault(n => n.ItemName == id.ItemName && n.ItemPath == id.ItemPath);
        }
    }

    internal class HdaAttributeData
    {
        public int ID;
        public string Name;
        public string Description;
        public Type DataType;
    }

    internal class HdaNode
    {
        public string Name;
        public string ItemName;
        public string ItemPath;
        public bool IsItem;
        public int Handle;
        public readonly List<HdaNode> Children = new List<HdaNode>();
        public readonly Dictionary<int, object> AttributeValues = new Dictionary<int, object>();
        public readonly Dictionary<int, ResultID> AttributeErrors = new Dictionary<int, ResultID>();
        public readonly List<HdaValue> Values = new List<HdaValue>();

        public BrowseElement ToBrowseElement()
        {
            return new BrowseElement { Name = Name, ItemName = ItemName, ItemPath = ItemPath, IsItem = IsItem, HasChildren = Children.Count > 0 };
        }
    }

    internal class HdaValue
    {
        public DateTime Timestamp;
        public object Value;
        public Opc.Da.Quality Quality;
        public Opc.Hda.Quality HistorianQuality;
    }
}
