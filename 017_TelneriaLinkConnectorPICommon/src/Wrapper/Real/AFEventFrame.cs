/*
 * Wraps an SDK event frame. Its name, identifiers, times and properties pass straight through,
 * while the parent, child frames, referenced element, template and attributes come back as
 * wrappers. The constructor is private, so instances come only from wrap, which turns null into
 * null.
 */
using System;
using System.Collections.Generic;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using OSIsoft.AF.EventFrame;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class AFEventFrame : IAFEventFrame
    {
        private readonly OSIsoft.AF.EventFrame.AFEventFrame real;

        public string Name => real.Name;

        public System.Guid ID => real.ID;

        public string UniqueId => real.UniqueID;

        public string Description => real.Description;

        /// <summary>
        /// The null-conditional read returns null when the wrapped frame is null.
        /// </summary>
        public string CategoriesString => real?.CategoriesString;

        public OSIsoft.AF.Time.AFTime StartTime => real.StartTime;

        public OSIsoft.AF.Time.AFTime EndTime => real.EndTime;

        public OSIsoft.AF.Time.AFTimeRange TimeRange => real.TimeRange;

        /// <summary>
        /// Goes through wrap, so a null parent gives null rather than a wrapper.
        /// </summary>
        public IAFEventFrame Parent => wrap(real.Parent);

        public string GetPath()
        {
            return real.GetPath();
        }

        public IAFElement PrimaryReferencedElement => real.PrimaryReferencedElement.GetAFElement();

        public IAFElementTemplate Template => AFElementTemplate.wrap(real.Template);

        public IAFAttributes Attributes => AFAttributes.wrap(real.Attributes);

        public IDictionary<string, object> ExtendedProperties => real.ExtendedProperties;

        /// <summary>
        /// A new list of wrappers is built on every read, so each call walks the children again.
        /// Adding to or removing from the returned list does not touch the SDK collection.
        /// </summary>
        public IList<IAFEventFrame> EventFrames
        {
            get
            {
                var temp = new List<IAFEventFrame>();

                foreach (OSIsoft.AF.EventFrame.AFEventFrame e in real.EventFrames)
                {
                    temp.Add(wrap(e));
                }

                return temp;
            }
        }

        public OSIsoft.AF.EventFrame.AFEventFrame Real => real;

        public static AFEventFrame wrap(
            OSIsoft.AF.EventFrame.AFEventFrame _real)
        {
            if (_real == null)
            {
                return null;
            }

            return new AFEventFrame(_real);
        }

        private AFEventFrame(OSIsoft.AF.EventFrame.AFEventFrame _real)
        {
            real = _real;
        }
    }
}
