// Stand-in for Opc.Hda.Server and its browser in the OPC .NET API: an HDA server reached through a Factory. Here the
// factory (OpcCom.Factory) opens the matching server of the stand-in's data file, and every call is answered from it.
using System;
using System.Collections.Generic;
using System.Linq;
using OpcCom;

namespace Opc.Hda
{
    public class Server : Opc.Server
    {
        private HdaServerData data;
        private DateTime connectTime;

        public Server(Factory factory, URL url) : base(factory, url)
        {
        }

        public override bool IsConnected
        {
            get { return data != null; }
        }

        public override void Connect(ConnectData connectData)
        {
            if (data != null)
                throw new InvalidOperationException("Already connected to " + Url);
            if (factory == null)
                throw new InvalidOperationException("No factory to reach " + Url);
            data = factory.CreateInstance(Url, connectData);
            Name = data.Name;
            connectTime = DateTime.UtcNow;
        }

        public override void Disconnect()
        {
            data = null;
        }

        /// <summary>The opened server; throws when not connected.</summary>
        internal HdaServerData Data
        {
            get
            {
                if (data == null)
                    throw new InvalidOperationException("The server " + Url + " is not connected");
                return data;
            }
        }

        /// <summary>
        /// StartTime is the moment this client connected and CurrentTime is read from the local
        /// clock, while the OPC .NET API reports the start and current times the server itself
        /// gives.
        /// </summary>
        public ServerStatus GetStatus()
        {
            var server = Data;
            return new ServerStatus
            {
                VendorInfo = server.VendorInfo,
                ProductVersion = server.ProductVersion,
                ServerState = server.State,
                StatusInfo = server.StatusInfo,
                MaxReturnValues = server.MaxReturnValues,
                StartTime = connectTime,
                CurrentTime = DateTime.UtcNow
            };
        }

        public Attribute[] GetAttributes()
        {
            return Data.Attributes.Select(a => new Attribute { ID = a.ID, Name = a.Name, Description = a.Description, DataType = a.DataType })
                .ToArray();
        }

        /// <summary>A browser over the item tree; there is one S_OK result per filter given.</summary>
        public IBrowser CreateBrowser(BrowseFilter[] filters, out ResultID[] results)
        {
            var server = Data;
            results = (filters ?? new BrowseFilter[0]).Select(f => ResultID.S_OK).ToArray();
            return new Browser(server, filters);
        }

        /// <summary>Each item comes back with S_OK and its server handle when the server knows it, else E_UNKNOWN_ITEM_NAME.</summary>
        public IdentifiedResult[] ValidateItems(ItemIdentifier[] items)
        {
            var server = Data;
            var results = new IdentifiedResult[items.Length];
            for (var i = 0; i < items.Length; i++)
            {
                var node = server.Find(items[i]);
                if (node != null && !node.IsItem)
                    node = null;
                results[i] = new IdentifiedResult(items[i], node != null ? ResultID.S_OK : ResultID.Da.E_UNKNOWN_ITEM_NAME);
                if (node != null)
                    results[i].ServerHandle = node.Handle;
            }
            return results;
        }

        private class Position : IBrowsePosition
        {
            public HdaNode Branch;
            public int Next;

            public object Clone()
            {
                return MemberwiseClone();
            }

            public void Dispose()
            {
            }
        }

        private class Browser : IBrowser
        {
            private readonly HdaServerData server;
            private readonly BrowseFilterCollection filters = new BrowseFilterCollection();

            public Browser(HdaServerData server, BrowseFilter[] filters)
            {
                this.server = server;
                if (filters != null)
                    this.filters.AddRange(filters);
            }

            public BrowseFilterCollection Filters
            {
                get { return filters; }
            }

            public BrowseElement[] Browse(ItemIdentifier itemID)
            {
                IBrowsePosition position = null;
                return Browse(itemID, 0, out position);
            }

            /// <summary>The first maxElements children of the branch (all when 0); position is null once none remain.</summary>
            public BrowseElement[] Browse(ItemIdentifier itemID, int maxElements, out IBrowsePosition position)
            {
                var branch = itemID == null || (itemID.ItemName == null && itemID.ItemPath == null) ? server.Root : server.Find(itemID);
                if (branch == null)
                    throw new ResultIDException(ResultID.Da.E_UNKNOWN_ITEM_NAME, "Unknown branch " + itemID);
                position = new Position { Branch = branch, Next = 0 };
                return BrowseNext(maxElements, ref position);
            }

            public BrowseElement[] BrowseNext(int maxElements, ref IBrowsePosition position)
            {
                var current = position as Position;
                if (current == null)
                    throw new ResultIDException(ResultID.E_INVALIDARG, "Not a browse position of this server");
                var children = current.Branch.Children;
                var count = children.Count - current.Next;
                if (maxElements > 0 && count > maxElements)
                    count = maxElements;
                var page = children.Skip(current.Next).Take(count).Select(child => child.ToBrowseElement()).ToArray();
                current.Next += count;
                if (current.Next >= children.Count)
                    position = null;
                return page;
            }

            public void Dispose()
            {
            }
        }
    }
}
