/*
 * Simulates paging through recorded browse calls. It scans the recorded list for calls whose
 * branch matches the requested one and yields their result elements in order. When one matching
 * call runs out of elements, it moves on to the next matching call.
 */
using System;
using System.Collections.Generic;
using Opc;
using Opc.Hda;
using Telneria.Link.Connector.HDA.Wrapper.Instrumentation;

namespace Telneria.Link.Connector.HDA.Wrapper.Sim.Com.Hda
{
    public class BrowsePosition : IBrowsePosition
    {
        /// <summary>
        /// List enumerators are structs, so these fields must stay non-readonly; otherwise MoveNext
        /// would advance a copy and never progress.
        /// </summary>
        private List<BrowseCall>.Enumerator browseCallIterator;
        private bool browseCallFound;
        private List<BrowseElementInstance>.Enumerator browseElementIterator;
        private readonly ItemIdentifier branch;

        public BrowsePosition(List<BrowseCall> browseCalls, ItemIdentifier branch)
        {
            browseCallIterator = browseCalls.GetEnumerator();
            browseCallFound = false;
            this.branch = branch;
        }

	    /// <summary>
	    /// Matches identifiers that are the same reference or both null, and rejects a single null.
	    /// Otherwise it compares ItemName and ItemPath, so two distinct identifiers with the same
	    /// name and path match.
	    /// </summary>
	    private bool elementsEqual(ItemIdentifier a, ItemIdentifier b)
	    {
	        if ((object)a == (object)b)
	        {
	            return true;
	        }
	        if (((object)a == null) || ((object)b == null))
	        {
	            return false;
	        }
	        if ((a.ItemName == b.ItemName) && (a.ItemPath == b.ItemPath))
	        {
	            return true;
	        }
	        return false;
	    }

	    /// <summary>
	    /// A matching call with a recorded error throws its message when it is reached. Once the
	    /// list is exhausted, Current is null and null is returned to signal the end.
	    /// </summary>
	    public BrowseElement GetNext()
	    {
	        while (!browseCallFound)
	        {
	            browseCallIterator.MoveNext();
	            if (browseCallIterator.Current == null)
	            {
	                return null;
	            }
	            var browseCall = browseCallIterator.Current;
	            if (elementsEqual(browseCall.Branch, branch))
	            {
	                if (browseCall.Error != null)
	                {
	                    throw new Exception(browseCall.Error.Message);
	                }
	                browseCallFound = true;
	                browseElementIterator = browseCall.Results.GetEnumerator();
	            }
	        }
	        browseElementIterator.MoveNext();
	        if (browseElementIterator.Current == null)
	        {
	            browseCallFound = false;
	            return(GetNext());
	        }
	        return browseElementIterator.Current.BrowseElement;
	    }

        public object Clone()
        {
            throw new NotImplementedException();
        }

	    public void Dispose()
	    {
	    }
    }
}
