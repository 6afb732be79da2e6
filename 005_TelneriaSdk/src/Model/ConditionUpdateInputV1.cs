/*
 * Carries the twenty optional values of one condition as a data contract, so that Newtonsoft.Json
 * writes each under its DataMember name and leaves out any member that is null. Both constructors
 * only set properties, and every property can be changed afterwards, so calls can come in any
 * order. Equals compares the members one by one, and lists element by element in order.
 * GetHashCode folds in the same members in the same order, so instances whose strings and list
 * elements are equal get the same hash. ToString and ToJson render the current values, and
 * Validate reports no errors.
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
    /// A condition to create or update in a batch put of conditions, identified by its datasource and data
    /// ID.
    /// </summary>
    [DataContract]
    public class ConditionUpdateInputV1 : IEquatable<ConditionUpdateInputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets AdditionalProperties
        /// </summary>
        [DataMember(Name="additionalProperties", EmitDefaultValue=false)]
        public List<ScalarPropertyV1> AdditionalProperties { get; set; }

        /// <summary>
        /// Gets or Sets CapsuleProperties
        /// </summary>
        [DataMember(Name="capsuleProperties", EmitDefaultValue=false)]
        public List<CapsulePropertyInputV1> CapsuleProperties { get; set; }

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
        /// Gets or Sets HistoricalDataVersion
        /// </summary>
        [DataMember(Name="historicalDataVersion", EmitDefaultValue=false)]
        public string HistoricalDataVersion { get; set; }

        /// <summary>
        /// Gets or Sets HostId
        /// </summary>
        [DataMember(Name="hostId", EmitDefaultValue=false)]
        public string HostId { get; set; }

        /// <summary>
        /// Gets or Sets MaximumDuration
        /// </summary>
        [DataMember(Name="maximumDuration", EmitDefaultValue=false)]
        public string MaximumDuration { get; set; }

        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets Parameters
        /// </summary>
        [DataMember(Name="parameters", EmitDefaultValue=false)]
        public List<string> Parameters { get; set; }

        /// <summary>
        /// Gets or Sets PreviousDataId
        /// </summary>
        [DataMember(Name="previousDataId", EmitDefaultValue=false)]
        public string PreviousDataId { get; set; }

        /// <summary>
        /// Gets or Sets Properties
        /// </summary>
        [DataMember(Name="properties", EmitDefaultValue=false)]
        public List<ScalarPropertyV1> Properties { get; set; }

        /// <summary>
        /// Gets or Sets ReplaceCapsuleProperties
        /// </summary>
        [DataMember(Name="replaceCapsuleProperties", EmitDefaultValue=false)]
        public bool? ReplaceCapsuleProperties { get; set; }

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
        /// Gets or Sets UnitOfMeasure
        /// </summary>
        [DataMember(Name="unitOfMeasure", EmitDefaultValue=false)]
        public string UnitOfMeasure { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionUpdateInputV1" /> class.
        /// </summary>
        public ConditionUpdateInputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionUpdateInputV1" /> class.
        /// </summary>
        /// <param name="AdditionalProperties">AdditionalProperties.</param>
        /// <param name="CapsuleProperties">CapsuleProperties.</param>
        /// <param name="DataId">DataId.</param>
        /// <param name="DatasourceClass">DatasourceClass.</param>
        /// <param name="DatasourceId">DatasourceId.</param>
        /// <param name="Description">Description.</param>
        /// <param name="Formula">Formula.</param>
        /// <param name="HistoricalDataVersion">HistoricalDataVersion.</param>
        /// <param name="HostId">HostId.</param>
        /// <param name="MaximumDuration">MaximumDuration.</param>
        /// <param name="Name">Name.</param>
        /// <param name="Parameters">Parameters.</param>
        /// <param name="PreviousDataId">PreviousDataId.</param>
        /// <param name="Properties">Properties.</param>
        /// <param name="ReplaceCapsuleProperties">ReplaceCapsuleProperties.</param>
        /// <param name="ScopedTo">ScopedTo.</param>
        /// <param name="SecurityString">SecurityString.</param>
        /// <param name="SourceSecurityString">SourceSecurityString.</param>
        /// <param name="SyncToken">SyncToken.</param>
        /// <param name="UnitOfMeasure">UnitOfMeasure.</param>
        public ConditionUpdateInputV1(List<ScalarPropertyV1> AdditionalProperties = null, List<CapsulePropertyInputV1> CapsuleProperties = null, string DataId = null, string DatasourceClass = null, string DatasourceId = null, string Description = null, string Formula = null, string HistoricalDataVersion = null, string HostId = null, string MaximumDuration = null, string Name = null, List<string> Parameters = null, string PreviousDataId = null, List<ScalarPropertyV1> Properties = null, bool? ReplaceCapsuleProperties = null, string ScopedTo = null, string SecurityString = null, string SourceSecurityString = null, string SyncToken = null, string UnitOfMeasure = null)
        {
            // Each argument is stored as given, and lists are kept by reference. If a caller
            // changes a list after passing it in, this instance changes too, and so do its Equals
            // result and hash code. Any argument left out stays null, so it is left out of the
            // JSON.
            this.AdditionalProperties = AdditionalProperties;
            this.CapsuleProperties = CapsuleProperties;
            this.DataId = DataId;
            this.DatasourceClass = DatasourceClass;
            this.DatasourceId = DatasourceId;
            this.Description = Description;
            this.Formula = Formula;
            this.HistoricalDataVersion = HistoricalDataVersion;
            this.HostId = HostId;
            this.MaximumDuration = MaximumDuration;
            this.Name = Name;
            this.Parameters = Parameters;
            this.PreviousDataId = PreviousDataId;
            this.Properties = Properties;
            // Because null is the default for bool?, an explicit false is still written to the
            // JSON by ToJson. Only an unset value is left out.
            this.ReplaceCapsuleProperties = ReplaceCapsuleProperties;
            this.ScopedTo = ScopedTo;
            this.SecurityString = SecurityString;
            this.SourceSecurityString = SourceSecurityString;
            this.SyncToken = SyncToken;
            this.UnitOfMeasure = UnitOfMeasure;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Lists the members as indented "Name: value" lines between braces, in the same order
            // as the properties. A null member is written as nothing after the colon.
            var sb = new StringBuilder();
            sb.Append("class ConditionUpdateInputV1 {\n");
            // Append(object) calls the list's own ToString, so the list's type name is printed
            // rather than its elements. Two different lists of the same type therefore read the
            // same here.
            sb.Append("  AdditionalProperties: ").Append(AdditionalProperties).Append("\n");
            sb.Append("  CapsuleProperties: ").Append(CapsuleProperties).Append("\n");
            sb.Append("  DataId: ").Append(DataId).Append("\n");
            sb.Append("  DatasourceClass: ").Append(DatasourceClass).Append("\n");
            sb.Append("  DatasourceId: ").Append(DatasourceId).Append("\n");
            sb.Append("  Description: ").Append(Description).Append("\n");
            sb.Append("  Formula: ").Append(Formula).Append("\n");
            sb.Append("  HistoricalDataVersion: ").Append(HistoricalDataVersion).Append("\n");
            sb.Append("  HostId: ").Append(HostId).Append("\n");
            sb.Append("  MaximumDuration: ").Append(MaximumDuration).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  Parameters: ").Append(Parameters).Append("\n");
            sb.Append("  PreviousDataId: ").Append(PreviousDataId).Append("\n");
            sb.Append("  Properties: ").Append(Properties).Append("\n");
            // The boxed bool? prints as "True" or "False" when set, and as nothing when null.
            sb.Append("  ReplaceCapsuleProperties: ").Append(ReplaceCapsuleProperties).Append("\n");
            sb.Append("  ScopedTo: ").Append(ScopedTo).Append("\n");
            // Both security strings and the sync token are printed in full, like every other
            // member, so this text holds exactly what the instance holds.
            sb.Append("  SecurityString: ").Append(SecurityString).Append("\n");
            sb.Append("  SourceSecurityString: ").Append(SourceSecurityString).Append("\n");
            sb.Append("  SyncToken: ").Append(SyncToken).Append("\n");
            sb.Append("  UnitOfMeasure: ").Append(UnitOfMeasure).Append("\n");
            sb.Append("}\n");
            // Each call builds a new string from the current values, and nothing is cached.
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Serializes the object graph with indentation, using the lowercase camel names from
            // the DataMember attributes. Members that are null are left out because
            // EmitDefaultValue is false, while empty lists are still written as [].
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // The "as" cast gives null for a null argument or for an object of another type, so
            // the typed overload returns false for those.
            return this.Equals(obj as ConditionUpdateInputV1);
        }

        /// <summary>
        /// Returns true if ConditionUpdateInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of ConditionUpdateInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ConditionUpdateInputV1 other)
        {
            // Returns before any member of other is read, which keeps the comparisons below from
            // dereferencing null.
            if (other == null)
                return false;

            // Each group is true when both sides are the same reference or both are null.
            // Otherwise the left side must be non-null and equal by value: strings compare
            // ordinally, and lists must both be non-null and pass SequenceEqual, which uses each
            // element's Equals in order. A null list never equals an empty one, and [a, b] does
            // not equal [b, a]. The && chain stops at the first member that differs.
            return 
                (
                    this.AdditionalProperties == other.AdditionalProperties ||
                    this.AdditionalProperties != null &&
                    other.AdditionalProperties != null &&
                    this.AdditionalProperties.SequenceEqual(other.AdditionalProperties)
                ) && 
                (
                    this.CapsuleProperties == other.CapsuleProperties ||
                    this.CapsuleProperties != null &&
                    other.CapsuleProperties != null &&
                    this.CapsuleProperties.SequenceEqual(other.CapsuleProperties)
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
                    this.HistoricalDataVersion == other.HistoricalDataVersion ||
                    this.HistoricalDataVersion != null &&
                    this.HistoricalDataVersion.Equals(other.HistoricalDataVersion)
                ) && 
                (
                    this.HostId == other.HostId ||
                    this.HostId != null &&
                    this.HostId.Equals(other.HostId)
                ) && 
                (
                    this.MaximumDuration == other.MaximumDuration ||
                    this.MaximumDuration != null &&
                    this.MaximumDuration.Equals(other.MaximumDuration)
                ) && 
                (
                    this.Name == other.Name ||
                    this.Name != null &&
                    this.Name.Equals(other.Name)
                ) && 
                (
                    this.Parameters == other.Parameters ||
                    this.Parameters != null &&
                    other.Parameters != null &&
                    this.Parameters.SequenceEqual(other.Parameters)
                ) && 
                (
                    this.PreviousDataId == other.PreviousDataId ||
                    this.PreviousDataId != null &&
                    this.PreviousDataId.Equals(other.PreviousDataId)
                ) && 
                (
                    this.Properties == other.Properties ||
                    this.Properties != null &&
                    other.Properties != null &&
                    this.Properties.SequenceEqual(other.Properties)
                ) && 
                (
                    this.ReplaceCapsuleProperties == other.ReplaceCapsuleProperties ||
                    this.ReplaceCapsuleProperties != null &&
                    this.ReplaceCapsuleProperties.Equals(other.ReplaceCapsuleProperties)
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
                    this.UnitOfMeasure == other.UnitOfMeasure ||
                    this.UnitOfMeasure != null &&
                    this.UnitOfMeasure.Equals(other.UnitOfMeasure)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Repeated multiplication by 59 soon passes int.MaxValue. In an unchecked block the
            // value wraps around instead of throwing an OverflowException under a checked build.
            unchecked // Overflow is fine, just wrap
            {
                // The seed is the result when nothing is set. An instance whose members are all
                // null, or whose lists are all empty, hashes to 41.
                int hash = 41;
                // Every element is folded in, and a null element counts as 0. So an empty list
                // leaves 41, while a list holding one null element gives 41 * 59 + 0 = 2419.
                // Changing the element order changes the hash.
                if (this.AdditionalProperties != null)
                    foreach (var item in this.AdditionalProperties)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.CapsuleProperties != null)
                    foreach (var item in this.CapsuleProperties)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                // A null member is skipped, not counted as 0. With only DataId set the result is
                // 41 * 59 + DataId.GetHashCode(), and with only Description set to the same text
                // the result is identical. Such hash codes can coincide, and Equals alone decides
                // whether two instances match.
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
                if (this.HistoricalDataVersion != null)
                    hash = hash * 59 + this.HistoricalDataVersion.GetHashCode();
                if (this.HostId != null)
                    hash = hash * 59 + this.HostId.GetHashCode();
                if (this.MaximumDuration != null)
                    hash = hash * 59 + this.MaximumDuration.GetHashCode();
                if (this.Name != null)
                    hash = hash * 59 + this.Name.GetHashCode();
                if (this.Parameters != null)
                    foreach (var item in this.Parameters)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.PreviousDataId != null)
                    hash = hash * 59 + this.PreviousDataId.GetHashCode();
                if (this.Properties != null)
                    foreach (var item in this.Properties)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                // The check is on HasValue, and a set bool? hashes as its bool: true gives 1 and
                // false gives 0. So false yields 41 * 59 + 0 = 2419 while null leaves 41, which
                // keeps the two apart.
                if (this.ReplaceCapsuleProperties != null)
                    hash = hash * 59 + this.ReplaceCapsuleProperties.GetHashCode();
                if (this.ScopedTo != null)
                    hash = hash * 59 + this.ScopedTo.GetHashCode();
                if (this.SecurityString != null)
                    hash = hash * 59 + this.SecurityString.GetHashCode();
                if (this.SourceSecurityString != null)
                    hash = hash * 59 + this.SourceSecurityString.GetHashCode();
                if (this.SyncToken != null)
                    hash = hash * 59 + this.SyncToken.GetHashCode();
                if (this.UnitOfMeasure != null)
                    hash = hash * 59 + this.UnitOfMeasure.GetHashCode();
                // The result depends on the order in which the members are folded in above. Any
                // member added to Equals must also be added here, so that equal instances keep
                // equal hashes in dictionaries and sets.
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
            // Yields no results, so validation through the DataAnnotations Validator always passes
            // for this type. No property is checked for presence, format or length.
            yield break;
        }
    }

}
