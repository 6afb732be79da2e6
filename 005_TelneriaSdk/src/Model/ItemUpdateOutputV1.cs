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
    /// The outcome for one item of a batch put: the item written, or an error message.
    /// </summary>
    [DataContract]
    public class ItemUpdateOutputV1 : IEquatable<ItemUpdateOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets DataId
        /// </summary>
        [DataMember(Name="dataId", EmitDefaultValue=false)]
        public string DataId { get; set; }

        /// <summary>
        /// Gets or Sets ErrorMessage
        /// </summary>
        [DataMember(Name="errorMessage", EmitDefaultValue=false)]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or Sets Item
        /// </summary>
        [DataMember(Name="item", EmitDefaultValue=false)]
        public ItemPreviewV1 Item { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemUpdateOutputV1" /> class.
        /// </summary>
        public ItemUpdateOutputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemUpdateOutputV1" /> class.
        /// </summary>
        /// <param name="DataId">DataId.</param>
        /// <param name="ErrorMessage">ErrorMessage.</param>
        /// <param name="Item">Item.</param>
        public ItemUpdateOutputV1(string DataId = null, string ErrorMessage = null, ItemPreviewV1 Item = null)
        {
            this.DataId = DataId;
            this.ErrorMessage = ErrorMessage;
            this.Item = Item;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ItemUpdateOutputV1 {\n");
            sb.Append("  DataId: ").Append(DataId).Append("\n");
            sb.Append("  ErrorMessage: ").Append(ErrorMessage).Append("\n");
            sb.Append("  Item: ").Append(Item).Append("\n");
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
            return this.Equals(obj as ItemUpdateOutputV1);
        }

        /// <summary>
        /// Returns true if ItemUpdateOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of ItemUpdateOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ItemUpdateOutputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.DataId == other.DataId ||
                    this.DataId != null &&
                    this.DataId.Equals(other.DataId)
                ) && 
                (
                    this.ErrorMessage == other.ErrorMessage ||
                    this.ErrorMessage != null &&
                    this.ErrorMessage.Equals(other.ErrorMessage)
                ) && 
                (
                    this.Item == other.Item ||
                    this.Item != null &&
                    this.Item.Equals(other.Item)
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
                if (this.DataId != null)
                    hash = hash * 59 + this.DataId.GetHashCode();
                if (this.ErrorMessage != null)
                    hash = hash * 59 + this.ErrorMessage.GetHashCode();
                if (this.Item != null)
                    hash = hash * 59 + this.Item.GetHashCode();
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
