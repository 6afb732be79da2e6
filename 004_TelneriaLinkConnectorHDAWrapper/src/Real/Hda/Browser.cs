/*
 * Wraps an HDA browser so every browse and dispose call runs through the server's shared OpcApi
 * queue, using the timeout captured at creation. The filter list is read directly without queuing.
 * Each call blocks the caller until the underlying browser returns, and a timed-out call surfaces
 * as a TimeoutException.
 */
using System;
using Opc.Hda;
using GalneLin = Telneria.Link.Connector.HDA.Wrapper.GalneLin;

namespace Telneria.Link.Connector.HDA.Wrapper.Real.Hda
{
    /// <summary>
    /// Provides logic for monitoring data on an OPC Server that implements HDA.
    /// </summary>

    public class Browser : IBrowser
    {
        /// <summary>
        /// Copied at construction, so later changes to the server's timeout don't affect this
        /// browser.
        /// </summary>
        private readonly TimeSpan? opcApiCallTimeout;
        private readonly IBrowser browser;
        private readonly OpcApi opcApi;


        public Browser(IBrowser browser, TimeSpan? opcApiCallTimeout, OpcApi opcApi)
        {
            this.opcApiCallTimeout = opcApiCallTimeout;
            this.browser = browser;
            this.opcApi = opcApi;
        }

        public BrowseFilterCollection Filters
        {
            get { return browser.Filters; }
        }

        public BrowseElement[] Browse(Opc.ItemIdentifier itemID)
        {
            BrowseElement[] results = null;
            opcApi.Call(() =>
            {
                results = browser.Browse(itemID);
            }, opcApiCallTimeout);
            return results;
        }

	    public BrowseElement[] Browse(Opc.ItemIdentifier itemID, int maxElements, out Opc.IBrowsePosition position)
	    {
	        BrowseElement[] results = null;
	        // Lambdas cannot capture out or ref parameters, so the position travels through a
	        // local and is copied out after the call.
	        Opc.IBrowsePosition _position = null;
	        opcApi.Call(() =>
	        {
	            results = browser.Browse(itemID, maxElements, out _position);
	        }, opcApiCallTimeout);
	        position = _position;
	        return results;
	    }

	    public BrowseElement[] BrowseNext(int maxElements, ref Opc.IBrowsePosition position)
	    {
	        BrowseElement[] results = null;
	        // Seeded from the incoming position so the underlying browser resumes where the last
	        // page stopped, then written back to the caller.
	        Opc.IBrowsePosition _position = position;
	        opcApi.Call(() =>
	        {
	            results = browser.BrowseNext(maxElements, ref _position);
	        }, opcApiCallTimeout);
	        position = _position;
	        return results;
	    }

	    public void Dispose()
	    {
	        opcApi.Call(() =>
	        {
	            browser.Dispose();
            }, opcApiCallTimeout);
	    }
    }
}
