// Stand-in for the AF SDK's data pipe (OSIsoft.AF.Data): AFDataPipe, the host side that polls the event sources of the
// data references its attributes use; AFEventSource, the base a data reference's event source derives from; and
// AFDataPipeEvent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OSIsoft.AF.Asset;

namespace OSIsoft.AF.Data
{
    /// <summary>One new, changed or removed value of a signed-up attribute.</summary>
    public class AFDataPipeEvent
    {
        public AFDataPipeEvent(AFDataPipeAction action, AFValue value)
        {
            Action = action;
            Value = value;
        }

        public AFDataPipeAction Action { get; }
        public AFValue Value { get; }
        public override string ToString() => Action + " " + Value;
    }

    /// <summary>
    /// The events of one data reference kind: the host gives it the signed-up attributes and calls GetEvents; the source
    /// publishes what it found.
    /// </summary>
    public abstract class AFEventSource : IDisposable
    {
        private readonly List<AFAttribute> signups = new List<AFAttribute>();
        private readonly List<AFDataPipeEvent> published = new List<AFDataPipeEvent>();

        protected IEnumerable<AFAttribute> Signups => signups.ToList();

        /// <summary>Looks for new events and publishes them; true when more are waiting.</summary>
        protected abstract bool GetEvents();

        protected void PublishEvent(AFAttribute attribute, AFDataPipeEvent ev)
        {
            if (ev.Value != null && ev.Value.Attribute == null)
                ev.Value.Attribute = attribute;
            published.Add(ev);
        }

        internal void AddSignup(AFAttribute attribute)
        {
            if (!signups.Contains(attribute))
                signups.Add(attribute);
        }

        /// <summary>Runs GetEvents (again while it says more are waiting, at most 100 times) and takes the published events.</summary>
        internal List<AFDataPipeEvent> Poll()
        {
            for (var i = 0; i < 100 && GetEvents(); i++)
            {
            }
            var events = published.ToList();
            published.Clear();
            return events;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// The host's data pipe: attributes are signed up, and each poll asks the event source of their data reference kind
    /// (made once per kind by the kind's public static CreateDataPipe()) for new events.
    /// </summary>
    public class AFDataPipe : IDisposable
    {
        private readonly Dictionary<Type, AFEventSource> sources = new Dictionary<Type, AFEventSource>();

        public void AddSignups(IList<AFAttribute> attributes)
        {
            foreach (var attribute in attributes)
            {
                var reference = attribute.DataReference ?? throw new ArgumentException("Attribute '" + attribute.Name + "' has no data reference");
                if (!sources.TryGetValue(reference.GetType(), out var source))
                {
                    var create = reference.GetType().GetMethod("CreateDataPipe", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
                    source = create?.Invoke(null, null) as AFEventSource
                             ?? throw new NotSupportedException("Data reference '" + reference.Name + "' has no data pipe");
                    sources[reference.GetType()] = source;
                }
                source.AddSignup(attribute);
            }
        }

        /// <summary>The events every source published since the last poll.</summary>
        public IList<AFDataPipeEvent> GetUpdateEvents()
        {
            return sources.Values.SelectMany(s => s.Poll()).ToList();
        }

        public void Dispose()
        {
            foreach (var source in sources.Values)
                source.Dispose();
            sources.Clear();
        }
    }
}
