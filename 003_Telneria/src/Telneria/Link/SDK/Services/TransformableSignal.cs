/*
 * Wraps a SignalWithIdInputV1 so a generic property transform can read, write and delete signal
 * fields by name. Names that match no fixed field are kept in the input's AdditionalProperties
 * list rather than in a Properties list. GetProperty, SetProperty and RemoveProperty run parallel
 * chains of ordinal comparisons against PropertyNames, all acting on the single input object in
 * the readonly field. Copy builds a fresh model and replays the fixed fields, then the additional
 * properties, through SetProperty.
 */
using Telneria.Sdk.Model;
using System;
using System.Collections.Generic;

namespace Telneria.Link.SDK.Services
{
    /// <summary>
    /// Type is reported as the constant "Signal" and has no field in the model, and RemoveProperty
    /// refuses to remove it.
    /// </summary>
    internal class TransformableSignal : Transformable<SignalWithIdInputV1>
    {
        /// <summary>
        /// The one model that every accessor changes; the reference is set once in a constructor.
        /// </summary>
        private readonly SignalWithIdInputV1 input;

        /// <summary>
        /// Empty model that Copy uses as its target.
        /// </summary>
        public TransformableSignal()
        {
            this.input = new SignalWithIdInputV1();
        }

        /// <summary>
        /// Wraps the given object without copying it, so edits made through this wrapper show up in
        /// the caller's object.
        /// </summary>
        public TransformableSignal(SignalWithIdInputV1 input)
        {
            this.input = input;
        }

        /// <summary>
        /// Builds a new wrapper around a fresh model by reading each fixed field and writing it
        /// back through SetProperty, then replaying the additional properties. The copy gets new
        /// ScalarPropertyV1 entries but shares the FormulaParameters list and each Value object
        /// with the source.
        /// </summary>
        public Transformable<SignalWithIdInputV1> Copy()
        {
            TransformableSignal c = new TransformableSignal();
            // Keep this list in step with the fixed branches below, because fields left out are
            // not copied. MaximumInterpolation is passed without a unit, so its stored text, which
            // already carries any unit, is copied as is.
            foreach (string f in new string[] { PropertyNames.DataId, PropertyNames.DatasourceClass, PropertyNames.DatasourceId, PropertyNames.Description,
                                    PropertyNames.Formula, PropertyNames.FormulaParameters, PropertyNames.HistoricalDataVersion, PropertyNames.InterpolationMethod, PropertyNames.KeyUnitOfMeasure,
                                    PropertyNames.MaximumInterpolation, PropertyNames.Name, PropertyNames.NumberFormat, PropertyNames.PreviousDataId,
                                    PropertyNames.ScopedTo, PropertyNames.SecurityString, PropertyNames.SourceSecurityString, PropertyNames.SyncToken,PropertyNames.ValueUnitOfMeasure })
            {
                c.SetProperty(f, GetProperty(f));
            }
            if (input.AdditionalProperties != null)
            {
                foreach (ScalarPropertyV1 sp in input.AdditionalProperties)
                {
                    // SetProperty is enough here because its fallback writes to
                    // AdditionalProperties. An entry whose name equals a fixed property name would
                    // go to that field instead. Repeated names collapse to one entry holding the
                    // last value and unit.
                    c.SetProperty(sp.Name, sp.Value, sp.UnitOfMeasure);
                }
            }
            return c;
        }

        /// <summary>
        /// Returns the live model, including every change made through this wrapper.
        /// </summary>
        public SignalWithIdInputV1 GetInputObject()
        {
            return input;
        }

        /// <summary>
        /// A custom name is searched in AdditionalProperties only after every fixed name fails, so
        /// built-in fields take precedence. Unset fields and unknown names both give null.
        /// </summary>
        public object GetProperty(string propertyName)
        {
            // Returns before any field is read, so the answer does not depend on the model's
            // contents.
            if (String.Equals(propertyName, PropertyNames.Type))
            {
                return "Signal";
            }
            if (String.Equals(propertyName, PropertyNames.DataId))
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
            else if (String.Equals(propertyName, PropertyNames.Formula))
            {
                return input.Formula;
            }
            else if (String.Equals(propertyName, PropertyNames.FormulaParameters))
            {
                // The list is returned by reference, so changing it changes the model.
                return input.FormulaParameters;
            }
            else if (String.Equals(propertyName, PropertyNames.HistoricalDataVersion))
            {
                return input.HistoricalDataVersion;
            }
            else if (String.Equals(propertyName, PropertyNames.InterpolationMethod))
            {
                return input.InterpolationMethod;
            }
            else if (String.Equals(propertyName, PropertyNames.KeyUnitOfMeasure))
            {
                return input.KeyUnitOfMeasure;
            }
            else if (String.Equals(propertyName, PropertyNames.MaximumInterpolation))
            {
                // Returns the stored text, including any unit that SetProperty folded in.
                return input.MaximumInterpolation;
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
            else if (String.Equals(propertyName, PropertyNames.ValueUnitOfMeasure))
            {
                return input.ValueUnitOfMeasure;
            }
            else
            {
                // Handles a null AdditionalProperties list; Find returns the first entry whose
                // Name is ordinal-equal.
                ScalarPropertyV1 prop = input.AdditionalProperties?.Find(s => s.Name == propertyName);
                return prop?.Value;
            }
        }

