/*
 * Wraps a PutScalarInputV1 so a generic property transform can read, write and delete scalar
 * fields by name. GetProperty, SetProperty and RemoveProperty share one set of ordinal name checks
 * against PropertyNames, and any other name is a custom entry in the input's Properties list. All
 * the methods work on the single input object held in the readonly field, which GetInputObject
 * returns live. Copy creates a fresh model and replays the fixed fields, then Properties, then
 * AdditionalProperties into it.
 */
using Telneria.Sdk.Model;
using System;
using System.Collections.Generic;

namespace Telneria.Link.SDK.Services
{
    /// <summary>
    /// Type is the SCALAR constant rather than model data, and RemoveProperty refuses to remove it.
    /// </summary>
    internal class TransformableScalar : Transformable<PutScalarInputV1>
    {
        /// <summary>
        /// The single model shared by all accessors; the reference is fixed, but its contents are
        /// changed in place.
        /// </summary>
        private readonly PutScalarInputV1 input;
        /// <summary>
        /// The value GetProperty returns for the Type name.
        /// </summary>
        private const string SCALAR = "Scalar";

        /// <summary>
        /// Starts from an empty model, which Copy fills field by field.
        /// </summary>
        public TransformableScalar()
        {
            this.input = new PutScalarInputV1();
        }

        /// <summary>
        /// Stores the caller's object by reference, so changes made through this wrapper are seen
        /// by the caller.
        /// </summary>
        public TransformableScalar(PutScalarInputV1 input)
        {
            this.input = input;
        }

        /// <summary>
        /// Copies through GetProperty and SetProperty instead of cloning. The copy gets a new
        /// PutScalarInputV1 and new property entries, but it shares the FormulaParameters list and
        /// every Value object with the source.
        /// </summary>
        public Transformable<PutScalarInputV1> Copy()
        {
            TransformableScalar c = new TransformableScalar();
            // This list must match the fixed branches of GetProperty and SetProperty, because a
            // field left out here is not copied. No fixed scalar field takes a unit, so none is
            // passed.
            foreach (string f in new string[] { PropertyNames.DataId, PropertyNames.DatasourceClass, PropertyNames.HostId, PropertyNames.DatasourceId, PropertyNames.Description,
                                    PropertyNames.Formula, PropertyNames.FormulaParameters, PropertyNames.Name, PropertyNames.NumberFormat,
                                    PropertyNames.PreviousDataId, PropertyNames.ScopedTo, PropertyNames.SyncToken, PropertyNames.UnitOfMeasure, PropertyNames.SourceSecurityString, PropertyNames.SecurityString })
            {
                c.SetProperty(f, GetProperty(f));
            }
            if (input.Properties != null)
            {
                // Re-adding by name collapses duplicates: if two entries share a name, the copy
                // holds one entry with the later value and unit.
                foreach (ScalarPropertyV1 sp in input.Properties)
                {
                    c.SetProperty(sp.Name, sp.Value, sp.UnitOfMeasure);
                }
            }
            // Additional properties go through the private helper so they stay in
            // AdditionalProperties, because SetProperty sends unknown names to Properties.
            if (input.AdditionalProperties != null)
            {
                foreach (ScalarPropertyV1 sp in input.AdditionalProperties)
                {
                    c.SetAdditionalProperty(sp.Name, sp.Value, sp.UnitOfMeasure);
                }
            }
            return c;
        }

        /// <summary>
        /// Returns the live model that the transform has been editing.
        /// </summary>
        public PutScalarInputV1 GetInputObject()
        {
            return input;
        }

