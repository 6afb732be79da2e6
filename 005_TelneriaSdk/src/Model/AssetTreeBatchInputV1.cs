using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Telneria.Sdk.Model
{

    /// <summary>
    /// Request body carrying a batch of parent–child links. JSON keys come from the DataMember
    /// names, so renaming a C# property leaves the wire format unchanged, but changing a Name
    /// changes it.
    /// </summary>
    [DataContract]
    public class AssetTreeBatchInputV1 : IEquatable<AssetTreeBatchInputV1>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AssetTreeBatchInputV1" /> class.
        /// </summary>
        public AssetTreeBatchInputV1() : this(null, false, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetTreeBatchInputV1" /> class.
        /// </summary>
        /// <param name="ChildHostId">ChildHostId.</param>
        /// <param name="DisableAssetTreeIndexUpdateDuringSync">DisableAssetTreeIndexUpdateDuringSync (default to false).</param>
        /// <param name="ParentHostId">ParentHostId.</param>
        /// <param name="Relationships">Relationships.</param>
        public AssetTreeBatchInputV1(string ChildHostId = null, bool? DisableAssetTreeIndexUpdateDuringSync = false, string ParentHostId = null, List<AssetTreeSingleInputV1> Relationships = null)
        {
            this.ChildHostId = ChildHostId;
            // use default value if no "DisableAssetTreeIndexUpdateDuringSync" provided
            if (DisableAssetTreeIndexUpdateDuringSync == null)
            {
                // A null argument falls back to false, so a freshly built instance never holds
                // null here. Only the setter can put null back.
                this.DisableAssetTreeIndexUpdateDuringSync = false;
            }
            else
            {
                this.DisableAssetTreeIndexUpdateDuringSync = DisableAssetTreeIndexUpdateDuringSync;
            }
            this.ParentHostId = ParentHostId;
            this.Relationships = Relationships;
        }

        /// <summary>
        /// EmitDefaultValue=false leaves null members out of the JSON instead of writing them as
        /// null.
        /// </summary>
        [DataMember(Name="childHostId", EmitDefaultValue=false)]
        public string ChildHostId { get; set; }
        [DataMember(Name="disableAssetTreeIndexUpdateDuringSync", EmitDefaultValue=false)]
        public bool? DisableAssetTreeIndexUpdateDuringSync { get; set; }
        [DataMember(Name="parentHostId", EmitDefaultValue=false)]
        public string ParentHostId { get; set; }
        [DataMember(Name="relationships", EmitDefaultValue=false)]
        public List<AssetTreeSingleInputV1> Relationships { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class AssetTreeBatchInputV1 {\n");
            sb.Append("  ChildHostId: ").Append(ChildHostId).Append("\n");
            sb.Append("  DisableAssetTreeIndexUpdateDuringSync: ").Append(DisableAssetTreeIndexUpdateDuringSync).Append("\n");
            sb.Append("  ParentHostId: ").Append(ParentHostId).Append("\n");
            // Appending the list writes its type name, not its items. A null member appends
            // nothing, so only the label is printed.
            sb.Append("  Relationships: ").Append(Relationships).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // The as cast gives null for any other type, so comparing with null or with a
            // different class returns false.
            return Equals(obj as AssetTreeBatchInputV1);
        }

        /// <summary>
        /// Returns true if AssetTreeBatchInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of AssetTreeBatchInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(AssetTreeBatchInputV1 other)
        {
            if (other == null)
                return false;

            // Each pair matches when both sides are null or equal by value. Strings compare
            // ordinally and case-sensitively. Relationships must hold equal items in the same
            // order, and a null list never equals an empty one.
            return 
                (
                    ChildHostId == other.ChildHostId ||
                    ChildHostId != null &&
                    ChildHostId.Equals(other.ChildHostId)
                ) && 
                (
                    DisableAssetTreeIndexUpdateDuringSync == other.DisableAssetTreeIndexUpdateDuringSync ||
                    DisableAssetTreeIndexUpdateDuringSync != null &&
                    DisableAssetTreeIndexUpdateDuringSync.Equals(other.DisableAssetTreeIndexUpdateDuringSync)
                ) && 
                (
                    ParentHostId == other.ParentHostId ||
                    ParentHostId != null &&
                    ParentHostId.Equals(other.ParentHostId)
                ) && 
                (
                    Relationships == other.Relationships ||
                    Relationships != null &&
                    other.Relationships != null &&
                    Relationships.SequenceEqual(other.Relationships)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // Seed 41 and multiplier 59. Null members are skipped rather than mixed in. For
                // example, with only ParentHostId set, its hash h gives 41*59 + h = 2419 + h.
                int hash = 41;
                    if (ChildHostId != null)
                    hash = hash * 59 + ChildHostId.GetHashCode();
                    if (DisableAssetTreeIndexUpdateDuringSync != null)
                    hash = hash * 59 + DisableAssetTreeIndexUpdateDuringSync.GetHashCode();
                    if (ParentHostId != null)
                    hash = hash * 59 + ParentHostId.GetHashCode();
                    if (Relationships != null)
                    foreach (var item in Relationships)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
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
                // No property rules are checked here, so every instance passes validation.
                yield break;
        }
    }

}
