using System.Linq;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;
using Telneria.Sdk.Client;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System;
using RestSharp;

namespace Telneria.Sdk.Model {
    /// <summary>
    /// Request body naming the units of measure to fetch in one call. A null list is left out of
    /// the JSON, while an empty list is sent as [].
    /// </summary>
    [DataContract]
    public class UnitsOfMeasureBatchInputV1 : IEquatable<UnitsOfMeasureBatchInputV1>, IValidatableObject
    {
        private List<string> _unitsOfMeasure;
        /// <summary>
        /// The explicit null argument binds this call to the list constructor instead of back to
        /// this one.
        /// </summary>
        public UnitsOfMeasureBatchInputV1() : this((List<string>)null)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="UnitsOfMeasureBatchInputV1" /> class.
        /// </summary>
        /// <param name="UnitsOfMeasure">List of units of measure to be retrieved..</param>
        public UnitsOfMeasureBatchInputV1(List<string> UnitsOfMeasure = null)
        {
            this.UnitsOfMeasure = UnitsOfMeasure;
        }

        /// <summary>
        /// List of units of measure to be retrieved.
        /// </summary>
        /// <value>List of units of measure to be retrieved.</value>
        [DataMember(Name="unitsOfMeasure", EmitDefaultValue=false)]
        public List<string> UnitsOfMeasure { get { return _unitsOfMeasure; } set { _unitsOfMeasure = value; } }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class UnitsOfMeasureBatchInputV1 {\n");
            sb.Append("  UnitsOfMeasure: ").Append(UnitsOfMeasure).Append("\n");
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
            return this.Equals(obj as UnitsOfMeasureBatchInputV1);
        }

        /// <summary>
        /// Returns true if UnitsOfMeasureBatchInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of UnitsOfMeasureBatchInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(UnitsOfMeasureBatchInputV1 other)
        {
            if (other == null)
                return false;

            // Lists match element by element, in order, with case-sensitive string comparison. So
            // ["kg","m"] differs from ["m","kg"], and ["kg","kg"] differs from ["kg"].
            return
                (
                    this.UnitsOfMeasure == other.UnitsOfMeasure ||
                    this.UnitsOfMeasure != null && other.UnitsOfMeasure != null &&
                    this.UnitsOfMeasure.SequenceEqual(other.UnitsOfMeasure)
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
                // With a null list the hash stays 41.
                var hash = 41;
                // Suitable nullity checks etc, of course :)
                if (this.UnitsOfMeasure != null)
                    foreach (var unit in this.UnitsOfMeasure)
                        hash = hash * 59 + (unit == null ? 0 : unit.GetHashCode());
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
            // The list is not checked, so null, empty or duplicate entries all pass validation.
            yield break;
        }
    }
}