        /// <summary>
        /// Fixed names are tried first, so a custom property whose name equals a built-in one
        /// cannot be read through here. The result is null when the field is unset or when no
        /// custom entry matches.
        /// </summary>
        public object GetProperty(string propertyName)
        {
            // This branch returns before the chain below, because Type has no field in the model.
            if (String.Equals(propertyName, PropertyNames.Type))
            {
                return SCALAR;
            }
            if (String.Equals(propertyName, PropertyNames.DataId))
            {
                return input.DataId;
            }
            else if (String.Equals(propertyName, PropertyNames.DatasourceClass))
            {
                return input.DatasourceClass;
            }
            else if (String.Equals(propertyName, PropertyNames.HostId))
            {
                return input.HostId;
            }
            else if (String.Equals(propertyName, PropertyNames.DatasourceId))
            {
                return input.DatasourceId;
            }
            else if (String.Equals(propertyName, PropertyNames.Description))
            {
                return input.Description;
            }
            else if (String.Equals(propertyName, PropertyNames.Formula))
            {
                return input.Formula;
            }
            else if (String.Equals(propertyName, PropertyNames.FormulaParameters))
            {
                // Returns the model's own list, so a caller that changes it changes the model.
                return input.Parameters;
            }
            else if (String.Equals(propertyName, PropertyNames.Name))
            {
                return input.Name;
            }
            else if (String.Equals(propertyName, PropertyNames.NumberFormat))
            {
                return input.NumberFormat;
            }
            else if (String.Equals(propertyName, PropertyNames.PreviousDataId))
            {
                return input.PreviousDataId;
            }
            else if (String.Equals(propertyName, PropertyNames.ScopedTo))
            {
                return input.ScopedTo;
            }
            else if (String.Equals(propertyName, PropertyNames.SyncToken))
            {
                return input.SyncToken;
            }
            else if (String.Equals(propertyName, PropertyNames.UnitOfMeasure))
            {
                return input.UnitOfMeasure;
            }
            else if (String.Equals(propertyName, PropertyNames.SourceSecurityString))
            {
                return input.SourceSecurityString;
            }
            else if (String.Equals(propertyName, PropertyNames.SecurityString))
            {
                return input.SecurityString;
            }
            else
            {
                // The null-conditional handles a missing Properties list; Find takes the first
                // entry whose Name is ordinal-equal.
                ScalarPropertyV1 prop = input.Properties?.Find(s => s.Name == propertyName);
                return prop?.Value;
            }
        }

