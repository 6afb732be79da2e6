using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Telneria.Sdk.Model
{
    /// <summary>
    /// Identifies a job the server accepted to run in the background.
    /// </summary>
    [DataContract]
    public class JobAcceptedOutputV1 : IEquatable<JobAcceptedOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets JobSchedulerType
        /// </summary>
        /// <value>Gets or Sets JobSchedulerType</value>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum JobSchedulerTypeEnum
        {
            /// <summary>
            /// Enum INSYNC for INSYNC
            /// </summary>
            [EnumMember(Value = "INSYNC")]
            INSYNC = 1
        }

        /// <summary>
        /// Gets or Sets JobGroup
        /// </summary>
        [DataMember(Name="jobGroup", EmitDefaultValue=false)]
        public string JobGroup { get; set; }

        /// <summary>
        /// Gets or Sets JobId
        /// </summary>
        [DataMember(Name="jobId", EmitDefaultValue=false)]
        public string JobId { get; set; }

        /// <summary>
        /// Gets or Sets JobSchedulerType
        /// </summary>
        [DataMember(Name="jobSchedulerType", EmitDefaultValue=false)]
        public JobSchedulerTypeEnum? JobSchedulerType { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="JobAcceptedOutputV1" /> class.
        /// </summary>
        public JobAcceptedOutputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="JobAcceptedOutputV1" /> class.
        /// </summary>
        /// <param name="JobGroup">JobGroup.</param>
        /// <param name="JobId">JobId.</param>
        /// <param name="JobSchedulerType">JobSchedulerType.</param>
        public JobAcceptedOutputV1(string JobGroup = null, string JobId = null, JobSchedulerTypeEnum? JobSchedulerType = null)
        {
            this.JobGroup = JobGroup;
            this.JobId = JobId;
            this.JobSchedulerType = JobSchedulerType;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class JobAcceptedOutputV1 {\n");
            sb.Append("  JobGroup: ").Append(JobGroup).Append("\n");
            sb.Append("  JobId: ").Append(JobId).Append("\n");
            sb.Append("  JobSchedulerType: ").Append(JobSchedulerType).Append("\n");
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
            return this.Equals(obj as JobAcceptedOutputV1);
        }

        /// <summary>
        /// Returns true if JobAcceptedOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of JobAcceptedOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(JobAcceptedOutputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.JobGroup == other.JobGroup ||
                    this.JobGroup != null &&
                    this.JobGroup.Equals(other.JobGroup)
                ) && 
                (
                    this.JobId == other.JobId ||
                    this.JobId != null &&
                    this.JobId.Equals(other.JobId)
                ) && 
                (
                    this.JobSchedulerType == other.JobSchedulerType ||
                    this.JobSchedulerType != null &&
                    this.JobSchedulerType.Equals(other.JobSchedulerType)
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
                if (this.JobGroup != null)
                    hash = hash * 59 + this.JobGroup.GetHashCode();
                if (this.JobId != null)
                    hash = hash * 59 + this.JobId.GetHashCode();
                if (this.JobSchedulerType != null)
                    hash = hash * 59 + this.JobSchedulerType.GetHashCode();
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
