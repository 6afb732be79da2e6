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
    /// An item with all its properties.
    /// </summary>
    [DataContract]
    public class ItemOutputV1 : IEquatable<ItemOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets Properties
        /// </summary>
        [DataMember(Name="properties", EmitDefaultValue=false)]
        public List<PropertyOutputV1> Properties { get; set; }

        /// <summary>
        /// Gets or Sets ScopedTo
        /// </summary>
        [DataMember(Name="scopedTo", EmitDefaultValue=false)]
        public string ScopedTo { get; set; }

        /// <summary>
        /// Gets or Sets StatusMessage
        /// </summary>
        [DataMember(Name="statusMessage", EmitDefaultValue=false)]
        public string StatusMessage { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemOutputV1" /> class.
        /// </summary>
        public ItemOutputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemOutputV1" /> class.
        /// </summary>
        /// <param name="Name">Name.</param>
        /// <param name="Properties">Properties.</param>
        /// <param name="ScopedTo">ScopedTo.</param>
        /// <param name="StatusMessage">StatusMessage.</param>
        public ItemOutputV1(string Name = null, List<PropertyOutputV1> Properties = null, string ScopedTo = null, string StatusMessage = null)
        {
            this.Name = Name;
            this.Properties = Properties;
            this.ScopedTo = ScopedTo;
            this.StatusMessage = StatusMessage;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ItemOutputV1 {\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  Properties: ").Append(Properties).Append("\n");
            sb.Append("  ScopedTo: ").Append(ScopedTo).Append("\n");
            sb.Append("  StatusMessage: ").Append(StatusMessage).Append("\n");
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
            return this.Equals(obj as ItemOutputV1);
        }

        /// <summary>
        /// Returns true if ItemOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of ItemOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ItemOutputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.Name == other.Name ||
                    this.Name != null &&
                    this.Name.Equals(other.Name)
                ) && 
                (
                    this.Properties == other.Properties ||
                    this.Properties != null &&
                    other.Properties != null &&
                    this.Properties.SequenceEqual(other.Properties)
                ) && 
                (
                    this.ScopedTo == other.ScopedTo ||
                    this.ScopedTo != null &&
                    this.ScopedTo.Equals(other.ScopedTo)
                ) && 
                (
                    this.StatusMessage == other.StatusMessage ||
                    this.StatusMessage != null &&
                    this.StatusMessage.Equals(other.StatusMessage)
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
                if (this.Name != null)
                    hash = hash * 59 + this.Name.GetHashCode();
                if (this.Properties != null)
                    foreach (var item in this.Properties)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.ScopedTo != null)
                    hash = hash * 59 + this.ScopedTo.GetHashCode();
                if (this.StatusMessage != null)
                    hash = hash * 59 + this.StatusMessage.GetHashCode();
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
