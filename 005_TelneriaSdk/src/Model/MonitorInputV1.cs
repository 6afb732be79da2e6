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
    /// MonitorInputV1
    /// </summary>
    [DataContract]
    public class MonitorInputV1 : IEquatable<MonitorInputV1>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorInputV1" /> class.
        /// </summary>
        public MonitorInputV1() : this((List<GaugeDatumV1>)null, (List<MeterDatumV1>)null, (List<TimerDatumV1>)null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorInputV1" /> class.
        /// </summary>
        /// <param name="Gauges">Gauges.</param>
        /// <param name="Meters">Meters.</param>
        /// <param name="Timers">Timers.</param>
        public MonitorInputV1(List<GaugeDatumV1> Gauges = null, List<MeterDatumV1> Meters = null, List<TimerDatumV1> Timers = null)
        {
            // The caller's lists are stored as given, not copied, so later changes to them show in
            // this instance. Any of them may stay null.
            this.Gauges = Gauges;
            this.Meters = Meters;
            this.Timers = Timers;
        }
        
        /// <summary>
        /// Gets or Sets Gauges
        /// </summary>
        [DataMember(Name="gauges", EmitDefaultValue=false)]
        public List<GaugeDatumV1> Gauges { get; set; }
        /// <summary>
        /// Gets or Sets Meters
        /// </summary>
        [DataMember(Name="meters", EmitDefaultValue=false)]
        public List<MeterDatumV1> Meters { get; set; }
        /// <summary>
        /// Gets or Sets Timers
        /// </summary>
        [DataMember(Name="timers", EmitDefaultValue=false)]
        public List<TimerDatumV1> Timers { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString() {
            var sb = new StringBuilder();
            sb.Append("class MonitorInputV1 {\n");
            // StringBuilder appends nothing for a null list. A non-null list prints its type name
            // rather than its items.
            sb.Append("  Gauges: ").Append(Gauges).Append("\n");
            sb.Append("  Meters: ").Append(Meters).Append("\n");
            sb.Append("  Timers: ").Append(Timers).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            // Json.NET honours the DataMember names, so the keys are "gauges", "meters" and
            // "timers". EmitDefaultValue=false leaves out any list that is null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj) {
            // A non-MonitorInputV1 argument becomes null here, so it is never equal.
            return this.Equals(obj as MonitorInputV1);
        }

        /// <summary>
        /// Returns true if MonitorInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of MonitorInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MonitorInputV1 other) {
            if (other == null)
                return false;

            // Each list matches if both are the same reference, including both null, or both hold
            // equal items in the same order. A null list never equals an empty one.
            return 
                (
                    this.Gauges == other.Gauges ||
                    this.Gauges != null && other.Gauges != null &&
                    this.Gauges.SequenceEqual(other.Gauges)
                ) && 
                (
                    this.Meters == other.Meters ||
                    this.Meters != null && other.Meters != null &&
                    this.Meters.SequenceEqual(other.Meters)
                ) && 
                (
                    this.Timers == other.Timers ||
                    this.Timers != null && other.Timers != null &&
                    this.Timers.SequenceEqual(other.Timers)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            unchecked // Overflow is fine, just wrap
            {
                // Null lists are skipped. With all three null the result is 41; with only Gauges
                // set it is 41 * 59 + its hash, i.e. 2419 + hash.
                int hash = 41;
                if (this.Gauges != null)
                    foreach (var item in this.Gauges)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.Meters != null)
                    foreach (var item in this.Meters)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.Timers != null)
                    foreach (var item in this.Timers)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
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
            // No property rules are declared, so validation always yields no errors.
            yield break;
        }
    }
}
