// Stand-in for Opc.Specification of the OPC .NET API: names the kind of OPC server an enumeration looks for.
namespace Opc
{
    public struct Specification
    {
        public Specification(string id, string description)
        {
            ID = id;
            Description = description;
        }

        public string ID { get; set; }
        public string Description { get; set; }

        /// <summary>Historical Data Access 1.0 servers reached through COM.</summary>
        public static readonly Specification COM_HDA_10 = new Specification("COM_HDA_10", "Historical Data Access 1.0");

        public override string ToString()
        {
            return Description;
        }
    }
}
