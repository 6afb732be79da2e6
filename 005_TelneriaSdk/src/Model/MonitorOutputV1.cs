using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using OpenAPIDateConverter = Telneria.Sdk.Client.OpenAPIDateConverter;

namespace Telneria.Sdk.Model {
    /// <summary>
    /// MonitorOutputV1
    /// </summary>
    [DataContract]
    public class MonitorOutputV1 : IEquatable<MonitorOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorOutputV1" /> class.
        /// </summary>
        public MonitorOutputV1() : this((MonitorValues)null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorOutputV1" /> class.
        /// </summary>
        /// <param name="MonitorValues">MonitorValues.</param>
        public MonitorOutputV1(MonitorValues MonitorValues = null)
        {
            // The reference is stored as given. Null is allowed and is left out of the JSON.
            this.MonitorValues = MonitorValues;
        }
        
        /// <summary>
        /// Gets or Sets MonitorValues
        /// </summary>
        [DataMember(Name="monitorValues", EmitDefaultValue=false)]
        public MonitorValues MonitorValues { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString() {
            var sb = new StringBuilder();
            sb.Append("class MonitorOutputV1 {\n");
            // Nothing follows the label when MonitorValues is null; otherwise that object's own
            // ToString is used.
            sb.Append("  MonitorValues: ").Append(MonitorValues).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            // The key follows the DataMember name "monitorValues"; a null value is omitted rather
            // than written as null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj) {
            return this.Equals(obj as MonitorOutputV1);
        }

        /// <summary>
        /// Returns true if MonitorOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of MonitorOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MonitorOutputV1 other) {
            if (other == null)
                return false;

            // Both null counts as equal through the reference check. If only this side is null the
            // result is false; otherwise MonitorValues.Equals decides.
            return 
                (
                    this.MonitorValues == other.MonitorValues ||
                    this.MonitorValues != null &&
                    this.MonitorValues.Equals(other.MonitorValues)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            unchecked // Overflow is fine, just wrap
            {
                // With MonitorValues null the hash stays at the seed 41; otherwise it is 41 * 59 +
                // its hash, i.e. 2419 + hash, wrapping on overflow.
                int hash = 41;
                if (this.MonitorValues != null)
                    hash = hash * 59 + this.MonitorValues.GetHashCode();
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
            // No rules are declared, so validation always succeeds with no results.
            yield break;
        }
    }
}
