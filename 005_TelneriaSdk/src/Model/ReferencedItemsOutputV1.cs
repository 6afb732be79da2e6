using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Telneria.Sdk.Model {
    /// <summary>
    /// Response listing referenced items. A null list is omitted from the JSON because
    /// EmitDefaultValue is false.
    /// </summary>
    [DataContract]
    public class ReferencedItemsOutputV1 : IEquatable<ReferencedItemsOutputV1>, IValidatableObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReferencedItemsOutputV1" /> class.
        /// </summary>
        public ReferencedItemsOutputV1() : this((List<ItemPreviewWithAssetsV1>)null) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReferencedItemsOutputV1" /> class.
        /// </summary>
        /// <param name="Items">Items.</param>
        public ReferencedItemsOutputV1(List<ItemPreviewWithAssetsV1> Items = null) {
            // Stores the list reference itself, so the caller and this object share one list.
            this.Items = Items;
        }

        /// <summary>
        /// Gets or Sets Items
        /// </summary>
        [DataMember(Name="items", EmitDefaultValue=false)]
        public List<ItemPreviewWithAssetsV1> Items { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString() {
            var sb = new StringBuilder();
            sb.Append("class ReferencedItemsOutputV1 {\n");
            // The list's ToString prints its type name, not the items. A null list leaves the
            // label empty.
            sb.Append("  Items: ").Append(Items).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj) {
            return this.Equals(obj as ReferencedItemsOutputV1);
        }

        /// <summary>
        /// Returns true if ReferencedItemsOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of ReferencedItemsOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ReferencedItemsOutputV1 other) {
            if (other == null)
                return false;

            // The lists are equal when both are null, when they are the same reference, or when
            // they hold equal items in the same order. An empty list is not equal to a null one.
            return 
                (
                    this.Items == other.Items ||
                    this.Items != null &&
                    other.Items != null &&
                    this.Items.SequenceEqual(other.Items)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            // A null list leaves the hash at 41. Otherwise the hash of each item is folded in,
            // in order, with overflow wrapping.
            unchecked { // Overflow is fine, just wrap
                int hash = 41;
                // Suitable nullity checks etc, of course :)
                if (this.Items != null)
                    foreach (var item in this.Items)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext) {
            // Yields nothing, so validation always succeeds.
            yield break;
        }
    }

}
