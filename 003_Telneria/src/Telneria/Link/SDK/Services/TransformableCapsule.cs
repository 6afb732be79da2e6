/*
 * Presents one capsule to property transforms as an editable set of named properties while leaving
 * the original capsule unchanged. The constructor copies start, end and the property sequence into
 * private state. Edits only touch the private list, and GetInputObject builds a new Capsule from
 * the current state. Type and DataId can be read but not changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK.Services
{
    /// <summary>
    /// Wraps one capsule of a condition. The condition's Data ID can be read, so transforms can
    /// match on it, but it is not part of the capsule; every other name is a capsule property.
    /// </summary>
    internal class TransformableCapsule : Transformable<Capsule>
    {
        private readonly TimeInstant start;
        private readonly TimeInstant end;
        /// <summary>
        /// Only used for reading and for ToString. It is never written into a capsule.
        /// </summary>
        private readonly string dataId;
        private readonly List<Capsule.Property> properties;

        public TransformableCapsule(Capsule capsule, string dataId)
            : this(capsule.Start, capsule.End, dataId, capsule.Properties)
        {
        }

        private TransformableCapsule(TimeInstant start, TimeInstant end, string dataId, IEnumerable<Capsule.Property> properties)
        {
            this.start = start;
            this.end = end;
            this.dataId = dataId;
            // Copies the sequence into a new list, so adding or removing entries never reaches the
            // source. Entries are shared until they are replaced.
            this.properties = new List<Capsule.Property>(properties);
        }

        public Transformable<Capsule> Copy()
        {
            // The copy starts from the current list, including earlier edits, and its list is
            // independent.
            return new TransformableCapsule(start, end, dataId, properties);
        }

        /// <summary>
        /// Builds a new capsule; the wrapped one is never changed.
        /// </summary>
        public Capsule GetInputObject()
        {
            // A call made after further edits returns a capsule that includes them.
            return new Capsule(start, end, properties);
        }

        public object GetProperty(string propertyName)
        {
            if (String.Equals(propertyName, PropertyNames.Type))
            {
                return "Capsule";
            }
            if (String.Equals(propertyName, PropertyNames.DataId))
            {
                return dataId;
            }
            // Returns the first match. It returns null when no property has the name.
            return properties.FirstOrDefault(p => p.Name == propertyName)?.Value;
        }

        public void SetProperty(string propertyName, object propertyValue, string unitOfMeasure = null)
        {
            // Unlike the asset wrapper, DataId cannot be set here because it belongs to the
            // condition, not the capsule.
            if (String.Equals(propertyName, PropertyNames.Type) || String.Equals(propertyName, PropertyNames.DataId))
            {
                throw new InvalidOperationException(
                    String.Format("Property transform tried to set the capsule property '{0}', which is not allowed.", propertyName));
            }
            // The value is converted with ToStr, unlike the asset's custom properties, which keep
            // the raw object.
            var replacement = new Capsule.Property(propertyName, PropertyTransformer.ToStr(propertyValue), unitOfMeasure);
            // The entry is replaced rather than changed in place, so it keeps its position and
            // entries shared with other copies are left alone.
            int index = properties.FindIndex(p => p.Name == propertyName);
            if (index >= 0)
            {
                properties[index] = replacement;
            }
            else
            {
                properties.Add(replacement);
            }
        }

        public void RemoveProperty(string propertyName)
        {
            if (propertyName.Equals(PropertyNames.Type) || propertyName.Equals(PropertyNames.DataId))
            {
                throw new InvalidOperationException(
                    String.Format("Property transform tried to remove the property '{0}', which is not allowed.", propertyName));
            }
            // Removes every entry with the name. A name that is not present is a no-op.
            properties.RemoveAll(p => p.Name == propertyName);
        }

        public override string ToString()
        {
            return "Capsule(dataId = " + dataId + ", start = " + start + ", end = " + end + ")";
        }
    }
}
