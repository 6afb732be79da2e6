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
    /// A configuration option of the server: its path and value.
    /// </summary>
    [DataContract]
    public class ConfigurationOptionOutputSimpleV1 : IEquatable<ConfigurationOptionOutputSimpleV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Path
        /// </summary>
        [DataMember(Name="path", EmitDefaultValue=false)]
        public string Path { get; set; }

        /// <summary>
        /// Gets or Sets Value
        /// </summary>
        [DataMember(Name="value", EmitDefaultValue=false)]
        public object Value { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationOptionOutputSimpleV1" /> class.
        /// </summary>
        public ConfigurationOptionOutputSimpleV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationOptionOutputSimpleV1" /> class.
        /// </summary>
        /// <param name="Path">Path.</param>
        /// <param name="Value">Value.</param>
        public ConfigurationOptionOutputSimpleV1(string Path = null, object Value = null)
        {
            this.Path = Path;
            this.Value = Value;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ConfigurationOptionOutputSimpleV1 {\n");
            sb.Append("  Path: ").Append(Path).Append("\n");
            sb.Append("  Value: ").Append(Value).Append("\n");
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
            return this.Equals(obj as ConfigurationOptionOutputSimpleV1);
        }

        /// <summary>
        /// Returns true if ConfigurationOptionOutputSimpleV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of ConfigurationOptionOutputSimpleV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ConfigurationOptionOutputSimpleV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.Path == other.Path ||
                    this.Path != null &&
                    this.Path.Equals(other.Path)
                ) && 
                (
                    this.Value == other.Value ||
                    this.Value != null &&
                    this.Value.Equals(other.Value)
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
                if (this.Path != null)
                    hash = hash * 59 + this.Path.GetHashCode();
                if (this.Value != null)
                    hash = hash * 59 + this.Value.GetHashCode();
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
