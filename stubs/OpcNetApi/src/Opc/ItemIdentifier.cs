// Stand-in for Opc.ItemIdentifier and Opc.IdentifiedResult of the OPC .NET API: how an item is named on a server.
namespace Opc
{
    public class ItemIdentifier
    {
        public ItemIdentifier()
        {
        }

        public ItemIdentifier(string itemName)
        {
            ItemName = itemName;
        }

        public ItemIdentifier(string itemPath, string itemName)
        {
            ItemPath = itemPath;
            ItemName = itemName;
        }

        public ItemIdentifier(ItemIdentifier itemID)
        {
            if (itemID != null)
            {
                ItemPath = itemID.ItemPath;
                ItemName = itemID.ItemName;
                ClientHandle = itemID.ClientHandle;
                ServerHandle = itemID.ServerHandle;
            }
        }

        public string ItemName { get; set; }
        public string ItemPath { get; set; }
        public object ClientHandle { get; set; }
        public object ServerHandle { get; set; }

        /// <summary>A text that identifies the item by path and name.</summary>
        public string Key
        {
            get { return ToString(); }
        }

        public override string ToString()
        {
            return ItemPath == null ? ItemName : ItemPath + "/" + ItemName;
        }
    }

    public class IdentifiedResult : ItemIdentifier
    {
        public IdentifiedResult()
        {
        }

        public IdentifiedResult(ItemIdentifier item) : base(item)
        {
            ResultID = ResultID.S_OK;
        }

        public IdentifiedResult(ItemIdentifier item, ResultID resultID) : base(item)
        {
            ResultID = resultID;
        }

        public ResultID ResultID { get; set; }
        public string DiagnosticInfo { get; set; }
    }
}
