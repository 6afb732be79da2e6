/*
 * Wraps one UserGroupWithIdInputV1 for property transforms, mapping six standard names onto its
 * fields and reporting Type as a fixed value. Unlike the asset wrapper, it has no list of custom
 * properties: GetProperty returns null for other names, and SetProperty and RemoveProperty fall
 * through every branch. Edits change the wrapped input directly, and GetInputObject returns that
 * same object. Copy replays the named fields through SetProperty and assigns the remaining fields
 * directly.
 */
using Telneria.Sdk.Model;
using System;

namespace Telneria.Link.SDK.Services
{
    /// <summary>
    /// Wraps one user group input. A user group has only its standard fields, so a transform
    /// naming any other property changes nothing.
    /// </summary>
    internal class TransformableUserGroup : Transformable<UserGroupWithIdInputV1>
    {
        /// <summary>
        /// The single target of all reads and writes. Its fields are changed in place.
        /// </summary>
        private readonly UserGroupWithIdInputV1 input;

        public TransformableUserGroup()
        {
            // Used by Copy so that the copy owns a separate input object.
            this.input = new UserGroupWithIdInputV1();
        }

        public TransformableUserGroup(UserGroupWithIdInputV1 input)
        {
            // Stores the caller's object as it is, so edits through the wrapper are seen by that
            // caller.
            this.input = input;
        }

        /// <summary>
        /// The fields without a display name (IsEnabled, Mapping, Mappings) are carried over as
        /// they are.
        /// </summary>
        public Transformable<UserGroupWithIdInputV1> Copy()
        {
            TransformableUserGroup c = new TransformableUserGroup();
            // These six names are every field that SetProperty handles. Type is omitted because it
            // is fixed and has no branch.
            foreach (string f in new string[] { PropertyNames.DataId, PropertyNames.DatasourceClass, PropertyNames.DatasourceId,
                                    PropertyNames.Description, PropertyNames.Name, PropertyNames.SyncToken })
            {
                c.SetProperty(f, GetProperty(f));
            }
            // These fields are assigned directly, skipping SetProperty and its ToStr conversion.
            c.input.IsEnabled = input.IsEnabled;
            c.input.Mapping = input.Mapping;
            c.input.Mappings = input.Mappings;
            return c;
        }

        public UserGroupWithIdInputV1 GetInputObject()
        {
            // Returns the live object, not a snapshot.
            return input;
        }

        public object GetProperty(string propertyName)
        {
            // The comparison is ordinal and case-sensitive, so a name that differs in case returns
            // null at the end.
            if (String.Equals(propertyName, PropertyNames.Type))
            {
                return "UserGroup";
            }
            else if (String.Equals(propertyName, PropertyNames.DataId))
            {
                return input.DataId;
            }
            else if (String.Equals(propertyName, PropertyNames.DatasourceClass))
            {
                return input.DatasourceClass;
            }
            else if (String.Equals(propertyName, PropertyNames.DatasourceId))
            {
                return input.DatasourceId;
            }
            else if (String.Equals(propertyName, PropertyNames.Description))
            {
                return input.Description;
            }
            else if (String.Equals(propertyName, PropertyNames.Name))
            {
                return input.Name;
            }
            else if (String.Equals(propertyName, PropertyNames.SyncToken))
            {
                return input.SyncToken;
            }
            // Names such as HostId, which the asset wrapper knows, also land here and read as
            // null.
            return null;
        }

        public void SetProperty(string propertyName, object propertyValue, string unitOfMeasure = null)
        {
            // unitOfMeasure is ignored in every branch, because user groups have no units.
            if (String.Equals(propertyName, PropertyNames.DataId))
            {
                // Every field is stored as a string through ToStr.
                input.DataId = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.DatasourceClass))
            {
                input.DatasourceClass = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.DatasourceId))
            {
                input.DatasourceId = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.Description))
            {
                input.Description = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.Name))
            {
                input.Name = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.SyncToken))
            {
                input.SyncToken = PropertyTransformer.ToStr(propertyValue);
            }
        }

        public void RemoveProperty(string propertyName)
        {
            // A null propertyName throws NullReferenceException here, since Equals is called on
            // it.
            if (propertyName.Equals(PropertyNames.Type) || propertyName.Equals(PropertyNames.DataId))
            {
                throw new System.InvalidOperationException(
                    String.Format("Property transform tried to remove the property '{0}', which is not allowed.", propertyName));
            }
            else if (String.Equals(propertyName, PropertyNames.DatasourceClass))
            {
                // Removing a field means setting it to null. Unknown names fall past every branch
                // with no effect.
                input.DatasourceClass = null;
            }
            else if (String.Equals(propertyName, PropertyNames.DatasourceId))
            {
                input.DatasourceId = null;
            }
            else if (String.Equals(propertyName, PropertyNames.Description))
            {
                input.Description = null;
            }
            else if (String.Equals(propertyName, PropertyNames.Name))
            {
                input.Name = null;
            }
            else if (String.Equals(propertyName, PropertyNames.SyncToken))
            {
                input.SyncToken = null;
            }
        }

        public override string ToString()
        {
            return "UserGroup(name = " + input.Name + ", dataId = " + input.DataId + ")";
        }
    }
}
