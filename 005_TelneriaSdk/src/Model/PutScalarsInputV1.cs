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
    /// A batch of scalars to create or update for one datasource.
    /// </summary>
    [DataContract]
    public class PutScalarsInputV1 : IEquatable<PutScalarsInputV1>, IValidatableObject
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
        /// Gets or Sets Scalars
        /// </summary>
        [DataMember(Name="scalars", EmitDefaultValue=false)]
        public List<PutScalarInputV1> Scalars { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PutScalarsInputV1" /> class.
        /// </summary>
        public PutScalarsInputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PutScalarsInputV1" /> class.
        /// </summary>
        /// <param name="DatasourceClass">DatasourceClass.</param>
        /// <param name="DatasourceId">DatasourceId.</param>
        /// <param name="Scalars">Scalars.</param>
        public PutScalarsInputV1(string DatasourceClass = null, string DatasourceId = null, List<PutScalarInputV1> Scalars = null)
        {
            this.DatasourceClass = DatasourceClass;
            this.DatasourceId = DatasourceId;
            this.Scalars = Scalars;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class PutScalarsInputV1 {\n");
            sb.Append("  DatasourceClass: ").Append(DatasourceClass).Append("\n");
            sb.Append("  DatasourceId: ").Append(DatasourceId).Append("\n");
            sb.Append("  Scalars: ").Append(Scalars).Append("\n");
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
            return this.Equals(obj as PutScalarsInputV1);
        }

        /// <summary>
        /// Returns true if PutScalarsInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of PutScalarsInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(PutScalarsInputV1 other)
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
                    this.Scalars == other.Scalars ||
                    this.Scalars != null &&
                    other.Scalars != null &&
                    this.Scalars.SequenceEqual(other.Scalars)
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
                if (this.Scalars != null)
                    foreach (var item in this.Scalars)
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
