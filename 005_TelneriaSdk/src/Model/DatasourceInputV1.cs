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
    /// A datasource to create.
    /// </summary>
    [DataContract]
    public class DatasourceInputV1 : IEquatable<DatasourceInputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets AdditionalProperties
        /// </summary>
        [DataMember(Name="additionalProperties", EmitDefaultValue=false)]
        public List<ScalarPropertyV1> AdditionalProperties { get; set; }

        /// <summary>
        /// Gets or Sets CacheEnabled
        /// </summary>
        [DataMember(Name="cacheEnabled", EmitDefaultValue=false)]
        public bool? CacheEnabled { get; set; }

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
        /// Gets or Sets IndexingScheduleSupported
        /// </summary>
        [DataMember(Name="indexingScheduleSupported", EmitDefaultValue=false)]
        public bool? IndexingScheduleSupported { get; set; }

        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets StoredInTelneria
        /// </summary>
        [DataMember(Name="storedInTelneria", EmitDefaultValue=false)]
        public bool? StoredInTelneria { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceInputV1" /> class.
        /// </summary>
        public DatasourceInputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceInputV1" /> class.
        /// </summary>
        /// <param name="AdditionalProperties">AdditionalProperties.</param>
        /// <param name="CacheEnabled">CacheEnabled.</param>
        /// <param name="DatasourceClass">DatasourceClass.</param>
        /// <param name="DatasourceId">DatasourceId.</param>
        /// <param name="IndexingScheduleSupported">IndexingScheduleSupported.</param>
        /// <param name="Name">Name.</param>
        /// <param name="StoredInTelneria">StoredInTelneria.</param>
        public DatasourceInputV1(List<ScalarPropertyV1> AdditionalProperties = null, bool? CacheEnabled = null, string DatasourceClass = null, string DatasourceId = null, bool? IndexingScheduleSupported = null, string Name = null, bool? StoredInTelneria = null)
        {
            this.AdditionalProperties = AdditionalProperties;
            this.CacheEnabled = CacheEnabled;
            this.DatasourceClass = DatasourceClass;
            this.DatasourceId = DatasourceId;
            this.IndexingScheduleSupported = IndexingScheduleSupported;
            this.Name = Name;
            this.StoredInTelneria = StoredInTelneria;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class DatasourceInputV1 {\n");
            sb.Append("  AdditionalProperties: ").Append(AdditionalProperties).Append("\n");
            sb.Append("  CacheEnabled: ").Append(CacheEnabled).Append("\n");
            sb.Append("  DatasourceClass: ").Append(DatasourceClass).Append("\n");
            sb.Append("  DatasourceId: ").Append(DatasourceId).Append("\n");
            sb.Append("  IndexingScheduleSupported: ").Append(IndexingScheduleSupported).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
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
            return this.Equals(obj as DatasourceInputV1);
        }

        /// <summary>
        /// Returns true if DatasourceInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of DatasourceInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DatasourceInputV1 other)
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
                    this.CacheEnabled == other.CacheEnabled ||
                    this.CacheEnabled != null &&
                    this.CacheEnabled.Equals(other.CacheEnabled)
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
                    this.IndexingScheduleSupported == other.IndexingScheduleSupported ||
                    this.IndexingScheduleSupported != null &&
                    this.IndexingScheduleSupported.Equals(other.IndexingScheduleSupported)
                ) && 
                (
                    this.Name == other.Name ||
                    this.Name != null &&
                    this.Name.Equals(other.Name)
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
                if (this.CacheEnabled != null)
                    hash = hash * 59 + this.CacheEnabled.GetHashCode();
                if (this.DatasourceClass != null)
                    hash = hash * 59 + this.DatasourceClass.GetHashCode();
                if (this.DatasourceId != null)
                    hash = hash * 59 + this.DatasourceId.GetHashCode();
                if (this.IndexingScheduleSupported != null)
                    hash = hash * 59 + this.IndexingScheduleSupported.GetHashCode();
                if (this.Name != null)
                    hash = hash * 59 + this.Name.GetHashCode();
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
