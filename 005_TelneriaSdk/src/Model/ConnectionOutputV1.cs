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
    /// A connection of a connector and the datasource it serves.
    /// </summary>
    [DataContract]
    public class ConnectionOutputV1 : IEquatable<ConnectionOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets DatasourceClass
        /// </summary>
        [DataMember(Name="datasourceClass", EmitDefaultValue=false)]
        public string DatasourceClass { get; set; }

        /// <summary>
        /// Gets or Sets DatasourceId
        /// </summary>
        [DataMember(Name="datasourceId", EmitDefaultValue=false)]
        public string DatasourceId { get; set; }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public string Id { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionOutputV1" /> class.
        /// </summary>
        public ConnectionOutputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionOutputV1" /> class.
        /// </summary>
        /// <param name="DatasourceClass">DatasourceClass.</param>
        /// <param name="DatasourceId">DatasourceId.</param>
        /// <param name="Id">Id.</param>
        public ConnectionOutputV1(string DatasourceClass = null, string DatasourceId = null, string Id = null)
        {
            this.DatasourceClass = DatasourceClass;
            this.DatasourceId = DatasourceId;
            this.Id = Id;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ConnectionOutputV1 {\n");
            sb.Append("  DatasourceClass: ").Append(DatasourceClass).Append("\n");
            sb.Append("  DatasourceId: ").Append(DatasourceId).Append("\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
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
            return this.Equals(obj as ConnectionOutputV1);
        }

        /// <summary>
        /// Returns true if ConnectionOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of ConnectionOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ConnectionOutputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.DatasourceClass == other.DatasourceClass ||
                    this.DatasourceClass != null &&
                    this.DatasourceClass.Equals(other.DatasourceClass)
                ) && 
                (
                    this.DatasourceId == other.DatasourceId ||
                    this.DatasourceId != null &&
                    this.DatasourceId.Equals(other.DatasourceId)
                ) && 
                (
                    this.Id == other.Id ||
                    this.Id != null &&
                    this.Id.Equals(other.Id)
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
                if (this.DatasourceClass != null)
                    hash = hash * 59 + this.DatasourceClass.GetHashCode();
                if (this.DatasourceId != null)
                    hash = hash * 59 + this.DatasourceId.GetHashCode();
                if (this.Id != null)
                    hash = hash * 59 + this.Id.GetHashCode();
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
