/*
 * Replays recorded browse results through the IBrowser interface. Browse builds a BrowsePosition
 * from the recorded BrowseCalls and the requested item ID, then delegates to BrowseNext.
 * BrowseNext takes up to maxElements from that position. It returns null once nothing is left,
 * which Instrument.Browse treats as the end of a branch. Filters and the single-argument Browse
 * are not supported, and the filters given to the constructor are ignored.
 */
using System;
using System.Collections.Generic;
using Opc;
using Opc.Hda;
using Telneria.Link.Connector.HDA.Wrapper.Instrumentation;
using Telneria.Link.Connector.HDA.Wrapper.Sim.Com.Hda;

namespace Telneria.Link.Connector.HDA.Wrapper.Sim.Hda
{
    public class Browser : IBrowser, IDisposable
    {
        private readonly BrowserInstance browser;

        public Browser(BrowserInstance browser, BrowseFilter[] filters)
        {
            this.browser = browser;
        }

        public BrowseFilterCollection Filters
        {
            get { throw new NotSupportedException(); }
        }

        public BrowseElement[] Browse(ItemIdentifier itemID)
        {
            throw new NotSupportedException();
        }

        public BrowseElement[] Browse(ItemIdentifier itemID, int maxElements, out IBrowsePosition position)
        {
            position = new BrowsePosition(browser.BrowseCalls, itemID);
            return BrowseNext(maxElements, ref position);
        }

        /// <summary>
        /// The position must be one created by Browse here, since it is cast straight to
        /// BrowsePosition.
        /// </summary>
        public BrowseElement[] BrowseNext(int maxElements, ref IBrowsePosition position)
        {
            var browsePosition = (BrowsePosition)position;
            var outputBrowseElements = new List<BrowseElement>();
            
            // just keep getting the "next" element
            while (outputBrowseElements.Count < maxElements)
            {
                var element = browsePosition.GetNext();

                // null means we're done
                if (element == null)
                    break;

                outputBrowseElements.Add(element);
            }

            // null elements means done
            if (outputBrowseElements.Count == 0)
                return null;

            return outputBrowseElements.ToArray();
        }

        public void Dispose()
        {
        }
    }
}
