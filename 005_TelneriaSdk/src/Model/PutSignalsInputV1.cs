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
    /// A batch of signals to create or update.
    /// </summary>
    [DataContract]
    public class PutSignalsInputV1 : IEquatable<PutSignalsInputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Signals
        /// </summary>
        [DataMember(Name="signals", EmitDefaultValue=false)]
        public List<SignalWithIdInputV1> Signals { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PutSignalsInputV1" /> class.
        /// </summary>
        public PutSignalsInputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PutSignalsInputV1" /> class.
        /// </summary>
        /// <param name="Signals">Signals.</param>
        public PutSignalsInputV1(List<SignalWithIdInputV1> Signals = null)
        {
            this.Signals = Signals;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class PutSignalsInputV1 {\n");
            sb.Append("  Signals: ").Append(Signals).Append("\n");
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
            return this.Equals(obj as PutSignalsInputV1);
        }

        /// <summary>
        /// Returns true if PutSignalsInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of PutSignalsInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(PutSignalsInputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.Signals == other.Signals ||
                    this.Signals != null &&
                    other.Signals != null &&
                    this.Signals.SequenceEqual(other.Signals)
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
                if (this.Signals != null)
                    foreach (var item in this.Signals)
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
