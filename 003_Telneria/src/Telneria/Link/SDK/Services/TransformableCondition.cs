/*
 * Wraps a single ConditionUpdateInputV1 so a generic property transform can read, write and delete
 * condition fields by name without knowing the model type. GetProperty, SetProperty and
 * RemoveProperty each run the same chain of ordinal name comparisons against PropertyNames. A name
 * that matches none of them is treated as a custom scalar property kept in the input's Properties
 * list. Every method, Copy included, reads and changes the one input object held in the readonly
 * field, so changes are visible to whoever holds the object returned by GetInputObject. Copy
 * builds a new wrapper by replaying fields through SetProperty rather than cloning the model.
 */
using Telneria.Sdk.Model;
using System;
using System.Collections.Generic;

namespace Telneria.Link.SDK.Services
{
    /// <summary>
    /// Type is reported as the constant "Condition" and has no field in the model, and
    /// RemoveProperty refuses to remove it.
    /// </summary>
    internal class TransformableCondition : Transformable<ConditionUpdateInputV1>
    {
        /// <summary>
        /// The one model object that every accessor reads and writes; the reference is fixed after
        /// construction, but its contents are changed in place.
        /// </summary>
        private readonly ConditionUpdateInputV1 input;

        /// <summary>
        /// Starts from an empty model; Copy uses this as the target it fills.
        /// </summary>
        public TransformableCondition()
        {
            this.input = new ConditionUpdateInputV1();
        }

        /// <summary>
        /// Wraps the caller's object without copying it, so edits made through this wrapper land
        /// directly in that object.
        /// </summary>
        public TransformableCondition(ConditionUpdateInputV1 input)
        {
            this.input = input;
        }

        /// <summary>
        /// Copies through GetProperty and SetProperty instead of cloning, so every fixed string
        /// field passes through PropertyTransformer.ToStr again. The copy gets a new model and new
        /// property entries, but it shares the FormulaParameters list and each Value object with
        /// the source.
        /// </summary>
        public Transformable<ConditionUpdateInputV1> Copy()
        {
            TransformableCondition c = new TransformableCondition();
            // This list must stay in step with the fixed branches of GetProperty and SetProperty,
            // because a field left out here is not copied. MaximumDuration is passed with no unit,
            // so its stored text, which already includes any unit, is copied unchanged.
            foreach (string f in new string[] { PropertyNames.DataId, PropertyNames.DatasourceClass, PropertyNames.HostId, PropertyNames.DatasourceId,
                                     PropertyNames.Description, PropertyNames.Formula, PropertyNames.FormulaParameters, PropertyNames.HistoricalDataVersion, PropertyNames.MaximumDuration,
                                     PropertyNames.Name, PropertyNames.PreviousDataId, PropertyNames.ReplaceCapsuleProperties, PropertyNames.ScopedTo, PropertyNames.SyncToken, PropertyNames.SourceSecurityString, PropertyNames.SecurityString,PropertyNames.UnitOfMeasure})
            {
                // ReplaceCapsuleProperties round-trips through the bool? cast in SetProperty, and
                // FormulaParameters is handed over as the same list reference.
                c.SetProperty(f, GetProperty(f));
            }
            // Custom scalar properties are replayed after the fixed fields, each into a new
            // ScalarPropertyV1 on the copy with the same name, value and unit.
            if (input.Properties != null)
            {
                // Duplicate names in the source collapse: the second SetProperty call for a name
                // finds the entry made by the first and overwrites its value and unit, so the copy
                // keeps the last one.
                foreach (ScalarPropertyV1 sp in input.Properties)
                {
                    c.SetProperty(sp.Name, sp.Value, sp.UnitOfMeasure);
                }
            }
            // Additional properties go through the private helper so they stay in
            // AdditionalProperties, because SetProperty would send unknown names to Properties
            // instead.
            if (input.AdditionalProperties != null)
            {
                foreach (ScalarPropertyV1 sp in input.AdditionalProperties)
                {
                    c.SetAdditionalProperty(sp.Name, sp.Value, sp.UnitOfMeasure);
                }
            }
            // Only a capsule property's name and unit are handled here, so those two values are
            // all that the copy receives.
            if (input.CapsuleProperties != null)
            {
                foreach (CapsulePropertyInputV1 cp in input.CapsuleProperties)
                {
                    c.SetCapsuleProperty(cp.Name, cp.UnitOfMeasure);
                }
            }
            return c;
        }

