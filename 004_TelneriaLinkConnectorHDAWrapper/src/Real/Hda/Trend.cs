/*
 * Wraps an OpcCom HDA trend bound to a real server's underlying object. Query settings (time
 * range, bounds, value limit and aggregate) pass straight through to the trend. Adding items,
 * reading attributes, raw reads and disposal are queued on the server's shared OpcApi with the
 * timeout copied at creation. A caller adds items and sets the range before reading.
 */
using System;
using System.Reflection;
using log4net;
using Opc;
using Opc.Hda;
using GalneLin=Telneria.Link.Connector.HDA.Wrapper.GalneLin;

namespace Telneria.Link.Connector.HDA.Wrapper.Real.Hda
{
    /// <summary>
    /// Provides logic for monitoring data on an OPC Server that implements HDA.
    /// </summary>
    public class Trend : GalneLin.Hda.Trend
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly Opc.Hda.Trend real;
        /// <summary>
        /// Copied at construction, so changing the server's timeout afterwards leaves this trend's
        /// calls unchanged.
        /// </summary>
        private readonly TimeSpan? opcApiCallTimeout;
        private readonly OpcApi opcApi;

        /// <summary>
        /// Disposing only clears the trend's items through the queue; the server and its scheduler
        /// stay usable.
        /// </summary>
        public void Dispose()
        {
            opcApi.Call(() =>
            {
                real.ClearItems();
            }, opcApiCallTimeout);
        }

        public Time StartTime
        {
            get { return real.StartTime; }
            set { real.StartTime = value; }
        }

        public Time EndTime
        {
            get { return real.EndTime; }
            set { real.EndTime = value; }
        }

        public bool IncludeBounds
        {
            get { return real.IncludeBounds; }
            set { real.IncludeBounds = value; }
        }

        public int MaxValues
        {
            get { return real.MaxValues; }
            set { real.MaxValues = value; }
        }

        public int AggregateID
        {
            get { return real.AggregateID; }
            set { real.AggregateID = value; }
        }

        public ItemCollection Items
        {
            get { return real.Items; }
        }

        /// <summary>
        /// Takes the concrete real server because the trend must be built on its OpcCom server
        /// object.
        /// </summary>
        public Trend(Telneria.Link.Connector.HDA.Wrapper.Real.Hda.Server server, TimeSpan? opcApiCallTimeout, OpcApi opcApi) 
        {
            real = new Opc.Hda.Trend(server.Real);
            this.opcApiCallTimeout = opcApiCallTimeout;
            this.opcApi = opcApi;
        }

        public Item AddItem(ItemIdentifier itemID)
        {
            Item result = null;
            opcApi.Call(() =>
            {
                result = real.AddItem(itemID);
            }, opcApiCallTimeout);
            return result;
        }

        public ItemAttributeCollection ReadAttributes(ItemIdentifier item, int[] attributeIDs)
        {
            ItemAttributeCollection result = null;
            opcApi.Call(() =>
            {
                result = real.ReadAttributes(item, attributeIDs);
            }, opcApiCallTimeout);
            return result;
        }

        /// <summary>
        /// The blocking wait ends either with the read's result or with its exception rethrown, and
        /// a timeout becomes a TimeoutException.
        /// </summary>
        public ItemValueCollection[] ReadRaw()
        {
            ItemValueCollection[] result = null;
            opcApi.Call(() =>
            {
                result = real.ReadRaw();
            }, opcApiCallTimeout);
            return result;
        }
    }
}
