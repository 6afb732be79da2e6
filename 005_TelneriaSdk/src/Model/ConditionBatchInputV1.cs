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
    /// A batch of conditions to create or update.
    /// </summary>
    [DataContract]
    public class ConditionBatchInputV1 : IEquatable<ConditionBatchInputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Conditions
        /// </summary>
        [DataMember(Name="conditions", EmitDefaultValue=false)]
        public List<ConditionUpdateInputV1> Conditions { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionBatchInputV1" /> class.
        /// </summary>
        public ConditionBatchInputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionBatchInputV1" /> class.
        /// </summary>
        /// <param name="Conditions">Conditions.</param>
        public ConditionBatchInputV1(List<ConditionUpdateInputV1> Conditions = null)
        {
            this.Conditions = Conditions;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ConditionBatchInputV1 {\n");
            sb.Append("  Conditions: ").Append(Conditions).Append("\n");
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
            return this.Equals(obj as ConditionBatchInputV1);
        }

        /// <summary>
        /// Returns true if ConditionBatchInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of ConditionBatchInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ConditionBatchInputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.Conditions == other.Conditions ||
                    this.Conditions != null &&
                    other.Conditions != null &&
                    this.Conditions.SequenceEqual(other.Conditions)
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
                if (this.Conditions != null)
                    foreach (var item in this.Conditions)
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