        /// <summary>
        /// Returns the live model, not a snapshot, so it reflects every change made through this
        /// wrapper so far.
        /// </summary>
        public ConditionUpdateInputV1 GetInputObject()
        {
            return input;
        }

        /// <summary>
        /// Names are compared ordinally and case-sensitively. A name reaches the Properties search
        /// only after it fails every fixed branch, so a custom property can never shadow a built-in
        /// field. The result is null both when a field is unset and when no property has the name.
        /// </summary>
        public object GetProperty(string propertyName)
        {
            // Answered from the constant before the model is consulted, so the result does not
            // depend on anything set on the input.
            if (String.Equals(propertyName, PropertyNames.Type))
            {
                return "Condition";
            }
            else if (String.Equals(propertyName, PropertyNames.DataId))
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
                // The FormulaParameters name maps to the model's Parameters field, and the list
                // itself is returned, so a caller that changes it changes the model.
                return input.Parameters;
            }
            else if (String.Equals(propertyName, PropertyNames.HistoricalDataVersion))
            {
                return input.HistoricalDataVersion;
            }
            else if (String.Equals(propertyName, PropertyNames.MaximumDuration))
            {
                // Returns the stored text, which already includes any unit that SetProperty
                // appended.
                return input.MaximumDuration;
            }
            else if (String.Equals(propertyName, PropertyNames.Name))
            {
                return input.Name;
            }
            else if (String.Equals(propertyName, PropertyNames.PreviousDataId))
            {
                return input.PreviousDataId;
            }
            else if (String.Equals(propertyName, PropertyNames.ReplaceCapsuleProperties))
            {
                return input.ReplaceCapsuleProperties;
            }
            else if (String.Equals(propertyName, PropertyNames.ScopedTo))
            {
                return input.ScopedTo;
            }
            else if (String.Equals(propertyName, PropertyNames.SyncToken))
            {
                return input.SyncToken;
            }
            else if (String.Equals(propertyName, PropertyNames.SourceSecurityString))
            {
                return input.SourceSecurityString;
            }
            else if (String.Equals(propertyName, PropertyNames.SecurityString))
            {
                return input.SecurityString;
            }
            else if (String.Equals(propertyName, PropertyNames.UnitOfMeasure))
            {
                return input.UnitOfMeasure;
            }
            else
            {
                // The null-conditional covers an input whose Properties list was never created;
                // Find returns the first entry whose Name matches exactly.
                ScalarPropertyV1 prop = input.Properties?.Find(s => s.Name == propertyName);
                return prop?.Value;
            }
        }

