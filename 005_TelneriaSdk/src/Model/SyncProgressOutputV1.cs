/*
 * Holds one sync progress report as a mutable set of values: eighteen nullable long figures and
 * one timestamp kept as a raw string. The long figures cover six kinds (Asset, Condition,
 * Relationship, Scalar, Signal, UserGroup), each with a Count, a Progress and a Previous count.
 * The data contract attributes give each property a camelCase JSON name, which Json.NET uses when
 * ToJson serializes the object. Equals and GetHashCode compare and hash every property in the same
 * declaration order, so instances behave as values in sets and dictionaries. ToString gives a
 * line-per-property dump and Validate reports nothing. No call order is needed, because every
 * member only reads or writes the properties.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace Telneria.Sdk.Model
{
    /// <summary>
    /// Because the class opts in with DataContract, Json.NET and the data contract serializers
    /// write only members marked DataMember, so a new property without that attribute drops out of
    /// ToJson output. EmitDefaultValue=false on every member leaves null properties out of the JSON
    /// instead of writing them as null. A zero count is still written, because the default of long?
    /// is null, not 0.
    /// </summary>
    [DataContract]
    public class SyncProgressOutputV1 : IEquatable<SyncProgressOutputV1>, IValidatableObject
    { 
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncProgressOutputV1" /> class.
        /// </summary>
        public SyncProgressOutputV1()
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncProgressOutputV1" /> class.
        /// </summary>
        /// <param name="AssetCount">AssetCount.</param>
        /// <param name="AssetProgress">AssetProgress.</param>
        /// <param name="ConditionCount">ConditionCount.</param>
        /// <param name="ConditionProgress">ConditionProgress.</param>
        /// <param name="IndexingProgressTimestamp">IndexingProgressTimestamp.</param>
        /// <param name="PreviousAssetCount">PreviousAssetCount.</param>
        /// <param name="PreviousConditionCount">PreviousConditionCount.</param>
        /// <param name="PreviousRelationshipCount">PreviousRelationshipCount.</param>
        /// <param name="PreviousScalarCount">PreviousScalarCount.</param>
        /// <param name="PreviousSignalCount">PreviousSignalCount.</param>
        /// <param name="PreviousUserGroupCount">PreviousUserGroupCount.</param>
        /// <param name="RelationshipCount">RelationshipCount.</param>
        /// <param name="RelationshipProgress">RelationshipProgress.</param>
        /// <param name="ScalarCount">ScalarCount.</param>
        /// <param name="ScalarProgress">ScalarProgress.</param>
        /// <param name="SignalCount">SignalCount.</param>
        /// <param name="SignalProgress">SignalProgress.</param>
        /// <param name="UserGroupCount">UserGroupCount.</param>
        /// <param name="UserGroupProgress">UserGroupProgress.</param>
        public SyncProgressOutputV1(long? AssetCount = null, long? AssetProgress = null, long? ConditionCount = null, long? ConditionProgress = null, string IndexingProgressTimestamp = null, long? PreviousAssetCount = null, long? PreviousConditionCount = null, long? PreviousRelationshipCount = null, long? PreviousScalarCount = null, long? PreviousSignalCount = null, long? PreviousUserGroupCount = null, long? RelationshipCount = null, long? RelationshipProgress = null, long? ScalarCount = null, long? ScalarProgress = null, long? SignalCount = null, long? SignalProgress = null, long? UserGroupCount = null, long? UserGroupProgress = null)
        {
            // Each argument is copied straight to its property with no checks, so negative numbers
            // or a progress above its count are kept as given. The nineteen optional parameters
            // mostly share the type long?, so a positional call that swaps two of them still
            // compiles, and named arguments avoid this. A call with no arguments binds to the
            // parameterless constructor, which leaves every property null, the same result this
            // constructor would give.
            this.AssetCount = AssetCount;
            this.AssetProgress = AssetProgress;
            this.ConditionCount = ConditionCount;
            this.ConditionProgress = ConditionProgress;
            // The timestamp stays a string and is neither parsed nor checked here, so any text is
            // accepted and later compared character by character in Equals.
            this.IndexingProgressTimestamp = IndexingProgressTimestamp;
            // The Previous counts are independent properties, and nothing here ties them to the
            // current counts set below.
            this.PreviousAssetCount = PreviousAssetCount;
            this.PreviousConditionCount = PreviousConditionCount;
            this.PreviousRelationshipCount = PreviousRelationshipCount;
            this.PreviousScalarCount = PreviousScalarCount;
            this.PreviousSignalCount = PreviousSignalCount;
            this.PreviousUserGroupCount = PreviousUserGroupCount;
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
        public long? AssetCount { get; set; }

        /// <summary>
        /// Gets or Sets AssetProgress
        /// </summary>
        [DataMember(Name="assetProgress", EmitDefaultValue=false)]
        public long? AssetProgress { get; set; }

        /// <summary>
        /// Gets or Sets ConditionCount
        /// </summary>
        [DataMember(Name="conditionCount", EmitDefaultValue=false)]
        public long? ConditionCount { get; set; }

        /// <summary>
        /// Gets or Sets ConditionProgress
        /// </summary>
        [DataMember(Name="conditionProgress", EmitDefaultValue=false)]
        public long? ConditionProgress { get; set; }

        /// <summary>
        /// Gets or Sets IndexingProgressTimestamp
        /// </summary>
        [DataMember(Name="indexingProgressTimestamp", EmitDefaultValue=false)]
        public string IndexingProgressTimestamp { get; set; }

        /// <summary>
        /// Gets or Sets PreviousAssetCount
        /// </summary>
        [DataMember(Name="previousAssetCount", EmitDefaultValue=false)]
        public long? PreviousAssetCount { get; set; }

        /// <summary>
        /// Gets or Sets PreviousConditionCount
        /// </summary>
        [DataMember(Name="previousConditionCount", EmitDefaultValue=false)]
        public long? PreviousConditionCount { get; set; }

        /// <summary>
        /// Gets or Sets PreviousRelationshipCount
        /// </summary>
        [DataMember(Name="previousRelationshipCount", EmitDefaultValue=false)]
        public long? PreviousRelationshipCount { get; set; }

        /// <summary>
        /// Gets or Sets PreviousScalarCount
        /// </summary>
        [DataMember(Name="previousScalarCount", EmitDefaultValue=false)]
        public long? PreviousScalarCount { get; set; }

        /// <summary>
        /// Gets or Sets PreviousSignalCount
        /// </summary>
        [DataMember(Name="previousSignalCount", EmitDefaultValue=false)]
        public long? PreviousSignalCount { get; set; }

        /// <summary>
        /// Gets or Sets PreviousUserGroupCount
        /// </summary>
        [DataMember(Name="previousUserGroupCount", EmitDefaultValue=false)]
        public long? PreviousUserGroupCount { get; set; }

        /// <summary>
        /// Gets or Sets RelationshipCount
        /// </summary>
        [DataMember(Name="relationshipCount", EmitDefaultValue=false)]
        public long? RelationshipCount { get; set; }

        /// <summary>
        /// Gets or Sets RelationshipProgress
        /// </summary>
        [DataMember(Name="relationshipProgress", EmitDefaultValue=false)]
        public long? RelationshipProgress { get; set; }

        /// <summary>
        /// Gets or Sets ScalarCount
        /// </summary>
        [DataMember(Name="scalarCount", EmitDefaultValue=false)]
        public long? ScalarCount { get; set; }

        /// <summary>
        /// Gets or Sets ScalarProgress
        /// </summary>
        [DataMember(Name="scalarProgress", EmitDefaultValue=false)]
        public long? ScalarProgress { get; set; }

        /// <summary>
        /// Gets or Sets SignalCount
        /// </summary>
        [DataMember(Name="signalCount", EmitDefaultValue=false)]
        public long? SignalCount { get; set; }

        /// <summary>
        /// Gets or Sets SignalProgress
        /// </summary>
        [DataMember(Name="signalProgress", EmitDefaultValue=false)]
        public long? SignalProgress { get; set; }

        /// <summary>
        /// Gets or Sets UserGroupCount
        /// </summary>
        [DataMember(Name="userGroupCount", EmitDefaultValue=false)]
        public long? UserGroupCount { get; set; }

        /// <summary>
        /// Gets or Sets UserGroupProgress
        /// </summary>
        [DataMember(Name="userGroupProgress", EmitDefaultValue=false)]
        public long? UserGroupProgress { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a brace-delimited dump with one "Name: value" line per property in
            // declaration order, and ends every line with a bare \n whatever the platform.
            var sb = new StringBuilder();
            sb.Append("class SyncProgressOutputV1 {\n");
            // A null long? boxes to a null reference and StringBuilder.Append(object) adds nothing
            // for it, so an unset property prints as "AssetCount: " with an empty value, while 0
            // prints as "AssetCount: 0".
            sb.Append("  AssetCount: ").Append(AssetCount).Append("\n");
            sb.Append("  AssetProgress: ").Append(AssetProgress).Append("\n");
            sb.Append("  ConditionCount: ").Append(ConditionCount).Append("\n");
            sb.Append("  ConditionProgress: ").Append(ConditionProgress).Append("\n");
            // The timestamp string is appended verbatim and without quotes, so an empty string and
            // null look the same in this output.
            sb.Append("  IndexingProgressTimestamp: ").Append(IndexingProgressTimestamp).Append("\n");
            sb.Append("  PreviousAssetCount: ").Append(PreviousAssetCount).Append("\n");
            sb.Append("  PreviousConditionCount: ").Append(PreviousConditionCount).Append("\n");
            sb.Append("  PreviousRelationshipCount: ").Append(PreviousRelationshipCount).Append("\n");
            sb.Append("  PreviousScalarCount: ").Append(PreviousScalarCount).Append("\n");
            sb.Append("  PreviousSignalCount: ").Append(PreviousSignalCount).Append("\n");
            sb.Append("  PreviousUserGroupCount: ").Append(PreviousUserGroupCount).Append("\n");
            sb.Append("  RelationshipCount: ").Append(RelationshipCount).Append("\n");
            sb.Append("  RelationshipProgress: ").Append(RelationshipProgress).Append("\n");
            sb.Append("  ScalarCount: ").Append(ScalarCount).Append("\n");
            sb.Append("  ScalarProgress: ").Append(ScalarProgress).Append("\n");
            sb.Append("  SignalCount: ").Append(SignalCount).Append("\n");
            sb.Append("  SignalProgress: ").Append(SignalProgress).Append("\n");
            sb.Append("  UserGroupCount: ").Append(UserGroupCount).Append("\n");
            sb.Append("  UserGroupProgress: ").Append(UserGroupProgress).Append("\n");
            // The closing brace line also ends in \n, so the returned text always ends with a
            // newline.
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Json.NET honours the DataContract attributes, so the output uses the camelCase names
            // and leaves out null properties, and Formatting.Indented spreads it over several
            // indented lines. For an instance with only AssetCount = 5 the result is an object
            // holding just assetCount: 5, and an all-null instance gives {}.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // The as cast yields null for a null argument or an object of an unrelated type, and
            // the typed overload then returns false. An instance of a derived type passes the cast
            // and is compared on these properties only.
            return this.Equals(obj as SyncProgressOutputV1);
        }

        /// <summary>
        /// Returns true if SyncProgressOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of SyncProgressOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SyncProgressOutputV1 other)
        {
            // A null argument compares unequal instead of throwing, and Equals(object) relies on
            // this for its failed casts.
            if (other == null)
                return false;

            // Each clause accepts a property pair when both are null or both hold the same value,
            // and it fails when only one is set. For example, AssetCount 5 against null gives
            // false on ==, and 5.Equals(null) is also false. The && chain stops at the first
            // differing property. The timestamp uses string ==, an ordinal, case-sensitive match,
            // so two texts for the same instant in different formats are unequal.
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
                    this.IndexingProgressTimestamp == other.IndexingProgressTimestamp ||
                    this.IndexingProgressTimestamp != null &&
                    this.IndexingProgressTimestamp.Equals(other.IndexingProgressTimestamp)
                ) && 
                (
                    this.PreviousAssetCount == other.PreviousAssetCount ||
                    this.PreviousAssetCount != null &&
                    this.PreviousAssetCount.Equals(other.PreviousAssetCount)
                ) && 
                (
                    this.PreviousConditionCount == other.PreviousConditionCount ||
                    this.PreviousConditionCount != null &&
                    this.PreviousConditionCount.Equals(other.PreviousConditionCount)
                ) && 
                (
                    this.PreviousRelationshipCount == other.PreviousRelationshipCount ||
                    this.PreviousRelationshipCount != null &&
                    this.PreviousRelationshipCount.Equals(other.PreviousRelationshipCount)
                ) && 
                (
                    this.PreviousScalarCount == other.PreviousScalarCount ||
                    this.PreviousScalarCount != null &&
                    this.PreviousScalarCount.Equals(other.PreviousScalarCount)
                ) && 
                (
                    this.PreviousSignalCount == other.PreviousSignalCount ||
                    this.PreviousSignalCount != null &&
                    this.PreviousSignalCount.Equals(other.PreviousSignalCount)
                ) && 
                (
                    this.PreviousUserGroupCount == other.PreviousUserGroupCount ||
                    this.PreviousUserGroupCount != null &&
                    this.PreviousUserGroupCount.Equals(other.PreviousUserGroupCount)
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
        public override int GetHashCode()
        {
            // The hash starts at 41 and is multiplied by 59 for each set property, so it passes
            // int.MaxValue by the fifth multiplication even with zero hashes added (41 × 59^5 is
            // about 29.3 billion). The unchecked block makes it wrap instead of throwing if the
            // project compiles with overflow checks.
            unchecked // Overflow is fine, just wrap
            {
                // With every property null no step runs, so every empty instance hashes to 41.
                int hash = 41;
                    // Null properties are skipped instead of being mixed in as a fixed value,
                    // which keeps equal instances (same nulls, same values) on the same hash. It
                    // also lets distinct instances collide. Only AssetCount = 1 and only
                    // AssetProgress = 1 both give 41 × 59 + 1 = 2420, since a long of 1 hashes to
                    // 1, and Equals still tells them apart.
                    if (this.AssetCount != null)
                    hash = hash * 59 + this.AssetCount.GetHashCode();
                    if (this.AssetProgress != null)
                    hash = hash * 59 + this.AssetProgress.GetHashCode();
                    if (this.ConditionCount != null)
                    hash = hash * 59 + this.ConditionCount.GetHashCode();
                    if (this.ConditionProgress != null)
                    hash = hash * 59 + this.ConditionProgress.GetHashCode();
                    // On .NET Core and later, string hashes are randomized per process, so this
                    // hash must not be stored or compared across runs.
                    if (this.IndexingProgressTimestamp != null)
                    hash = hash * 59 + this.IndexingProgressTimestamp.GetHashCode();
                    // Properties are mixed in declaration order, the same order Equals checks
                    // them. The order matters, because each earlier value is multiplied by 59
                    // again at every later set property.
                    if (this.PreviousAssetCount != null)
                    hash = hash * 59 + this.PreviousAssetCount.GetHashCode();
                    if (this.PreviousConditionCount != null)
                    hash = hash * 59 + this.PreviousConditionCount.GetHashCode();
                    if (this.PreviousRelationshipCount != null)
                    hash = hash * 59 + this.PreviousRelationshipCount.GetHashCode();
                    if (this.PreviousScalarCount != null)
                    hash = hash * 59 + this.PreviousScalarCount.GetHashCode();
                    if (this.PreviousSignalCount != null)
                    hash = hash * 59 + this.PreviousSignalCount.GetHashCode();
                    if (this.PreviousUserGroupCount != null)
                    hash = hash * 59 + this.PreviousUserGroupCount.GetHashCode();
                    if (this.RelationshipCount != null)
                    hash = hash * 59 + this.RelationshipCount.GetHashCode();
                    if (this.RelationshipProgress != null)
                    hash = hash * 59 + this.RelationshipProgress.GetHashCode();
                    if (this.ScalarCount != null)
                    hash = hash * 59 + this.ScalarCount.GetHashCode();
                    if (this.ScalarProgress != null)
                    hash = hash * 59 + this.ScalarProgress.GetHashCode();
                    if (this.SignalCount != null)
                    hash = hash * 59 + this.SignalCount.GetHashCode();
                    if (this.SignalProgress != null)
                    hash = hash * 59 + this.SignalProgress.GetHashCode();
                    if (this.UserGroupCount != null)
                    hash = hash * 59 + this.UserGroupCount.GetHashCode();
                    // The hash reads mutable properties. Changing any of them after the instance
                    // is put in a HashSet or used as a dictionary key leaves it filed under the
                    // old hash, where lookups no longer find it.
                    if (this.UserGroupProgress != null)
                    hash = hash * 59 + this.UserGroupProgress.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // yield break makes this an iterator that always returns an empty sequence, and no
            // property carries validation attributes. Validator runs on this type therefore report
            // nothing, so a progress above its count or a negative count passes. As an explicit
            // interface member, this method can be reached only through an IValidatableObject
            // reference.
            yield break;
        }
    }

}
