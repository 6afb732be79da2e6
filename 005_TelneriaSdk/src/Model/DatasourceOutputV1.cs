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
    /// A datasource as stored by the server.
    /// </summary>
    [DataContract]
    public class DatasourceOutputV1 : IEquatable<DatasourceOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets AdditionalProperties
        /// </summary>
        [DataMember(Name="additionalProperties", EmitDefaultValue=false)]
        public List<ScalarPropertyV1> AdditionalProperties { get; set; }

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
        /// Gets or Sets IndexingScheduleSupported
        /// </summary>
        [DataMember(Name="indexingScheduleSupported", EmitDefaultValue=false)]
        public bool? IndexingScheduleSupported { get; set; }

        /// <summary>
        /// Gets or Sets IsArchived
        /// </summary>
        [DataMember(Name="isArchived", EmitDefaultValue=false)]
        public bool? IsArchived { get; set; }

        /// <summary>
        /// Gets or Sets StoredInTelneria
        /// </summary>
        [DataMember(Name="storedInTelneria", EmitDefaultValue=false)]
        public bool? StoredInTelneria { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceOutputV1" /> class.
        /// </summary>
        public DatasourceOutputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceOutputV1" /> class.
        /// </summary>
        /// <param name="AdditionalProperties">AdditionalProperties.</param>
        /// <param name="DatasourceClass">DatasourceClass.</param>
        /// <param name="DatasourceId">DatasourceId.</param>
        /// <param name="Id">Id.</param>
        /// <param name="IndexingScheduleSupported">IndexingScheduleSupported.</param>
        /// <param name="IsArchived">IsArchived.</param>
        /// <param name="StoredInTelneria">StoredInTelneria.</param>
        public DatasourceOutputV1(List<ScalarPropertyV1> AdditionalProperties = null, string DatasourceClass = null, string DatasourceId = null, string Id = null, bool? IndexingScheduleSupported = null, bool? IsArchived = null, bool? StoredInTelneria = null)
        {
            this.AdditionalProperties = AdditionalProperties;
            this.DatasourceClass = DatasourceClass;
            this.DatasourceId = DatasourceId;
            this.Id = Id;
            this.IndexingScheduleSupported = IndexingScheduleSupported;
            this.IsArchived = IsArchived;
            this.StoredInTelneria = StoredInTelneria;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class DatasourceOutputV1 {\n");
            sb.Append("  AdditionalProperties: ").Append(AdditionalProperties).Append("\n");
            sb.Append("  DatasourceClass: ").Append(DatasourceClass).Append("\n");
            sb.Append("  DatasourceId: ").Append(DatasourceId).Append("\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  IndexingScheduleSupported: ").Append(IndexingScheduleSupported).Append("\n");
            sb.Append("  IsArchived: ").Append(IsArchived).Append("\n");
            sb.Append("  StoredInTelneria: ").Append(StoredInTelneria).Append("\n");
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
            return this.Equals(obj as DatasourceOutputV1);
        }

        /// <summary>
        /// Returns true if DatasourceOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of DatasourceOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DatasourceOutputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.AdditionalProperties == other.AdditionalProperties ||
                    this.AdditionalProperties != null &&
                    other.AdditionalProperties != null &&
                    this.AdditionalProperties.SequenceEqual(other.AdditionalProperties)
                ) && 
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
                ) && 
                (
                    this.IndexingScheduleSupported == other.IndexingScheduleSupported ||
                    this.IndexingScheduleSupported != null &&
                    this.IndexingScheduleSupported.Equals(other.IndexingScheduleSupported)
                ) && 
                (
                    this.IsArchived == other.IsArchived ||
                    this.IsArchived != null &&
                    this.IsArchived.Equals(other.IsArchived)
                ) && 
                (
                    this.StoredInTelneria == other.StoredInTelneria ||
                    this.StoredInTelneria != null &&
                    this.StoredInTelneria.Equals(other.StoredInTelneria)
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
                if (this.AdditionalProperties != null)
                    foreach (var item in this.AdditionalProperties)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.DatasourceClass != null)
                    hash = hash * 59 + this.DatasourceClass.GetHashCode();
                if (this.DatasourceId != null)
                    hash = hash * 59 + this.DatasourceId.GetHashCode();
                if (this.Id != null)
                    hash = hash * 59 + this.Id.GetHashCode();
                if (this.IndexingScheduleSupported != null)
                    hash = hash * 59 + this.IndexingScheduleSupported.GetHashCode();
                if (this.IsArchived != null)
                    hash = hash * 59 + this.IsArchived.GetHashCode();
                if (this.StoredInTelneria != null)
                    hash = hash * 59 + this.StoredInTelneria.GetHashCode();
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
