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
    /// One parent–child link, as listed in AssetTreeBatchInputV1.Relationships. That batch compares
    /// its list item by item through this class's Equals, so any change here changes batch equality
    /// too.
    /// </summary>
    [DataContract]
    public class AssetTreeSingleInputV1 : IEquatable<AssetTreeSingleInputV1>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AssetTreeSingleInputV1" /> class.
        /// </summary>
        public AssetTreeSingleInputV1() : this(null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetTreeSingleInputV1" /> class.
        /// </summary>
        /// <param name="ChildDataId">ChildDataId.</param>
        /// <param name="ParentDataId">ParentDataId.</param>
        public AssetTreeSingleInputV1(string ChildDataId = null, string ParentDataId = null)
        {
            this.ChildDataId = ChildDataId;
            this.ParentDataId = ParentDataId;
        }

        /// <summary>
        /// Both ids are optional, and a null id is left out of the JSON entirely.
        /// </summary>
        [DataMember(Name="childDataId", EmitDefaultValue=false)]
        public string ChildDataId { get; set; }
        [DataMember(Name="parentDataId", EmitDefaultValue=false)]
        public string ParentDataId { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class AssetTreeSingleInputV1 {\n");
            sb.Append("  ChildDataId: ").Append(ChildDataId).Append("\n");
            sb.Append("  ParentDataId: ").Append(ParentDataId).Append("\n");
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
            return Equals(obj as AssetTreeSingleInputV1);
        }

        /// <summary>
        /// Returns true if AssetTreeSingleInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of AssetTreeSingleInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(AssetTreeSingleInputV1 other)
        {
            if (other == null)
                return false;

            // Ids compare ordinally and case-sensitively. Two nulls match, but null does not match
            // an empty string.
            return 
                (
                    ChildDataId == other.ChildDataId ||
                    ChildDataId != null &&
                    ChildDataId.Equals(other.ChildDataId)
                ) && 
                (
                    ParentDataId == other.ParentDataId ||
                    ParentDataId != null &&
                    ParentDataId.Equals(other.ParentDataId)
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
                // With both ids null the result is 41. With only ChildDataId set, its hash c gives
                // 2419 + c. With both set, the result is (2419 + c)*59 + p. String hash codes can
                // differ between processes, so these values should not be stored.
                int hash = 41;
                    if (ChildDataId != null)
                    hash = hash * 59 + ChildDataId.GetHashCode();
                    if (ParentDataId != null)
                    hash = hash * 59 + ParentDataId.GetHashCode();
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
