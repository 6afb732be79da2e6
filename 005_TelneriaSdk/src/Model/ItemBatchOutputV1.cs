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
    /// The result of a batch put: one update per item, or the job that will produce them when the batch
    /// runs as a job.
    /// </summary>
    [DataContract]
    public class ItemBatchOutputV1 : IEquatable<ItemBatchOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets ItemUpdates
        /// </summary>
        [DataMember(Name="itemUpdates", EmitDefaultValue=false)]
        public List<ItemUpdateOutputV1> ItemUpdates { get; set; }

        /// <summary>
        /// Gets or Sets JobInfo
        /// </summary>
        [DataMember(Name="jobInfo", EmitDefaultValue=false)]
        public JobAcceptedOutputV1 JobInfo { get; set; }

        /// <summary>
        /// Gets or Sets StatusMessage
        /// </summary>
        [DataMember(Name="statusMessage", EmitDefaultValue=false)]
        public string StatusMessage { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemBatchOutputV1" /> class.
        /// </summary>
        public ItemBatchOutputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemBatchOutputV1" /> class.
        /// </summary>
        /// <param name="ItemUpdates">ItemUpdates.</param>
        /// <param name="JobInfo">JobInfo.</param>
        /// <param name="StatusMessage">StatusMessage.</param>
        public ItemBatchOutputV1(List<ItemUpdateOutputV1> ItemUpdates = null, JobAcceptedOutputV1 JobInfo = null, string StatusMessage = null)
        {
            this.ItemUpdates = ItemUpdates;
            this.JobInfo = JobInfo;
            this.StatusMessage = StatusMessage;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ItemBatchOutputV1 {\n");
            sb.Append("  ItemUpdates: ").Append(ItemUpdates).Append("\n");
            sb.Append("  JobInfo: ").Append(JobInfo).Append("\n");
            sb.Append("  StatusMessage: ").Append(StatusMessage).Append("\n");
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
            return this.Equals(obj as ItemBatchOutputV1);
        }

        /// <summary>
        /// Returns true if ItemBatchOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of ItemBatchOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ItemBatchOutputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.ItemUpdates == other.ItemUpdates ||
                    this.ItemUpdates != null &&
                    other.ItemUpdates != null &&
                    this.ItemUpdates.SequenceEqual(other.ItemUpdates)
                ) && 
                (
                    this.JobInfo == other.JobInfo ||
                    this.JobInfo != null &&
                    this.JobInfo.Equals(other.JobInfo)
                ) && 
                (
                    this.StatusMessage == other.StatusMessage ||
                    this.StatusMessage != null &&
                    this.StatusMessage.Equals(other.StatusMessage)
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
                if (this.ItemUpdates != null)
                    foreach (var item in this.ItemUpdates)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.JobInfo != null)
                    hash = hash * 59 + this.JobInfo.GetHashCode();
                if (this.StatusMessage != null)
                    hash = hash * 59 + this.StatusMessage.GetHashCode();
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
