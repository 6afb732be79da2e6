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
    /// Returns a job to clean up the data namespace
    /// </summary>
    [DataContract]
    public class DatasourceCleanUpOutputV1 : IEquatable<DatasourceCleanUpOutputV1>, IValidatableObject
    {

        /// <summary>
        /// Gets or Sets JobInfo
        /// </summary>
        [DataMember(Name="jobInfo", EmitDefaultValue=false)]
        public JobAcceptedOutputV1 JobInfo { get; set; }

        /// <summary>
        /// Gets or Sets NumNewlyArchivedItems
        /// </summary>
        [DataMember(Name="numNewlyArchivedItems", EmitDefaultValue=false)]
        public int? NumNewlyArchivedItems { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceCleanUpOutputV1" /> class.
        /// </summary>
        public DatasourceCleanUpOutputV1()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceCleanUpOutputV1" /> class.
        /// </summary>
        /// <param name="JobInfo">JobInfo.</param>
        /// <param name="NumNewlyArchivedItems">NumNewlyArchivedItems.</param>
        public DatasourceCleanUpOutputV1(JobAcceptedOutputV1 JobInfo = null, int? NumNewlyArchivedItems = null)
        {
            // JobInfo holds the instance passed in, not a copy.
            this.JobInfo = JobInfo;
            // A null count is omitted from the JSON. Zero is not the default of int?, so an
            // explicit 0 is still written as "numNewlyArchivedItems": 0.
            this.NumNewlyArchivedItems = NumNewlyArchivedItems;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class DatasourceCleanUpOutputV1 {\n");
            sb.Append("  JobInfo: ").Append(JobInfo).Append("\n");
            // A null count appends nothing. JobInfo appears through its own ToString, and a null
            // JobInfo leaves the value empty.
            sb.Append("  NumNewlyArchivedItems: ").Append(NumNewlyArchivedItems).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Keys come from the DataMember names, "jobInfo" and "numNewlyArchivedItems". Null
            // properties are left out.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // For null or any other type, as yields null, and the typed overload returns false for
            // that.
            return this.Equals(obj as DatasourceCleanUpOutputV1);
        }

        /// <summary>
        /// Returns true if DatasourceCleanUpOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of DatasourceCleanUpOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DatasourceCleanUpOutputV1 other)
        {
            if (other == null)
                return false;

            // When both sides have JobInfo set, the JobInfo clause defers to that type's own
            // Equals. For the count, two nulls are equal, but null and 0 are not.
            return 
                (
                    this.JobInfo == other.JobInfo ||
                    this.JobInfo != null &&
                    this.JobInfo.Equals(other.JobInfo)
                ) && 
                (
                    this.NumNewlyArchivedItems == other.NumNewlyArchivedItems ||
                    this.NumNewlyArchivedItems != null &&
                    this.NumNewlyArchivedItems.Equals(other.NumNewlyArchivedItems)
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
                // An int? hash is its value, so with JobInfo null and a count of 5 the result is
                // 41 * 59 + 5 = 2424. With both null it stays 41.
                int hash = 41;
                if (this.JobInfo != null)
                    hash = hash * 59 + this.JobInfo.GetHashCode();
                if (this.NumNewlyArchivedItems != null)
                    hash = hash * 59 + this.NumNewlyArchivedItems.GetHashCode();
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
            // No property carries a validation rule, so this always yields an empty sequence and
            // every instance passes.
            yield break;
        }
    }

}
