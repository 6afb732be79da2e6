/*
 * Extends the base server contract with HDA operations: status and attribute queries, item
 * validation, and factories for browsers and trends. It also carries an optional per-call timeout
 * that implementations may apply to API calls.
 */
using System;
using Opc;
using Opc.Hda;

namespace Telneria.Link.Connector.HDA.Wrapper.GalneLin.Hda
{
	/// <summary>
	/// Defines an OPC Server that implements HDA.
	/// </summary>
	public interface Server : GalneLin.Server
	{
        TimeSpan? OpcApiCallTimeout { get; set; }
        Opc.Hda.ServerStatus GetStatus();
        Opc.Hda.Attribute[] GetAttributes();
        IBrowser CreateBrowser(BrowseFilter[] filters, out ResultID[] results);
        Trend CreateTrend();
        IdentifiedResult[] ValidateItems(ItemIdentifier[] items);
	}
}
