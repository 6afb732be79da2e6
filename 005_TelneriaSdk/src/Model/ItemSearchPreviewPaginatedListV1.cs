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
    /// One page of the items an item search found.
    /// </summary>
    [DataContract]
    public class ItemSearchPreviewPaginatedListV1 : IEquatable<ItemSearchPreviewPaginatedListV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Items
        /// </summary>
        [DataMember(Name="items", EmitDefaultValue=false)]
        public List<ItemSearchPreviewV1> Items { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemSearchPreviewPaginatedListV1" /> class.
        /// </summary>
        public ItemSearchPreviewPaginatedListV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemSearchPreviewPaginatedListV1" /> class.
        /// </summary>
        /// <param name="Items">Items.</param>
        public ItemSearchPreviewPaginatedListV1(List<ItemSearchPreviewV1> Items = null)
        {
            this.Items = Items;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ItemSearchPreviewPaginatedListV1 {\n");
            sb.Append("  Items: ").Append(Items).Append("\n");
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
            return this.Equals(obj as ItemSearchPreviewPaginatedListV1);
        }

        /// <summary>
        /// Returns true if ItemSearchPreviewPaginatedListV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of ItemSearchPreviewPaginatedListV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ItemSearchPreviewPaginatedListV1 other)
        {
            if (other == null)
                return false;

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
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                int hash = 41;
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
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            yield break;
        }
    }

}
