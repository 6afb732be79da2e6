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
    /// The connections of a connector.
    /// </summary>
    [DataContract]
    public class ConnectionsOutputV1 : IEquatable<ConnectionsOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Connections
        /// </summary>
        [DataMember(Name="connections", EmitDefaultValue=false)]
        public List<ConnectionOutputV1> Connections { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionsOutputV1" /> class.
        /// </summary>
        public ConnectionsOutputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionsOutputV1" /> class.
        /// </summary>
        /// <param name="Connections">Connections.</param>
        public ConnectionsOutputV1(List<ConnectionOutputV1> Connections = null)
        {
            this.Connections = Connections;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ConnectionsOutputV1 {\n");
            sb.Append("  Connections: ").Append(Connections).Append("\n");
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
            return this.Equals(obj as ConnectionsOutputV1);
        }

        /// <summary>
        /// Returns true if ConnectionsOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of ConnectionsOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ConnectionsOutputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.Connections == other.Connections ||
                    this.Connections != null &&
                    other.Connections != null &&
                    this.Connections.SequenceEqual(other.Connections)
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
                if (this.Connections != null)
                    foreach (var item in this.Connections)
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