        /// <summary>
        /// String values go through PropertyTransformer.ToStr, and FormulaParameters is cast.
        /// unitOfMeasure is used only by MaximumInterpolation and by custom entries.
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
                // Direct cast: null or a List<string> is stored by reference, and any other type
                // throws InvalidCastException.
                input.FormulaParameters = (List<string>)propertyValue;
            }
            else if (String.Equals(propertyName, PropertyNames.HistoricalDataVersion))
            {
                input.HistoricalDataVersion = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.InterpolationMethod))
            {
                input.InterpolationMethod = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.KeyUnitOfMeasure))
            {
                input.KeyUnitOfMeasure = PropertyTransformer.ToStr(propertyValue);
            }
            else if (String.Equals(propertyName, PropertyNames.MaximumInterpolation))
            {
                // A non-string value gets its unit appended with no separator; for example, 2 with
                // unit "h" becomes ToStr(2) followed by "h". A string value is stored as given and
                // the unit is ignored, and without a unit the value is stored alone.
                if (unitOfMeasure != null && !(propertyValue is string))
                {
                    propertyValue = PropertyTransformer.ToStr(propertyValue) + PropertyTransformer.ToStr(unitOfMeasure);
                }
                input.MaximumInterpolation = PropertyTransformer.ToStr(propertyValue);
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
            else if (String.Equals(propertyName, PropertyNames.ValueUnitOfMeasure))
            {
                input.ValueUnitOfMeasure = PropertyTransformer.ToStr(propertyValue);
            }
            else
            {
                // Treat this as an additional append property
                if (input.AdditionalProperties == null)
                {
                    // Created on first use, so a signal without custom properties keeps a null
                    // list.
                    input.AdditionalProperties = new List<ScalarPropertyV1>();
                }
                // Upsert by name keeps names unique: an existing entry keeps its place in the
                // list, and a new one is appended.
                ScalarPropertyV1 prop = input.AdditionalProperties.Find(s => s.Name == propertyName);
                if (prop == null)
                {
                    prop = new ScalarPropertyV1();
                    prop.Name = propertyName;
                    input.AdditionalProperties.Add(prop);
                }
                prop.Value = propertyValue;
                // Always overwritten, so a later call without a unit clears the unit.
                prop.UnitOfMeasure = unitOfMeasure;
            }
        }

        /// <summary>
        /// Fixed fields are set to null, and any other name deletes its entries from
        /// AdditionalProperties; when that list is null, nothing happens. A null name throws
        /// NullReferenceException at the first Equals call.
        /// </summary>
        public void RemoveProperty(string propertyName)
        {
            // Type and DataId cannot be removed; the InvalidOperationException ends the transform
            // step before anything changes.
            if (propertyName.Equals(PropertyNames.Type) || propertyName.Equals(PropertyNames.DataId))
            {
                throw new System.InvalidOperationException(
                    String.Format("Property transform tried to remove the property '{0}', which is not allowed.", propertyName));
            }
            else if (String.Equals(propertyName, PropertyNames.DatasourceClass))
            {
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
            else if (String.Equals(propertyName, PropertyNames.Formula))
            {
                input.Formula = null;
            }
            else if (String.Equals(propertyName, PropertyNames.FormulaParameters))
            {
                input.FormulaParameters = null;
            }
            else if (String.Equals(propertyName, PropertyNames.HistoricalDataVersion))
            {
                input.HistoricalDataVersion = null;
            }
            else if (String.Equals(propertyName, PropertyNames.InterpolationMethod))
            {
                input.InterpolationMethod = null;
            }
            else if (String.Equals(propertyName, PropertyNames.KeyUnitOfMeasure))
            {
                input.KeyUnitOfMeasure = null;
            }
            else if (String.Equals(propertyName, PropertyNames.MaximumInterpolation))
            {
                input.MaximumInterpolation = null;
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
            else if (String.Equals(propertyName, PropertyNames.ValueUnitOfMeasure))
            {
                input.ValueUnitOfMeasure = null;
            }
            else
            {
                // Treat this as an remove property
                if (input.AdditionalProperties != null)
                {
                    // Removes every entry with the name, not just the first.
                    input.AdditionalProperties.RemoveAll(it => it.Name.Equals(propertyName));
                }
            }
        }

        /// <summary>
        /// A null name or data ID prints as empty text.
        /// </summary>
        public override string ToString()
        {
            return "Signal(name = " + input.Name + ", dataId = " + input.DataId + ")";
        }
    }
}