        /// <summary>
        /// Writes go to the same fields that GetProperty reads. Each value is converted to text
        /// with PropertyTransformer.ToStr, except the list and flag fields, which are cast.
        /// unitOfMeasure is used only by MaximumDuration and by custom properties; the other fixed
        /// fields ignore it.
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
                // Direct cast: null is accepted, a List<string> is stored by reference, and any
                // other type throws InvalidCastException.
                input.Parameters = (List<string>)propertyValue;
            }
            else if (String.Equals(propertyName, PropertyNames.HistoricalDataVersion))
            {
                input.HistoricalDataVersion = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.MaximumDuration))
            {
                // A unit is folded into the text only when the value is not already a string. For
                // example, value 30 with unit "min" becomes ToStr(30) followed directly by "min"
                // with no separator, while the string "30min" is stored as given and the unit is
                // dropped.
                if(unitOfMeasure!=null && !(propertyValue is string))
                {
                    propertyValue = PropertyTransformer.ToStr(propertyValue) + PropertyTransformer.ToStr(unitOfMeasure);
                }
                input.MaximumDuration = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.Name))
            {
                input.Name = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.PreviousDataId))
            {
                input.PreviousDataId = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.ReplaceCapsuleProperties))
            {
                // Unboxing cast: a boxed bool or null works, but any other type, including the
                // string "true", throws InvalidCastException.
                input.ReplaceCapsuleProperties = (bool?)propertyValue;
            }
            else if (String.Equals(propertyName, PropertyNames.ScopedTo))
            {
                input.ScopedTo = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.SyncToken))
            {
                input.SyncToken = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.SourceSecurityString))
            {
                input.SourceSecurityString = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.SecurityString))
            {
                input.SecurityString = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.UnitOfMeasure))
            {
                input.UnitOfMeasure = PropertyTransformer.ToStr(propertyValue);
            }
            else
            {
                // Treat this as an append property
                if (input.Properties == null)
                {
                    // Created lazily, so an input with no custom properties keeps a null list
                    // until the first one is set.
                    input.Properties = new List<ScalarPropertyV1>();
                }
                // Upsert by name keeps names unique: an existing entry is reused in its place in
                // the list, and a new name is appended at the end.
                ScalarPropertyV1 prop = input.Properties.Find(s => s.Name == propertyName);
                if (prop == null)
                {
                    prop = new ScalarPropertyV1();
                    prop.Name = propertyName;
                    input.Properties.Add(prop);
                }
                prop.Value = propertyValue;
                // The unit is always overwritten, so setting a property again without a unit
                // clears the unit given earlier.
                prop.UnitOfMeasure = unitOfMeasure;
            }
        }

        /// <summary>
        /// Performs the same upsert as the custom-property branch of SetProperty, but on
        /// AdditionalProperties; in this class only Copy calls it.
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
        /// Upserts a capsule property by name and sets only its unit, leaving an existing entry's
        /// other data as it was.
        /// </summary>
        private void SetCapsuleProperty(string propertyName, string unitOfMeasure)
        {
            // Treat this as an capsule property
            if (input.CapsuleProperties == null)
            {
                input.CapsuleProperties = new List<CapsulePropertyInputV1>();
            }
            CapsulePropertyInputV1 prop = input.CapsuleProperties.Find(s => s.Name == propertyName);
            if (prop == null)
            {
                prop = new CapsulePropertyInputV1();
                prop.Name = propertyName;
                input.CapsuleProperties.Add(prop);
            }
            prop.UnitOfMeasure = unitOfMeasure;
        }

        /// <summary>
        /// Clearing a fixed field sets it to null, and clearing a custom property deletes every
        /// Properties entry with that name. An unknown name with no Properties list does nothing.
        /// propertyName.Equals is an instance call, so a null name throws NullReferenceException
        /// before any branch runs.
        /// </summary>
        public void RemoveProperty(string propertyName)
        {
            // Type and DataId may not be removed; the exception ends the transform step that asked
            // for the removal, and the model is left unchanged.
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
            else if (String.Equals(propertyName, PropertyNames.HistoricalDataVersion))
            {
                input.HistoricalDataVersion = null;
            }
            else if (String.Equals(propertyName, PropertyNames.MaximumDuration))
            {
                input.MaximumDuration = null;
            }
            else if (String.Equals(propertyName, PropertyNames.Name))
            {
                input.Name = null;
            }
            else if (String.Equals(propertyName, PropertyNames.PreviousDataId))
            {
                input.PreviousDataId = null;
            }
            else if (String.Equals(propertyName, PropertyNames.ReplaceCapsuleProperties))
            {
                input.ReplaceCapsuleProperties = null;
            }
            else if (String.Equals(propertyName, PropertyNames.ScopedTo))
            {
                input.ScopedTo = null;
            }
            else if (String.Equals(propertyName, PropertyNames.SyncToken))
            {
                input.SyncToken = null;
            }
            else if (String.Equals(propertyName, PropertyNames.SourceSecurityString))
            {
                input.SourceSecurityString = null;
            }
            else if (String.Equals(propertyName, PropertyNames.SecurityString))
            {
                input.SecurityString = null;
            }
            else if (String.Equals(propertyName, PropertyNames.UnitOfMeasure))
            {
                input.UnitOfMeasure = null;
            }
            else
            {
                // Treat this as a remove property
                if (input.Properties != null)
                {
                    // RemoveAll deletes all matching entries, not only the first;
                    // AdditionalProperties and CapsuleProperties are not searched.
                    input.Properties.RemoveAll(it => it.Name.Equals(propertyName));
                }
            }
        }

        /// <summary>
        /// Only the name and data ID are shown; either one prints as empty text when null, because
        /// string concatenation treats null as empty.
        /// </summary>
        public override string ToString()
        {
            return "Condition(name = " + input.Name + ", dataId = " + input.DataId + ")";
        }
    }
}
