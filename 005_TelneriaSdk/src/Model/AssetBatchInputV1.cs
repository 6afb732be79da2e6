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
    /// A batch of assets to create or update under one host datasource.
    /// </summary>
    [DataContract]
    public class AssetBatchInputV1 : IEquatable<AssetBatchInputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Assets
        /// </summary>
        [DataMember(Name="assets", EmitDefaultValue=false)]
        public List<PutAssetInputV1> Assets { get; set; }

        /// <summary>
        /// Gets or Sets HostId
        /// </summary>
        [DataMember(Name="hostId", EmitDefaultValue=false)]
        public string HostId { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetBatchInputV1" /> class.
        /// </summary>
        public AssetBatchInputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetBatchInputV1" /> class.
        /// </summary>
        /// <param name="Assets">Assets.</param>
        /// <param name="HostId">HostId.</param>
        public AssetBatchInputV1(List<PutAssetInputV1> Assets = null, string HostId = null)
        {
            this.Assets = Assets;
            this.HostId = HostId;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class AssetBatchInputV1 {\n");
            sb.Append("  Assets: ").Append(Assets).Append("\n");
            sb.Append("  HostId: ").Append(HostId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as AssetBatchInputV1);
        }

        /// <summary>
        /// Returns true if AssetBatchInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of AssetBatchInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(AssetBatchInputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.Assets == other.Assets ||
                    this.Assets != null &&
                    other.Assets != null &&
                    this.Assets.SequenceEqual(other.Assets)
                ) && 
                (
                    this.HostId == other.HostId ||
                    this.HostId != null &&
                    this.HostId.Equals(other.HostId)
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
                int hash = 41;
                if (this.Assets != null)
                    foreach (var item in this.Assets)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.HostId != null)
                    hash = hash * 59 + this.HostId.GetHashCode();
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
            yield break;
        }
    }

}
