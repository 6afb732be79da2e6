/*
 * Carries one signal's settings as a plain data object that Newtonsoft.Json turns into and reads
 * from JSON. Because the class is marked [DataContract], only the [DataMember] properties are
 * serialized, under their camelCase names, and EmitDefaultValue=false leaves any null property out
 * of the JSON entirely. An instance can be built with the empty constructor plus setters, or in
 * one call with the optional-argument constructor. Equals and GetHashCode compare by value across
 * all twenty properties, with the two lists compared item by item in order. Because every property
 * stays settable, an instance should not be changed while it is a dictionary key or a set member.
 * Validation always reports success.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Telneria.Sdk.Model
{
    /// <summary>
    /// A signal to create or update in a batch put of signals, identified by its datasource and data ID.
    /// </summary>
    [DataContract]
    public class SignalWithIdInputV1 : IEquatable<SignalWithIdInputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets AdditionalProperties
        /// </summary>
        [DataMember(Name="additionalProperties", EmitDefaultValue=false)]
        public List<ScalarPropertyV1> AdditionalProperties { get; set; }

        /// <summary>
        /// Gets or Sets DataId
        /// </summary>
        [DataMember(Name="dataId", EmitDefaultValue=false)]
        public string DataId { get; set; }

        /// <summary>
        /// Gets or Sets DatasourceClass
        /// </summary>
        [DataMember(Name="datasourceClass", EmitDefaultValue=false)]
        public string DatasourceClass { get; set; }

        /// <summary>
        /// Gets or Sets DatasourceId
        /// </summary>
        [DataMember(Name="datasourceId", EmitDefaultValue=false)]
        public string DatasourceId { get; set; }

        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [DataMember(Name="description", EmitDefaultValue=false)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or Sets Formula
        /// </summary>
        [DataMember(Name="formula", EmitDefaultValue=false)]
        public string Formula { get; set; }

        /// <summary>
        /// Gets or Sets FormulaParameters
        /// </summary>
        [DataMember(Name="formulaParameters", EmitDefaultValue=false)]
        public List<string> FormulaParameters { get; set; }

        /// <summary>
        /// Gets or Sets HistoricalDataVersion
        /// </summary>
        [DataMember(Name="historicalDataVersion", EmitDefaultValue=false)]
        public string HistoricalDataVersion { get; set; }

        /// <summary>
        /// Gets or Sets InterpolationMethod
        /// </summary>
        [DataMember(Name="interpolationMethod", EmitDefaultValue=false)]
        public string InterpolationMethod { get; set; }

        /// <summary>
        /// Gets or Sets KeyUnitOfMeasure
        /// </summary>
        [DataMember(Name="keyUnitOfMeasure", EmitDefaultValue=false)]
        public string KeyUnitOfMeasure { get; set; }

        /// <summary>
        /// Gets or Sets MaximumInterpolation
        /// </summary>
        [DataMember(Name="maximumInterpolation", EmitDefaultValue=false)]
        public string MaximumInterpolation { get; set; }

        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets NumberFormat
        /// </summary>
        [DataMember(Name="numberFormat", EmitDefaultValue=false)]
        public string NumberFormat { get; set; }

        /// <summary>
        /// Gets or Sets PreviousDataId
        /// </summary>
        [DataMember(Name="previousDataId", EmitDefaultValue=false)]
        public string PreviousDataId { get; set; }

        /// <summary>
        /// Gets or Sets ScopedTo
        /// </summary>
        [DataMember(Name="scopedTo", EmitDefaultValue=false)]
        public string ScopedTo { get; set; }

        /// <summary>
        /// Gets or Sets SecurityString
        /// </summary>
        [DataMember(Name="securityString", EmitDefaultValue=false)]
        public string SecurityString { get; set; }

        /// <summary>
        /// Gets or Sets SourceSecurityString
        /// </summary>
        [DataMember(Name="sourceSecurityString", EmitDefaultValue=false)]
        public string SourceSecurityString { get; set; }

        /// <summary>
        /// Gets or Sets SyncToken
        /// </summary>
        [DataMember(Name="syncToken", EmitDefaultValue=false)]
        public string SyncToken { get; set; }

        /// <summary>
        /// Gets or Sets TypeLabel
        /// </summary>
        [DataMember(Name="typeLabel", EmitDefaultValue=false)]
        public string TypeLabel { get; set; }

        /// <summary>
        /// Gets or Sets ValueUnitOfMeasure
        /// </summary>
        [DataMember(Name="valueUnitOfMeasure", EmitDefaultValue=false)]
        public string ValueUnitOfMeasure { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalWithIdInputV1" /> class.
        /// </summary>
        public SignalWithIdInputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalWithIdInputV1" /> class.
        /// </summary>
        /// <param name="AdditionalProperties">AdditionalProperties.</param>
        /// <param name="DataId">DataId.</param>
        /// <param name="DatasourceClass">DatasourceClass.</param>
        /// <param name="DatasourceId">DatasourceId.</param>
        /// <param name="Description">Description.</param>
        /// <param name="Formula">Formula.</param>
        /// <param name="FormulaParameters">FormulaParameters.</param>
        /// <param name="HistoricalDataVersion">HistoricalDataVersion.</param>
        /// <param name="InterpolationMethod">InterpolationMethod.</param>
        /// <param name="KeyUnitOfMeasure">KeyUnitOfMeasure.</param>
        /// <param name="MaximumInterpolation">MaximumInterpolation.</param>
        /// <param name="Name">Name.</param>
        /// <param name="NumberFormat">NumberFormat.</param>
        /// <param name="PreviousDataId">PreviousDataId.</param>
        /// <param name="ScopedTo">ScopedTo.</param>
        /// <param name="SecurityString">SecurityString.</param>
        /// <param name="SourceSecurityString">SourceSecurityString.</param>
        /// <param name="SyncToken">SyncToken.</param>
        /// <param name="TypeLabel">TypeLabel.</param>
        /// <param name="ValueUnitOfMeasure">ValueUnitOfMeasure.</param>
        public SignalWithIdInputV1(List<ScalarPropertyV1> AdditionalProperties = null, string DataId = null, string DatasourceClass = null, string DatasourceId = null, string Description = null, string Formula = null, List<string> FormulaParameters = null, string HistoricalDataVersion = null, string InterpolationMethod = null, string KeyUnitOfMeasure = null, string MaximumInterpolation = null, string Name = null, string NumberFormat = null, string PreviousDataId = null, string ScopedTo = null, string SecurityString = null, string SourceSecurityString = null, string SyncToken = null, string TypeLabel = null, string ValueUnitOfMeasure = null)
        {
            // Each argument is assigned as given, with no checks or defaults beyond null, so
            // omitting an argument leaves that property null and keeps it out of the JSON.
            this.AdditionalProperties = AdditionalProperties;
            // The string values are kept exactly as passed; an empty string is not turned into
            // null, so it is still written to the JSON while null is not.
            this.DataId = DataId;
            this.DatasourceClass = DatasourceClass;
            this.DatasourceId = DatasourceId;
            this.Description = Description;
            this.Formula = Formula;
            // Like AdditionalProperties, this list is stored by reference, not copied. Adding to
            // the caller's list later changes this object's JSON, equality and hash code too.
            this.FormulaParameters = FormulaParameters;
            this.HistoricalDataVersion = HistoricalDataVersion;
            this.InterpolationMethod = InterpolationMethod;
            this.KeyUnitOfMeasure = KeyUnitOfMeasure;
            this.MaximumInterpolation = MaximumInterpolation;
            this.Name = Name;
            this.NumberFormat = NumberFormat;
            this.PreviousDataId = PreviousDataId;
            this.ScopedTo = ScopedTo;
            this.SecurityString = SecurityString;
            this.SourceSecurityString = SourceSecurityString;
            this.SyncToken = SyncToken;
            this.TypeLabel = TypeLabel;
            // No property depends on another, so the order of these assignments does not matter.
            this.ValueUnitOfMeasure = ValueUnitOfMeasure;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a readable multi-line dump for logging and debugging, with one "Name: value"
            // line per property in declaration order inside a "class SignalWithIdInputV1 { ... }"
            // frame.
            var sb = new StringBuilder();
            sb.Append("class SignalWithIdInputV1 {\n");
            // Appending a List as an object writes the list type's own ToString, which is its
            // generic type name, not the items. So this line never shows what the list holds; use
            // ToJson to see the items.
            sb.Append("  AdditionalProperties: ").Append(AdditionalProperties).Append("\n");
            // A null string appends nothing, so a missing value and an empty string look the same
            // here ("  DataId: " followed by nothing). ToJson tells them apart.
            sb.Append("  DataId: ").Append(DataId).Append("\n");
            sb.Append("  DatasourceClass: ").Append(DatasourceClass).Append("\n");
            sb.Append("  DatasourceId: ").Append(DatasourceId).Append("\n");
            sb.Append("  Description: ").Append(Description).Append("\n");
            sb.Append("  Formula: ").Append(Formula).Append("\n");
            // FormulaParameters is a list as well, so this line likewise shows the type name
            // rather than the parameter strings.
            sb.Append("  FormulaParameters: ").Append(FormulaParameters).Append("\n");
            sb.Append("  HistoricalDataVersion: ").Append(HistoricalDataVersion).Append("\n");
            sb.Append("  InterpolationMethod: ").Append(InterpolationMethod).Append("\n");
            sb.Append("  KeyUnitOfMeasure: ").Append(KeyUnitOfMeasure).Append("\n");
            sb.Append("  MaximumInterpolation: ").Append(MaximumInterpolation).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  NumberFormat: ").Append(NumberFormat).Append("\n");
            sb.Append("  PreviousDataId: ").Append(PreviousDataId).Append("\n");
            sb.Append("  ScopedTo: ").Append(ScopedTo).Append("\n");
            sb.Append("  SecurityString: ").Append(SecurityString).Append("\n");
            sb.Append("  SourceSecurityString: ").Append(SourceSecurityString).Append("\n");
            sb.Append("  SyncToken: ").Append(SyncToken).Append("\n");
            sb.Append("  TypeLabel: ").Append(TypeLabel).Append("\n");
            sb.Append("  ValueUnitOfMeasure: ").Append(ValueUnitOfMeasure).Append("\n");
            // The result always ends with "}\n", even when every property is null.
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Indented output uses the [DataMember] names and skips nulls. For example, an
            // instance with only Name = "x" serializes to an object holding just "name": "x", and
            // a fresh instance from the empty constructor gives "{}".
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // The as-cast yields null for null or for any object that is not a
            // SignalWithIdInputV1, and the typed overload returns false for null. An instance of a
            // derived type casts successfully and is compared only on the properties declared
            // here.
            return this.Equals(obj as SignalWithIdInputV1);
        }

        /// <summary>
        /// Returns true if SignalWithIdInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of SignalWithIdInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SignalWithIdInputV1 other)
        {
            // This comparison of a class reference with null cannot throw, so comparing with a
            // missing object simply gives false.
            if (other == null)
                return false;

            // Each bracketed group is true when both sides hold the same reference (both null
            // counts) or when this side is non-null and equal to the other. For strings,
            // Equals(null) is false, so no extra null check is needed: this.DataId "a" against
            // null fails on both branches. The list groups need the other != null check because
            // SequenceEqual throws when its argument is null. SequenceEqual compares items
            // pairwise in order using their own Equals, so [p, q] and [q, p] are unequal, and a
            // null list never equals an empty one. The && chain stops at the first property that
            // differs.
            return 
                (
                    this.AdditionalProperties == other.AdditionalProperties ||
                    this.AdditionalProperties != null &&
                    other.AdditionalProperties != null &&
                    this.AdditionalProperties.SequenceEqual(other.AdditionalProperties)
                ) && 
                (
                    this.DataId == other.DataId ||
                    this.DataId != null &&
                    this.DataId.Equals(other.DataId)
                ) && 
                (
                    this.DatasourceClass == other.DatasourceClass ||
                    this.DatasourceClass != null &&
                    this.DatasourceClass.Equals(other.DatasourceClass)
                ) && 
                (
                    this.DatasourceId == other.DatasourceId ||
                    this.DatasourceId != null &&
                    this.DatasourceId.Equals(other.DatasourceId)
                ) && 
                (
                    this.Description == other.Description ||
                    this.Description != null &&
                    this.Description.Equals(other.Description)
                ) && 
                (
                    this.Formula == other.Formula ||
                    this.Formula != null &&
                    this.Formula.Equals(other.Formula)
                ) && 
                (
                    this.FormulaParameters == other.FormulaParameters ||
                    this.FormulaParameters != null &&
                    other.FormulaParameters != null &&
                    this.FormulaParameters.SequenceEqual(other.FormulaParameters)
                ) && 
                (
                    this.HistoricalDataVersion == other.HistoricalDataVersion ||
                    this.HistoricalDataVersion != null &&
                    this.HistoricalDataVersion.Equals(other.HistoricalDataVersion)
                ) && 
                (
                    this.InterpolationMethod == other.InterpolationMethod ||
                    this.InterpolationMethod != null &&
                    this.InterpolationMethod.Equals(other.InterpolationMethod)
                ) && 
                (
                    this.KeyUnitOfMeasure == other.KeyUnitOfMeasure ||
                    this.KeyUnitOfMeasure != null &&
                    this.KeyUnitOfMeasure.Equals(other.KeyUnitOfMeasure)
                ) && 
                (
                    this.MaximumInterpolation == other.MaximumInterpolation ||
                    this.MaximumInterpolation != null &&
                    this.MaximumInterpolation.Equals(other.MaximumInterpolation)
                ) && 
                (
                    this.Name == other.Name ||
                    this.Name != null &&
                    this.Name.Equals(other.Name)
                ) && 
                (
                    this.NumberFormat == other.NumberFormat ||
                    this.NumberFormat != null &&
                    this.NumberFormat.Equals(other.NumberFormat)
                ) && 
                (
                    this.PreviousDataId == other.PreviousDataId ||
                    this.PreviousDataId != null &&
                    this.PreviousDataId.Equals(other.PreviousDataId)
                ) && 
                (
                    this.ScopedTo == other.ScopedTo ||
                    this.ScopedTo != null &&
                    this.ScopedTo.Equals(other.ScopedTo)
                ) && 
                (
                    this.SecurityString == other.SecurityString ||
                    this.SecurityString != null &&
                    this.SecurityString.Equals(other.SecurityString)
                ) && 
                (
                    this.SourceSecurityString == other.SourceSecurityString ||
                    this.SourceSecurityString != null &&
                    this.SourceSecurityString.Equals(other.SourceSecurityString)
                ) && 
                (
                    this.SyncToken == other.SyncToken ||
                    this.SyncToken != null &&
                    this.SyncToken.Equals(other.SyncToken)
                ) && 
                (
                    this.TypeLabel == other.TypeLabel ||
                    this.TypeLabel != null &&
                    this.TypeLabel.Equals(other.TypeLabel)
                ) && 
                (
                    this.ValueUnitOfMeasure == other.ValueUnitOfMeasure ||
                    this.ValueUnitOfMeasure != null &&
                    this.ValueUnitOfMeasure.Equals(other.ValueUnitOfMeasure)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The multiply-and-add steps may exceed int range on long lists or large string
            // hashes; unchecked makes them wrap instead of throwing OverflowException, even when
            // the project compiles with overflow checking on.
            unchecked // Overflow is fine, just wrap
            {
                // Starts from 41 and folds in each non-null member as hash * 59 + memberHash. For
                // example, with only DataId set, the result is 41 * 59 + DataId.GetHashCode() =
                // 2419 + that string's hash.
                int hash = 41;
                // Items are folded in list order, and a null item counts as 0, so the hash, like
                // SequenceEqual, depends on order. Worked example: items hashing to 3 and 5 give
                // 2419 + 3 = 2422, then 2422 * 59 + 5 = 142903. A null list and an empty list both
                // add nothing and so hash alike; Equals still tells them apart, which only causes
                // a collision.
                if (this.AdditionalProperties != null)
                    foreach (var item in this.AdditionalProperties)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                // Skipping null members keeps the hash consistent with Equals, because two equal
                // instances have the same properties null. String hash codes can differ between
                // processes (on .NET Core they are randomized per process), so these values must
                // not be stored or sent elsewhere.
                if (this.DataId != null)
                    hash = hash * 59 + this.DataId.GetHashCode();
                if (this.DatasourceClass != null)
                    hash = hash * 59 + this.DatasourceClass.GetHashCode();
                if (this.DatasourceId != null)
                    hash = hash * 59 + this.DatasourceId.GetHashCode();
                if (this.Description != null)
                    hash = hash * 59 + this.Description.GetHashCode();
                if (this.Formula != null)
                    hash = hash * 59 + this.Formula.GetHashCode();
                // Same ordered fold as AdditionalProperties, using each parameter string's hash. A
                // null entry adds 0, which matches SequenceEqual treating two null entries as
                // equal.
                if (this.FormulaParameters != null)
                    foreach (var item in this.FormulaParameters)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.HistoricalDataVersion != null)
                    hash = hash * 59 + this.HistoricalDataVersion.GetHashCode();
                if (this.InterpolationMethod != null)
                    hash = hash * 59 + this.InterpolationMethod.GetHashCode();
                if (this.KeyUnitOfMeasure != null)
                    hash = hash * 59 + this.KeyUnitOfMeasure.GetHashCode();
                if (this.MaximumInterpolation != null)
                    hash = hash * 59 + this.MaximumInterpolation.GetHashCode();
                if (this.Name != null)
                    hash = hash * 59 + this.Name.GetHashCode();
                if (this.NumberFormat != null)
                    hash = hash * 59 + this.NumberFormat.GetHashCode();
                if (this.PreviousDataId != null)
                    hash = hash * 59 + this.PreviousDataId.GetHashCode();
                if (this.ScopedTo != null)
                    hash = hash * 59 + this.ScopedTo.GetHashCode();
                // Every remaining string property follows the same pattern. Adding a property to
                // the class means adding it here, in Equals and in ToString, or equal objects may
                // hash differently or unequal ones may be overlooked.
                if (this.SecurityString != null)
                    hash = hash * 59 + this.SecurityString.GetHashCode();
                if (this.SourceSecurityString != null)
                    hash = hash * 59 + this.SourceSecurityString.GetHashCode();
                if (this.SyncToken != null)
                    hash = hash * 59 + this.SyncToken.GetHashCode();
                if (this.TypeLabel != null)
                    hash = hash * 59 + this.TypeLabel.GetHashCode();
                if (this.ValueUnitOfMeasure != null)
                    hash = hash * 59 + this.ValueUnitOfMeasure.GetHashCode();
                // The value depends on settable properties, so changing any of them after the
                // instance is placed in a HashSet or used as a Dictionary key leaves it filed
                // under its old hash, where lookups no longer find it.
                return hash;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // Returns an empty sequence, and no property carries a validation attribute such as
            // [Required], so Validator.TryValidateObject reports every instance as valid whatever
            // its contents, including one with all properties null.
            yield break;
        }
    }

}
