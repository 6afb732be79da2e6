using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using OpenAPIDateConverter = Telneria.Sdk.Client.OpenAPIDateConverter;

namespace Telneria.Sdk.Model
{
    /// <summary>
    /// Status of a datasource that is registered with a Telneria Server.
    /// </summary>
    [DataContract]
    public class DatasourceStatusV1 : IEquatable<DatasourceStatusV1>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceStatusV1" /> class with default values.
        /// </summary>
        public DatasourceStatusV1() : this(null, null, null, null, false, false, null, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceStatusV1" /> class.
        /// </summary>
        /// <param name="DatasourceClass">.</param>
        /// <param name="DatasourceGuid">.</param>
        /// <param name="DatasourceId">.</param>
        /// <param name="DatasourceName">.</param>
        /// <param name="Enabled">.</param>
        /// <param name="TelneriaInternal">.</param>
        /// <param name="Statistics">.</param>
        /// <param name="StoredInTelneria">.</param>
        public DatasourceStatusV1(string DatasourceClass = default(string), string DatasourceGuid = default(string), string DatasourceId = default(string), string DatasourceName = default(string), bool? Enabled = false, bool? TelneriaInternal = false, DatasourceStatisticsV1 Statistics = default(DatasourceStatisticsV1), bool? StoredInTelneria = false)
        {
            // Strings and Statistics are stored as given, so null stays null and those members are
            // left out of the JSON that ToJson writes.
            this.DatasourceClass = DatasourceClass;
            this.DatasourceGuid = DatasourceGuid;
            this.DatasourceId = DatasourceId;
            this.DatasourceName = DatasourceName;
            // use default value if no "Enabled" provided
            if (Enabled == null)
            {
                // A null flag is turned into false, so any instance built by a constructor starts
                // with non-null flags. The setters can still assign null later.
                this.Enabled = false;
            }
            else
            {
                this.Enabled = Enabled;
            }
            // use default value if no "TelneriaInternal" provided
            if (TelneriaInternal == null)
            {
                this.TelneriaInternal = false;
            }
            else
            {
                this.TelneriaInternal = TelneriaInternal;
            }
            // Statistics is held by reference, so changes made to it through another holder show
            // up here too.
            this.Statistics = Statistics;
            // use default value if no "StoredInTelneria" provided
            if (StoredInTelneria == null)
            {
                this.StoredInTelneria = false;
            }
            else
            {
                this.StoredInTelneria = StoredInTelneria;
            }
        }

        /// <summary>
        /// Gets or Sets DatasourceClass
        /// </summary>
        [DataMember(Name="datasourceClass", EmitDefaultValue=false)]
        public string DatasourceClass { get; set; }

        /// <summary>
        /// Gets or Sets DatasourceGuid
        /// </summary>
        [DataMember(Name="datasourceGuid", EmitDefaultValue=false)]
        public string DatasourceGuid { get; set; }

        /// <summary>
        /// Gets or Sets DatasourceId
        /// </summary>
        [DataMember(Name="datasourceId", EmitDefaultValue=false)]
        public string DatasourceId { get; set; }

        /// <summary>
        /// Gets or Sets DatasourceName
        /// </summary>
        [DataMember(Name="datasourceName", EmitDefaultValue=false)]
        public string DatasourceName { get; set; }

        /// <summary>
        /// Gets or Sets Enabled
        /// </summary>
        [DataMember(Name="enabled", EmitDefaultValue=false)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// Gets or Sets TelneriaInternal
        /// </summary>
        [DataMember(Name="telneriaInternal", EmitDefaultValue=false)]
        public bool? TelneriaInternal { get; set; }

        /// <summary>
        /// Gets or Sets Statistics
        /// </summary>
        [DataMember(Name="statistics", EmitDefaultValue=false)]
        public DatasourceStatisticsV1 Statistics { get; set; }

        /// <summary>
        /// Gets or Sets StoredInTelneria
        /// </summary>
        [DataMember(Name="storedInTelneria", EmitDefaultValue=false)]
        public bool? StoredInTelneria { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class DatasourceStatusV1 {\n");
            sb.Append("  DatasourceClass: ").Append(DatasourceClass).Append("\n");
            sb.Append("  DatasourceGuid: ").Append(DatasourceGuid).Append("\n");
            sb.Append("  DatasourceId: ").Append(DatasourceId).Append("\n");
            sb.Append("  DatasourceName: ").Append(DatasourceName).Append("\n");
            // Null members print as an empty value after the label. Flags print as True or False.
            sb.Append("  Enabled: ").Append(Enabled).Append("\n");
            sb.Append("  TelneriaInternal: ").Append(TelneriaInternal).Append("\n");
            sb.Append("  Statistics: ").Append(Statistics).Append("\n");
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
            // Serializes the whole object graph, including Statistics, as indented JSON.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // Any object that is not a DatasourceStatusV1, including null, compares as not equal.
            return this.Equals(obj as DatasourceStatusV1);
        }

        /// <summary>
        /// Returns true if DatasourceStatusV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of DatasourceStatusV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DatasourceStatusV1 other)
        {
            if (other == null)
                return false;

            // Each pair matches when both members are null or when they are equal by value.
            // Statistics uses DatasourceStatisticsV1's own Equals, so this result depends on how
            // that type defines equality.
            return 
                (
                    this.DatasourceClass == other.DatasourceClass ||
                    this.DatasourceClass != null &&
                    this.DatasourceClass.Equals(other.DatasourceClass)
                ) && 
                (
                    this.DatasourceGuid == other.DatasourceGuid ||
                    this.DatasourceGuid != null &&
                    this.DatasourceGuid.Equals(other.DatasourceGuid)
                ) && 
                (
                    this.DatasourceId == other.DatasourceId ||
                    this.DatasourceId != null &&
                    this.DatasourceId.Equals(other.DatasourceId)
                ) && 
                (
                    this.DatasourceName == other.DatasourceName ||
                    this.DatasourceName != null &&
                    this.DatasourceName.Equals(other.DatasourceName)
                ) && 
                (
                    this.Enabled == other.Enabled ||
                    this.Enabled != null &&
                    this.Enabled.Equals(other.Enabled)
                ) && 
                (
                    this.TelneriaInternal == other.TelneriaInternal ||
                    this.TelneriaInternal != null &&
                    this.TelneriaInternal.Equals(other.TelneriaInternal)
                ) && 
                (
                    this.Statistics == other.Statistics ||
                    this.Statistics != null &&
                    this.Statistics.Equals(other.Statistics)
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
            // Every property can be set after construction, so the hash changes when any member
            // changes. An instance used as a dictionary key or set item must not be modified while
            // it is stored there.
            unchecked // Overflow is fine, just wrap
            {
                // Null members are skipped instead of being mixed in, so two instances that are
                // equal under Equals produce the same hash. For example, the parameterless
                // constructor leaves three flags at false, each contributing 0, and four members
                // null, giving 41 * 59 * 59 * 59 = 8420539.
                int hash = 41;
                if (this.DatasourceClass != null)
                    hash = hash * 59 + this.DatasourceClass.GetHashCode();
                if (this.DatasourceGuid != null)
                    hash = hash * 59 + this.DatasourceGuid.GetHashCode();
                if (this.DatasourceId != null)
                    hash = hash * 59 + this.DatasourceId.GetHashCode();
                if (this.DatasourceName != null)
                    hash = hash * 59 + this.DatasourceName.GetHashCode();
                if (this.Enabled != null)
                    hash = hash * 59 + this.Enabled.GetHashCode();
                if (this.TelneriaInternal != null)
                    hash = hash * 59 + this.TelneriaInternal.GetHashCode();
                // This stays consistent with Equals only as long as DatasourceStatisticsV1 gives
                // equal hashes for instances it considers equal.
                if (this.Statistics != null)
                    hash = hash * 59 + this.Statistics.GetHashCode();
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
            // No property carries constraints, so validation always yields no results and every
            // instance is valid.
            yield break;
        }
    }
}
