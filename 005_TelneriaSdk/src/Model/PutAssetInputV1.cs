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
    /// An asset to create or update in a batch of assets, identified by its data ID under its host
    /// datasource.
    /// </summary>
    [DataContract]
    public class PutAssetInputV1 : IEquatable<PutAssetInputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets DataId
        /// </summary>
        [DataMember(Name="dataId", EmitDefaultValue=false)]
        public string DataId { get; set; }

        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [DataMember(Name="description", EmitDefaultValue=false)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or Sets HostId
        /// </summary>
        [DataMember(Name="hostId", EmitDefaultValue=false)]
        public string HostId { get; set; }

        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets Properties
        /// </summary>
        [DataMember(Name="properties", EmitDefaultValue=false)]
        public List<ScalarPropertyV1> Properties { get; set; }

        /// <summary>
        /// Gets or Sets SecurityString
        /// </summary>
        [DataMember(Name="securityString", EmitDefaultValue=false)]
        public string SecurityString { get; set; }

        /// <summary>
        /// Gets or Sets SourceSecurityString
        /// </summary>
        [DataMember(Name="sourceSecurityString", EmitDefaultValue=false)]
        public string SourceSecurityString { get; set; }

        /// <summary>
        /// Gets or Sets SyncToken
        /// </summary>
        [DataMember(Name="syncToken", EmitDefaultValue=false)]
        public string SyncToken { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PutAssetInputV1" /> class.
        /// </summary>
        public PutAssetInputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PutAssetInputV1" /> class.
        /// </summary>
        /// <param name="DataId">DataId.</param>
        /// <param name="Description">Description.</param>
        /// <param name="HostId">HostId.</param>
        /// <param name="Name">Name.</param>
        /// <param name="Properties">Properties.</param>
        /// <param name="SecurityString">SecurityString.</param>
        /// <param name="SourceSecurityString">SourceSecurityString.</param>
        /// <param name="SyncToken">SyncToken.</param>
        public PutAssetInputV1(string DataId = null, string Description = null, string HostId = null, string Name = null, List<ScalarPropertyV1> Properties = null, string SecurityString = null, string SourceSecurityString = null, string SyncToken = null)
        {
            this.DataId = DataId;
            this.Description = Description;
            this.HostId = HostId;
            this.Name = Name;
            this.Properties = Properties;
            this.SecurityString = SecurityString;
            this.SourceSecurityString = SourceSecurityString;
            this.SyncToken = SyncToken;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class PutAssetInputV1 {\n");
            sb.Append("  DataId: ").Append(DataId).Append("\n");
            sb.Append("  Description: ").Append(Description).Append("\n");
            sb.Append("  HostId: ").Append(HostId).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  Properties: ").Append(Properties).Append("\n");
            sb.Append("  SecurityString: ").Append(SecurityString).Append("\n");
            sb.Append("  SourceSecurityString: ").Append(SourceSecurityString).Append("\n");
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
            return this.Equals(obj as PutAssetInputV1);
        }

        /// <summary>
        /// Returns true if PutAssetInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of PutAssetInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(PutAssetInputV1 other)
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
                    this.Description == other.Description ||
                    this.Description != null &&
                    this.Description.Equals(other.Description)
                ) && 
                (
                    this.HostId == other.HostId ||
                    this.HostId != null &&
                    this.HostId.Equals(other.HostId)
                ) && 
                (
                    this.Name == other.Name ||
                    this.Name != null &&
                    this.Name.Equals(other.Name)
                ) && 
                (
                    this.Properties == other.Properties ||
                    this.Properties != null &&
                    other.Properties != null &&
                    this.Properties.SequenceEqual(other.Properties)
                ) && 
                (
                    this.SecurityString == other.SecurityString ||
                    this.SecurityString != null &&
                    this.SecurityString.Equals(other.SecurityString)
                ) && 
                (
                    this.SourceSecurityString == other.SourceSecurityString ||
                    this.SourceSecurityString != null &&
                    this.SourceSecurityString.Equals(other.SourceSecurityString)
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
                if (this.Description != null)
                    hash = hash * 59 + this.Description.GetHashCode();
                if (this.HostId != null)
                    hash = hash * 59 + this.HostId.GetHashCode();
                if (this.Name != null)
                    hash = hash * 59 + this.Name.GetHashCode();
                if (this.Properties != null)
                    foreach (var item in this.Properties)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.SecurityString != null)
                    hash = hash * 59 + this.SecurityString.GetHashCode();
                if (this.SourceSecurityString != null)
                    hash = hash * 59 + this.SourceSecurityString.GetHashCode();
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
