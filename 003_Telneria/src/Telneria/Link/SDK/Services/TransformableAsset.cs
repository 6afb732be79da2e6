/*
 * Gives property transforms a get, set and remove view by name over one PutAssetInputV1. Seven
 * standard names map onto the input's own fields, Type is reported but never stored, and every
 * other name maps onto the input's Properties list of ScalarPropertyV1. All edits go straight into
 * the wrapped input, which GetInputObject hands back. Copy builds a separate wrapper by replaying
 * each property through SetProperty.
 */
using Telneria.Sdk.Model;
using System;
using System.Collections.Generic;

namespace Telneria.Link.SDK.Services
{
    /// <summary>
    /// Wraps one asset input. Custom properties live in Properties.
    /// </summary>
    internal class TransformableAsset : Transformable<PutAssetInputV1>
    {
        /// <summary>
        /// The one object that every read and write goes to. The reference is readonly, but its
        /// fields and Properties list are changed in place.
        /// </summary>
        private readonly PutAssetInputV1 input;

        public TransformableAsset()
        {
            // Copy relies on this so that the copy gets its own input object.
            this.input = new PutAssetInputV1();
        }

        public TransformableAsset(PutAssetInputV1 input)
        {
            // Keeps the caller's object, not a copy, so edits made through this wrapper show up in
            // that object.
            this.input = input;
        }

        public Transformable<PutAssetInputV1> Copy()
        {
            TransformableAsset c = new TransformableAsset();
            // Type is left out because SetProperty has no branch for it and would add it as a
            // custom property.
            foreach (string f in new string[] { PropertyNames.DataId, PropertyNames.Description, PropertyNames.HostId, PropertyNames.Name,
                                    PropertyNames.SecurityString, PropertyNames.SourceSecurityString, PropertyNames.SyncToken })
            {
                // Each standard value goes back through PropertyTransformer.ToStr on its way into
                // the copy.
                c.SetProperty(f, GetProperty(f));
            }
            // When the source has no Properties list, the copy's list stays null as well, because
            // the standard names never create it.
            if (input.Properties != null)
            {
                foreach (ScalarPropertyV1 sp in input.Properties)
                {
                    // New ScalarPropertyV1 entries are created in the copy, so the two lists share
                    // no entries. The Value objects themselves are passed on as they are.
                    c.SetProperty(sp.Name, sp.Value, sp.UnitOfMeasure);
                }
            }
            return c;
        }

        public PutAssetInputV1 GetInputObject()
        {
            // Returns the live object, so later SetProperty or RemoveProperty calls still change
            // it.
            return input;
        }

        /// <summary>
        /// Type always reads "Asset". Unknown names are looked up in Properties.
        /// </summary>
        public object GetProperty(string propertyName)
        {
            // String.Equals compares ordinally and is case-sensitive, so a name that differs from
            // a standard name only in case falls through to the custom-property lookup.
            if (String.Equals(propertyName, PropertyNames.Type))
            {
                return "Asset";
            }
            else if (String.Equals(propertyName, PropertyNames.DataId))
            {
                return input.DataId;
            }
            else if (String.Equals(propertyName, PropertyNames.Description))
            {
                return input.Description;
            }
            else if (String.Equals(propertyName, PropertyNames.HostId))
            {
                return input.HostId;
            }
            else if (String.Equals(propertyName, PropertyNames.Name))
            {
                return input.Name;
            }
            else if (String.Equals(propertyName, PropertyNames.SecurityString))
            {
                return input.SecurityString;
            }
            else if (String.Equals(propertyName, PropertyNames.SourceSecurityString))
            {
                return input.SourceSecurityString;
            }
            else if (String.Equals(propertyName, PropertyNames.SyncToken))
            {
                return input.SyncToken;
            }
            else
            {
                // Returns the first entry with that name. It returns null when the list is null,
                // when no entry matches, or when the entry's value is null, and callers cannot
                // tell these cases apart.
                return input.Properties?.Find(s => s.Name == propertyName)?.Value;
            }
        }

        public void SetProperty(string propertyName, object propertyValue, string unitOfMeasure = null)
        {
            if (String.Equals(propertyName, PropertyNames.DataId))
            {
                // Standard fields are stored as strings through ToStr, and unitOfMeasure is
                // ignored for them.
                input.DataId = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.Description))
            {
                input.Description = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.HostId))
            {
                input.HostId = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.Name))
            {
                input.Name = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.SecurityString))
            {
                input.SecurityString = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.SourceSecurityString))
            {
                input.SourceSecurityString = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.SyncToken))
            {
                input.SyncToken = PropertyTransformer.ToStr(propertyValue);
            }
            else
            {
                // The list is only created on the first custom property that is set.
                if (input.Properties == null)
                {
                    input.Properties = new List<ScalarPropertyV1>();
                }
                // An existing entry is reused, so repeated sets do not add duplicates. Only the
                // first entry with a given name is updated.
                ScalarPropertyV1 prop = input.Properties.Find(s => s.Name == propertyName);
                if (prop == null)
                {
                    prop = new ScalarPropertyV1();
                    prop.Name = propertyName;
                    input.Properties.Add(prop);
                }
                // Custom values are stored unconverted, unlike the standard fields.
                prop.Value = propertyValue;
                // The unit is always overwritten, so setting a value without a unit clears a unit
                // set earlier.
                prop.UnitOfMeasure = unitOfMeasure;
            }
        }

        /// <summary>
        /// Type and DataId can't be removed because the item can't be identified without them.
        /// </summary>
        public void RemoveProperty(string propertyName)
        {
            // Uses the instance Equals, so a null propertyName throws NullReferenceException here.
            if (propertyName.Equals(PropertyNames.Type) || propertyName.Equals(PropertyNames.DataId))
            {
                throw new System.InvalidOperationException(
                    String.Format("Property transform tried to remove the property '{0}', which is not allowed.", propertyName));
            }
            else if (String.Equals(propertyName, PropertyNames.Description))
            {
                // Removing a standard field means setting it to null.
                input.Description = null;
            }
            else if (String.Equals(propertyName, PropertyNames.HostId))
            {
                input.HostId = null;
            }
            else if (String.Equals(propertyName, PropertyNames.Name))
            {
                input.Name = null;
            }
            else if (String.Equals(propertyName, PropertyNames.SecurityString))
            {
                input.SecurityString = null;
            }
            else if (String.Equals(propertyName, PropertyNames.SourceSecurityString))
            {
                input.SourceSecurityString = null;
            }
            else if (String.Equals(propertyName, PropertyNames.SyncToken))
            {
                input.SyncToken = null;
            }
            else
            {
                // Removes every entry with that name, duplicates included. Nothing happens when
                // the list is null or no entry matches.
                input.Properties?.RemoveAll(it => it.Name.Equals(propertyName));
            }
        }

        public override string ToString()
        {
            return "Asset(name = " + input.Name + ", dataId = " + input.DataId + ")";
        }
    }
}
