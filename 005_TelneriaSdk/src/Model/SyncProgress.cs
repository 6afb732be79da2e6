/*
 * SyncProgress carries twelve nullable long values that pair by name into a count and a progress
 * for each of six kinds: assets, conditions, relationships, scalars, signals and user groups. Each
 * property has a DataMember name that gives its camelCase JSON key. EmitDefaultValue=false leaves
 * unset values out when Json.NET or a DataContract serializer writes the object. Equals and
 * GetHashCode both walk the twelve values in the same declaration order, so two instances that are
 * equal always hash alike. Nothing in the class relates a count to its progress or limits their
 * range.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Telneria.Sdk.Model {
    /// <summary>
    /// SyncProgress
    /// </summary>
    [DataContract]
    public class SyncProgress :  IEquatable<SyncProgress>, IValidatableObject
    {
        /// <summary>
        /// Each backing field starts as null, and null means the value was never supplied. Nothing
        /// checks the stored number, so a negative value or a progress larger than its count is
        /// kept as given.
        /// </summary>
        private long? _assetCount;
        private long? _assetProgress;
        private long? _conditionCount;
        private long? _conditionProgress;
        private long? _relationshipCount;
        private long? _relationshipProgress;
        private long? _scalarCount;
        private long? _scalarProgress;
        private long? _signalCount;
        private long? _signalProgress;
        private long? _userGroupCount;
        private long? _userGroupProgress;
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncProgress" /> class.
        /// </summary>
        public SyncProgress() : this(null, null, null, null, null, null, null, null, null, null, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncProgress" /> class.
        /// </summary>
        /// <param name="AssetCount">AssetCount.</param>
        /// <param name="AssetProgress">AssetProgress.</param>
        /// <param name="ConditionCount">ConditionCount.</param>
        /// <param name="ConditionProgress">ConditionProgress.</param>
        /// <param name="RelationshipCount">RelationshipCount.</param>
        /// <param name="RelationshipProgress">RelationshipProgress.</param>
        /// <param name="ScalarCount">ScalarCount.</param>
        /// <param name="ScalarProgress">ScalarProgress.</param>
        /// <param name="SignalCount">SignalCount.</param>
        /// <param name="SignalProgress">SignalProgress.</param>
        /// <param name="UserGroupCount">UserGroupCount.</param>
        /// <param name="UserGroupProgress">UserGroupProgress.</param>
        public SyncProgress(long? AssetCount = null, long? AssetProgress = null, long? ConditionCount = null, long? ConditionProgress = null, long? RelationshipCount = null, long? RelationshipProgress = null, long? ScalarCount = null, long? ScalarProgress = null, long? SignalCount = null, long? SignalProgress = null, long? UserGroupCount = null, long? UserGroupProgress = null)
        {
            // All twelve parameters share the type long? and are assigned in declaration order. A
            // positional call that swaps two arguments, such as a count and its progress, still
            // compiles and silently stores them the wrong way round, so named arguments are the
            // safer way to call this. The parameterless constructor passes twelve nulls here, so a
            // default instance has every value unset.
            this.AssetCount = AssetCount;
            this.AssetProgress = AssetProgress;
            this.ConditionCount = ConditionCount;
            this.ConditionProgress = ConditionProgress;
            this.RelationshipCount = RelationshipCount;
            this.RelationshipProgress = RelationshipProgress;
            this.ScalarCount = ScalarCount;
            this.ScalarProgress = ScalarProgress;
            this.SignalCount = SignalCount;
            this.SignalProgress = SignalProgress;
            this.UserGroupCount = UserGroupCount;
            this.UserGroupProgress = UserGroupProgress;
        }
        
        /// <summary>
        /// Gets or Sets AssetCount
        /// </summary>
        [DataMember(Name="assetCount", EmitDefaultValue=false)]
        public long? AssetCount { get { return _assetCount; } set { _assetCount = value;} }
        /// <summary>
        /// Gets or Sets AssetProgress
        /// </summary>
        [DataMember(Name="assetProgress", EmitDefaultValue=false)]
        public long? AssetProgress { get { return _assetProgress; } set { _assetProgress = value;} }
        /// <summary>
        /// Gets or Sets ConditionCount
        /// </summary>
        [DataMember(Name="conditionCount", EmitDefaultValue=false)]
        public long? ConditionCount { get { return _conditionCount; } set { _conditionCount = value;} }
        /// <summary>
        /// Gets or Sets ConditionProgress
        /// </summary>
        [DataMember(Name="conditionProgress", EmitDefaultValue=false)]
        public long? ConditionProgress { get { return _conditionProgress; } set { _conditionProgress = value;} }
        /// <summary>
        /// Gets or Sets RelationshipCount
        /// </summary>
        [DataMember(Name="relationshipCount", EmitDefaultValue=false)]
        public long? RelationshipCount { get { return _relationshipCount; } set { _relationshipCount = value;} }
        /// <summary>
        /// Gets or Sets RelationshipProgress
        /// </summary>
        [DataMember(Name="relationshipProgress", EmitDefaultValue=false)]
        public long? RelationshipProgress { get { return _relationshipProgress; } set { _relationshipProgress = value;} }
        /// <summary>
        /// Gets or Sets ScalarCount
        /// </summary>
        [DataMember(Name="scalarCount", EmitDefaultValue=false)]
        public long? ScalarCount { get { return _scalarCount; } set { _scalarCount = value;} }
        /// <summary>
        /// Gets or Sets ScalarProgress
        /// </summary>
        [DataMember(Name="scalarProgress", EmitDefaultValue=false)]
        public long? ScalarProgress { get { return _scalarProgress; } set { _scalarProgress = value;} }
        /// <summary>
        /// Gets or Sets SignalCount
        /// </summary>
        [DataMember(Name="signalCount", EmitDefaultValue=false)]
        public long? SignalCount { get { return _signalCount; } set { _signalCount = value;} }
        /// <summary>
        /// Gets or Sets SignalProgress
        /// </summary>
        [DataMember(Name="signalProgress", EmitDefaultValue=false)]
        public long? SignalProgress { get { return _signalProgress; } set { _signalProgress = value;} }
        /// <summary>
        /// Gets or Sets UserGroupCount
        /// </summary>
        [DataMember(Name="userGroupCount", EmitDefaultValue=false)]
        public long? UserGroupCount { get { return _userGroupCount; } set { _userGroupCount = value;} }
        /// <summary>
        /// Gets or Sets UserGroupProgress
        /// </summary>
        [DataMember(Name="userGroupProgress", EmitDefaultValue=false)]
        public long? UserGroupProgress { get { return _userGroupProgress; } set { _userGroupProgress = value;} }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()  {
            // StringBuilder.Append receives each long? boxed as an object. A null value boxes to a
            // null reference, which appends nothing, so an unset field prints as "  AssetCount: "
            // followed only by the newline. A value of 5 prints as "5", and an unset value cannot
            // be told apart from an empty string. Lines follow declaration order, and the text is
            // not JSON.
            var sb = new StringBuilder();
            sb.Append("class SyncProgress {\n");
            sb.Append("  AssetCount: ").Append(AssetCount).Append("\n");
            sb.Append("  AssetProgress: ").Append(AssetProgress).Append("\n");
            sb.Append("  ConditionCount: ").Append(ConditionCount).Append("\n");
            sb.Append("  ConditionProgress: ").Append(ConditionProgress).Append("\n");
            sb.Append("  RelationshipCount: ").Append(RelationshipCount).Append("\n");
            sb.Append("  RelationshipProgress: ").Append(RelationshipProgress).Append("\n");
            sb.Append("  ScalarCount: ").Append(ScalarCount).Append("\n");
            sb.Append("  ScalarProgress: ").Append(ScalarProgress).Append("\n");
            sb.Append("  SignalCount: ").Append(SignalCount).Append("\n");
            sb.Append("  SignalProgress: ").Append(SignalProgress).Append("\n");
            sb.Append("  UserGroupCount: ").Append(UserGroupCount).Append("\n");
            sb.Append("  UserGroupProgress: ").Append(UserGroupProgress).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            // The class is marked [DataContract], so Json.NET writes only the DataMember
            // properties, under their camelCase names. Because EmitDefaultValue is false, null
            // values are left out entirely: a fresh instance serializes to "{}", and one with only
            // AssetCount = 3 gives a single "assetCount": 3 entry.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj) {
            // The as cast yields null both for a null argument and for an object of any other
            // type, and the typed overload then returns false for either.
            return this.Equals(obj as SyncProgress);
        }

        /// <summary>
        /// Returns true if SyncProgress instances are equal
        /// </summary>
        /// <param name="other">Instance of SyncProgress to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SyncProgress other) {
            // A null comparand is never equal. The class defines no == operator, so this check
            // compares references and cannot recurse into Equals.
            if (other == null)
                return false;

            // Each clause uses the lifted == on long?, which is true when both values are null or
            // both hold the same number. Null compared with 0 is false, so an unset count is not
            // equal to a count of zero. The && chain stops at the first pair that differs,
            // checking fields in declaration order from AssetCount to UserGroupProgress.
            return 
                (
                    this.AssetCount == other.AssetCount ||
                    this.AssetCount != null &&
                    this.AssetCount.Equals(other.AssetCount)
                ) && 
                (
                    this.AssetProgress == other.AssetProgress ||
                    this.AssetProgress != null &&
                    this.AssetProgress.Equals(other.AssetProgress)
                ) && 
                (
                    this.ConditionCount == other.ConditionCount ||
                    this.ConditionCount != null &&
                    this.ConditionCount.Equals(other.ConditionCount)
                ) && 
                (
                    this.ConditionProgress == other.ConditionProgress ||
                    this.ConditionProgress != null &&
                    this.ConditionProgress.Equals(other.ConditionProgress)
                ) && 
                (
                    this.RelationshipCount == other.RelationshipCount ||
                    this.RelationshipCount != null &&
                    this.RelationshipCount.Equals(other.RelationshipCount)
                ) && 
                (
                    this.RelationshipProgress == other.RelationshipProgress ||
                    this.RelationshipProgress != null &&
                    this.RelationshipProgress.Equals(other.RelationshipProgress)
                ) && 
                (
                    this.ScalarCount == other.ScalarCount ||
                    this.ScalarCount != null &&
                    this.ScalarCount.Equals(other.ScalarCount)
                ) && 
                (
                    this.ScalarProgress == other.ScalarProgress ||
                    this.ScalarProgress != null &&
                    this.ScalarProgress.Equals(other.ScalarProgress)
                ) && 
                (
                    this.SignalCount == other.SignalCount ||
                    this.SignalCount != null &&
                    this.SignalCount.Equals(other.SignalCount)
                ) && 
                (
                    this.SignalProgress == other.SignalProgress ||
                    this.SignalProgress != null &&
                    this.SignalProgress.Equals(other.SignalProgress)
                ) && 
                (
                    this.UserGroupCount == other.UserGroupCount ||
                    this.UserGroupCount != null &&
                    this.UserGroupCount.Equals(other.UserGroupCount)
                ) && 
                (
                    this.UserGroupProgress == other.UserGroupProgress ||
                    this.UserGroupProgress != null &&
                    this.UserGroupProgress.Equals(other.UserGroupProgress)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            // The unchecked block makes the repeated multiply-and-add wrap around silently.
            // Without it, a project built with overflow checking would throw once the running
            // value passes int.MaxValue, which happens within a few fields.
            unchecked // Overflow is fine, just wrap
            {
                // The hash starts at the seed 41, and each non-null value is folded in as hash *
                // 59 + value hash. For example, if only AssetCount = 3 is set, the long hash of 3
                // is 3, so the result is 41 * 59 + 3 = 2422. An instance with no values set
                // returns 41.
                int hashCode = 41;
                // A null value is skipped rather than mixed in as zero, so position is not
                // encoded. An instance with only AssetCount = 3 and one with only SignalCount = 3
                // therefore both hash to 2422. This is consistent with Equals, which tells the two
                // apart, but it means such instances share a hash bucket.
                if (this.AssetCount != null)
                    hashCode = hashCode * 59 + this.AssetCount.GetHashCode();
                if (this.AssetProgress != null)
                    hashCode = hashCode * 59 + this.AssetProgress.GetHashCode();
                if (this.ConditionCount != null)
                    hashCode = hashCode * 59 + this.ConditionCount.GetHashCode();
                if (this.ConditionProgress != null)
                    hashCode = hashCode * 59 + this.ConditionProgress.GetHashCode();
                if (this.RelationshipCount != null)
                    hashCode = hashCode * 59 + this.RelationshipCount.GetHashCode();
                if (this.RelationshipProgress != null)
                    hashCode = hashCode * 59 + this.RelationshipProgress.GetHashCode();
                if (this.ScalarCount != null)
                    hashCode = hashCode * 59 + this.ScalarCount.GetHashCode();
                if (this.ScalarProgress != null)
                    hashCode = hashCode * 59 + this.ScalarProgress.GetHashCode();
                if (this.SignalCount != null)
                    hashCode = hashCode * 59 + this.SignalCount.GetHashCode();
                if (this.SignalProgress != null)
                    hashCode = hashCode * 59 + this.SignalProgress.GetHashCode();
                if (this.UserGroupCount != null)
                    hashCode = hashCode * 59 + this.UserGroupCount.GetHashCode();
                // This is the last of the twelve folds. Any value added to the class has to be
                // added in the same place in the constructor, ToString, Equals and this method, or
                // equal objects could hash differently.
                if (this.UserGroupProgress != null)
                    hashCode = hashCode * 59 + this.UserGroupProgress.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // The empty iterator adds no rules of this object's own. Validation through
            // DataAnnotations therefore accepts any combination of values, including all nulls,
            // negatives, or a progress larger than its count.
            yield break;
        }
    }

}