        /// <summary>
        /// String fields pass through PropertyTransformer.ToStr. unitOfMeasure matters only for
        /// custom properties, since no fixed scalar field takes a unit.
        /// </summary>
        public void SetProperty(string propertyName, object propertyValue, string unitOfMeasure = null)
        {
            if (String.Equals(propertyName, PropertyNames.DataId))
            {
                input.DataId = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.DatasourceClass))
            {
                input.DatasourceClass = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.HostId))
            {
                input.HostId = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.DatasourceId))
            {
                input.DatasourceId = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.Description))
            {
                input.Description = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.Formula))
            {
                input.Formula = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.FormulaParameters))
            {
                // Cast, not conversion: null or a List<string> is stored, the list by reference,
                // and any other type throws InvalidCastException.
                input.Parameters = (List<string>)propertyValue;
            }
            else if (String.Equals(propertyName, PropertyNames.Name))
            {
                input.Name = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.NumberFormat))
            {
                input.NumberFormat = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.PreviousDataId))
            {
                input.PreviousDataId = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.ScopedTo))
            {
                input.ScopedTo = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.SyncToken))
            {
                input.SyncToken = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.UnitOfMeasure))
            {
                input.UnitOfMeasure = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.SourceSecurityString))
            {
                input.SourceSecurityString = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.SecurityString))
            {
                input.SecurityString = PropertyTransformer.ToStr(propertyValue);
            }
            else
            {
                // Treat this as an append property
                if (input.Properties == null)
                {
                    // Created on first use, so an input without custom properties keeps Properties
                    // null.
                    input.Properties = new List<ScalarPropertyV1>();
                }
                // Reuses an entry with the same name so names stay unique in the list; a new name
                // is appended at the end.
                ScalarPropertyV1 prop = input.Properties.Find(s => s.Name == propertyName);
                if (prop == null)
                {
                    prop = new ScalarPropertyV1();
                    prop.Name = propertyName;
                    input.Properties.Add(prop);
                }
                prop.Value = propertyValue;
                // Overwritten on every call, so leaving out the unit on a later call clears an
                // earlier unit.
                prop.UnitOfMeasure = unitOfMeasure;
            }
        }

        /// <summary>
        /// Performs the same upsert as SetProperty's fallback, but on AdditionalProperties; here
        /// only Copy uses it.
        /// </summary>
        private void SetAdditionalProperty(string propertyName, object propertyValue, string unitOfMeasure)
        {
            // Treat this as an additional append property
            if (input.AdditionalProperties == null)
            {
                input.AdditionalProperties = new List<ScalarPropertyV1>();
            }
            ScalarPropertyV1 prop = input.AdditionalProperties.Find(s => s.Name == propertyName);
            if (prop == null)
            {
                prop = new ScalarPropertyV1();
                prop.Name = propertyName;
                input.AdditionalProperties.Add(prop);
            }
            prop.Value = propertyValue;
            prop.UnitOfMeasure = unitOfMeasure;
        }

        /// <summary>
        /// Fixed fields are set to null, and custom properties are deleted by name; with no
        /// Properties list the call does nothing. A null name throws NullReferenceException at the
        /// first Equals call.
        /// </summary>
        public void RemoveProperty(string propertyName)
        {
            // Type and DataId may not be removed; the exception aborts the transform step that
            // asked for the removal before anything changes.
            if (propertyName.Equals(PropertyNames.Type) || propertyName.Equals(PropertyNames.DataId))
            {
                throw new System.InvalidOperationException(
                    String.Format("Property transform tried to remove the property '{0}', which is not allowed.", propertyName));
            }
            else if (String.Equals(propertyName, PropertyNames.DatasourceClass))
            {
                input.DatasourceClass = null;
            }
            else if (String.Equals(propertyName, PropertyNames.HostId))
            {
                input.HostId = null;
            }
            else if (String.Equals(propertyName, PropertyNames.DatasourceId))
            {
                input.DatasourceId = null;
            }
            else if (String.Equals(propertyName, PropertyNames.Description))
            {
                input.Description = null;
            }
            else if (String.Equals(propertyName, PropertyNames.Formula))
            {
                input.Formula = null;
            }
            else if (String.Equals(propertyName, PropertyNames.FormulaParameters))
            {
                input.Parameters = null;
            }
            else if (String.Equals(propertyName, PropertyNames.Name))
            {
                input.Name = null;
            }
            else if (String.Equals(propertyName, PropertyNames.NumberFormat))
            {
                input.NumberFormat = null;
            }
            else if (String.Equals(propertyName, PropertyNames.PreviousDataId))
            {
                input.PreviousDataId = null;
            }
            else if (String.Equals(propertyName, PropertyNames.ScopedTo))
            {
                input.ScopedTo = null;
            }
            else if (String.Equals(propertyName, PropertyNames.SyncToken))
            {
                input.SyncToken = null;
            }
            else if (String.Equals(propertyName, PropertyNames.UnitOfMeasure))
            {
                input.UnitOfMeasure = null;
            }
            else if (String.Equals(propertyName, PropertyNames.SourceSecurityString))
            {
                input.SourceSecurityString = null;
            }
            else if (String.Equals(propertyName, PropertyNames.SecurityString))
            {
                input.SecurityString = null;
            }
            else
            {
                // Treat this as a remove property
                if (input.Properties != null)
                {
                    // Deletes all entries with the name. AdditionalProperties is not searched, so
                    // an additional property is not removed by this path.
                    input.Properties.RemoveAll(it => it.Name.Equals(propertyName));
                }
            }
        }

        /// <summary>
        /// A null name or data ID prints as empty text.
        /// </summary>
        public override string ToString()
        {
            return "Scalar(name = " + input.Name + ", dataId = " + input.DataId + ")";
        }
    }
}
