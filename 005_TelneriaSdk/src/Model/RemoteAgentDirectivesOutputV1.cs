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
    /// Update directives for a remote agent. Both strings are optional, and null ones are omitted
    /// from the JSON because EmitDefaultValue is false.
    /// </summary>
    [DataContract]
    public class RemoteAgentDirectivesOutputV1 : IEquatable<RemoteAgentDirectivesOutputV1>, IValidatableObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteAgentDirectivesOutputV1" /> class.
        /// </summary>
        public RemoteAgentDirectivesOutputV1() : this((string)null, (string)null) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteAgentDirectivesOutputV1" /> class.
        /// </summary>
        /// <param name="RunVersion">RunVersion.</param>
        /// <param name="StageInstaller">StageInstaller.</param>
        public RemoteAgentDirectivesOutputV1(string RunVersion = null, string StageInstaller = null) {
            // The strings are stored as given. Only null counts as absent in the JSON, so an empty
            // string is still written.
            this.RunVersion = RunVersion;
            this.StageInstaller = StageInstaller;
        }
        
        /// <summary>
        /// Gets or Sets RunVersion
        /// </summary>
        [DataMember(Name="runVersion", EmitDefaultValue=false)]
        public string RunVersion { get; set; }

        /// <summary>
        /// Gets or Sets StageInstaller
        /// </summary>
        [DataMember(Name="stageInstaller", EmitDefaultValue=false)]
        public string StageInstaller { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString() {
            var sb = new StringBuilder();
            sb.Append("class RemoteAgentDirectivesOutputV1 {\n");
            // A null value appends nothing, so an absent directive shows as an empty label.
            sb.Append("  RunVersion: ").Append(RunVersion).Append("\n");
            sb.Append("  StageInstaller: ").Append(StageInstaller).Append("\n");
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
            return this.Equals(obj as RemoteAgentDirectivesOutputV1);
        }

        /// <summary>
        /// Returns true if RemoteAgentDirectivesOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of RemoteAgentDirectivesOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(RemoteAgentDirectivesOutputV1 other) {
            if (other == null)
                return false;

            // The strings compare ordinally and case-sensitively, so "A" and "a" differ. A null
            // value matches only null.
            return 
                (
                    this.RunVersion == other.RunVersion ||
                    this.RunVersion != null &&
                    this.RunVersion.Equals(other.RunVersion)
                ) && 
                (
                    this.StageInstaller == other.StageInstaller ||
                    this.StageInstaller != null &&
                    this.StageInstaller.Equals(other.StageInstaller)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            // A null field adds nothing. So RunVersion set alone and StageInstaller set alone to
            // the same text both hash to 2419 plus that string's hash, though they are not equal.
            unchecked { // Overflow is fine, just wrap
                int hash = 41;
                // Suitable nullity checks etc, of course :)
                    if (this.RunVersion != null)
                    hash = hash * 59 + this.RunVersion.GetHashCode();
                    if (this.StageInstaller != null)
                    hash = hash * 59 + this.StageInstaller.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext) {
            // Yields no results, so any pair of strings, or nulls, passes validation.
            yield break;
        }
    }

}
