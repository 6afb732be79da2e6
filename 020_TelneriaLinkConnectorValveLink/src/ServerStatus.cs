/*
 * Connection flag and item counts from the query server; the connection uses the counts only as
 * totals in progress logs.
 */
using System;

namespace Telneria.Link.Connector.ValveLink
{
    public class ServerStatus
    {
        public bool IsConnectedToDb { get; set; }
        public DateTime UpSince { get; set; }
        public int NumQueries { get; set; }
        public int NumSignals { get; set; }
        public int NumAssets { get; set; }
        public int NumRelationships { get; set; }
    }
}
