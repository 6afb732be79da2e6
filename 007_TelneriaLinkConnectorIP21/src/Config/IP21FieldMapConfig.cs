/*
 * Declares the two query back ends, ado and sqlplusx, and the per-map settings: source table, tag
 * format, type override and an enabled flag.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Telneria.Link.Connector.IP21.Config
{ 
    public enum IP21QueryMethod
    {
        ado,
        sqlplusx
    }

    public class IP21FieldMapConfig
    {
        public string Map { get; set; }
        public string Table { get; set; }
        public bool Enabled { get; set; }
        public string TagFormat { get; set; }
        public string TypeOverride { get; set; }
        
    }
}
