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
    /// A user group to create or update, identified by its datasource and data ID, with its identity
    /// mappings.
    /// </summary>
    [DataContract]
    public class UserGroupWithIdInputV1 : IEquatable<UserGroupWithIdInputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets DataId
        /// </summary>
        [DataMember(Name="dataId", EmitDefaultValue=false)]
        public string DataId { get; set; }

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
        /// Gets or Sets Description
        /// </summary>
        [DataMember(Name="description", EmitDefaultValue=false)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or Sets IsEnabled
        /// </summary>
        [DataMember(Name="isEnabled", EmitDefaultValue=false)]
        public bool? IsEnabled { get; set; }

        /// <summary>
        /// Gets or Sets Mapping
        /// </summary>
        [DataMember(Name="mapping", EmitDefaultValue=false)]
        public bool? Mapping { get; set; }

        /// <summary>
        /// Gets or Sets Mappings
        /// </summary>
        [DataMember(Name="mappings", EmitDefaultValue=false)]
        public IdentityMappingListV1 Mappings { get; set; }

        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets SyncToken
        /// </summary>
        [DataMember(Name="syncToken", EmitDefaultValue=false)]
        public string SyncToken { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserGroupWithIdInputV1" /> class.
        /// </summary>
        public UserGroupWithIdInputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserGroupWithIdInputV1" /> class.
        /// </summary>
        /// <param name="DataId">DataId.</param>
        /// <param name="DatasourceClass">DatasourceClass.</param>
        /// <param name="DatasourceId">DatasourceId.</param>
        /// <param name="Description">Description.</param>
        /// <param name="IsEnabled">IsEnabled.</param>
        /// <param name="Mapping">Mapping.</param>
        /// <param name="Mappings">Mappings.</param>
        /// <param name="Name">Name.</param>
        /// <param name="SyncToken">SyncToken.</param>
        public UserGroupWithIdInputV1(string DataId = null, string DatasourceClass = null, string DatasourceId = null, string Description = null, bool? IsEnabled = null, bool? Mapping = null, IdentityMappingListV1 Mappings = null, string Name = null, string SyncToken = null)
        {
            this.DataId = DataId;
            this.DatasourceClass = DatasourceClass;
            this.DatasourceId = DatasourceId;
            this.Description = Description;
            this.IsEnabled = IsEnabled;
            this.Mapping = Mapping;
            this.Mappings = Mappings;
            this.Name = Name;
            this.SyncToken = SyncToken;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class UserGroupWithIdInputV1 {\n");
            sb.Append("  DataId: ").Append(DataId).Append("\n");
            sb.Append("  DatasourceClass: ").Append(DatasourceClass).Append("\n");
            sb.Append("  DatasourceId: ").Append(DatasourceId).Append("\n");
            sb.Append("  Description: ").Append(Description).Append("\n");
            sb.Append("  IsEnabled: ").Append(IsEnabled).Append("\n");
            sb.Append("  Mapping: ").Append(Mapping).Append("\n");
            sb.Append("  Mappings: ").Append(Mappings).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  SyncToken: ").Append(SyncToken).Append("\n");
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
            return this.Equals(obj as UserGroupWithIdInputV1);
        }

        /// <summary>
        /// Returns true if UserGroupWithIdInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of UserGroupWithIdInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(UserGroupWithIdInputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.DataId == other.DataId ||
                    this.DataId != null &&
                    this.DataId.Equals(other.DataId)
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
                    this.Description == other.Description ||
                    this.Description != null &&
                    this.Description.Equals(other.Description)
                ) && 
                (
                    this.IsEnabled == other.IsEnabled ||
                    this.IsEnabled != null &&
                    this.IsEnabled.Equals(other.IsEnabled)
                ) && 
                (
                    this.Mapping == other.Mapping ||
                    this.Mapping != null &&
                    this.Mapping.Equals(other.Mapping)
                ) && 
                (
                    this.Mappings == other.Mappings ||
                    this.Mappings != null &&
                    this.Mappings.Equals(other.Mappings)
                ) && 
                (
                    this.Name == other.Name ||
                    this.Name != null &&
                    this.Name.Equals(other.Name)
                ) && 
                (
                    this.SyncToken == other.SyncToken ||
                    this.SyncToken != null &&
                    this.SyncToken.Equals(other.SyncToken)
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
                if (this.DataId != null)
                    hash = hash * 59 + this.DataId.GetHashCode();
                if (this.DatasourceClass != null)
                    hash = hash * 59 + this.DatasourceClass.GetHashCode();
                if (this.DatasourceId != null)
                    hash = hash * 59 + this.DatasourceId.GetHashCode();
                if (this.Description != null)
                    hash = hash * 59 + this.Description.GetHashCode();
                if (this.IsEnabled != null)
                    hash = hash * 59 + this.IsEnabled.GetHashCode();
                if (this.Mapping != null)
                    hash = hash * 59 + this.Mapping.GetHashCode();
                if (this.Mappings != null)
                    hash = hash * 59 + this.Mappings.GetHashCode();
                if (this.Name != null)
                    hash = hash * 59 + this.Name.GetHashCode();
                if (this.SyncToken != null)
                    hash = hash * 59 + this.SyncToken.GetHashCode();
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
