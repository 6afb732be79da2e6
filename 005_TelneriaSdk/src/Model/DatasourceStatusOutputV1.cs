using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Telneria.Sdk.Model
{
    /// <summary>
    /// A list of datasource statuses and some additional pieces of data for pagination purposes
    /// </summary>
    [DataContract]
    public class DatasourceStatusOutputV1 : IEquatable<DatasourceStatusOutputV1>, IValidatableObject
    {

        
        /// <summary>
        /// Gets or Sets DatasourceStatuses
        /// </summary>
        [DataMember(Name = "datasourceStatuses", EmitDefaultValue = false)]
        public List<DatasourceStatusV1> DatasourceStatuses { get; set; }

        /// <summary>
        /// Gets or Sets Limit
        /// </summary>
        [DataMember(Name = "limit", EmitDefaultValue = false)]
        public int? Limit { get; set; }

        /// <summary>
        /// Gets or Sets Next
        /// </summary>
        [DataMember(Name = "next", EmitDefaultValue = false)]
        public string Next { get; set; }

        /// <summary>
        /// Gets or Sets Offset
        /// </summary>
        [DataMember(Name = "offset", EmitDefaultValue = false)]
        public int? Offset { get; set; }

        /// <summary>
        /// Gets or Sets Prev
        /// </summary>
        [DataMember(Name = "prev", EmitDefaultValue = false)]
        public string Prev { get; set; }

        /// <summary>
        /// Gets or Sets StatusMessage
        /// </summary>
        [DataMember(Name = "statusMessage", EmitDefaultValue = false)]
        public string StatusMessage { get; set; }

        /// <summary>
        /// Gets or Sets TotalResults
        /// </summary>
        [DataMember(Name = "totalResults", EmitDefaultValue = false)]
        public int? TotalResults { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceStatusOutputV1" /> class with no values set.
        /// </summary>
        public DatasourceStatusOutputV1()
            : this(default(List<DatasourceStatusV1>), default(int?), default(string), default(int?), default(string), default(string), default(int?))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceStatusOutputV1" /> class.
        /// </summary>
        /// <param name="DatasourceStatuses">DatasourceStatuses.</param>
        /// <param name="Limit">Limit.</param>
        /// <param name="Next">Next.</param>
        /// <param name="Offset">Offset.</param>
        /// <param name="Prev">Prev.</param>
        /// <param name="StatusMessage">StatusMessage.</param>
        /// <param name="TotalResults">TotalResults.</param>
        public DatasourceStatusOutputV1(List<DatasourceStatusV1> DatasourceStatuses = default(List<DatasourceStatusV1>), int? Limit = default(int?), string Next = default(string), int? Offset = default(int?), string Prev = default(string), string StatusMessage = default(string), int? TotalResults = default(int?))
        {
            // The list is stored by reference, not copied. Later changes to the caller's list show
            // through this object and change how it compares.
            this.DatasourceStatuses = DatasourceStatuses;
            this.Limit = Limit;
            this.Next = Next;
            this.Offset = Offset;
            this.Prev = Prev;
            this.StatusMessage = StatusMessage;
            this.TotalResults = TotalResults;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class DatasourceStatusOutputV1 {\n");
            // The list is appended through its ToString, which yields the list's type name rather
            // than its items.
            sb.Append("  DatasourceStatuses: ").Append(DatasourceStatuses).Append("\n");
            sb.Append("  Limit: ").Append(Limit).Append("\n");
            sb.Append("  Next: ").Append(Next).Append("\n");
            sb.Append("  Offset: ").Append(Offset).Append("\n");
            sb.Append("  Prev: ").Append(Prev).Append("\n");
            sb.Append("  StatusMessage: ").Append(StatusMessage).Append("\n");
            sb.Append("  TotalResults: ").Append(TotalResults).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Null properties are omitted from the JSON because of EmitDefaultValue false. An
            // empty list is not null and is written as [].
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // The as cast turns null or any other type into null, which the typed overload then
            // rejects.
            return this.Equals(obj as DatasourceStatusOutputV1);
        }

        /// <summary>
        /// Returns true if DatasourceStatusOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of DatasourceStatusOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DatasourceStatusOutputV1 other)
        {
            if (other == null)
                return false;

            // Two lists match when both are null, they are the same instance, or both are non-null
            // with equal items in the same order, using the default equality of
            // DatasourceStatusV1. A null list and an empty list do not match.
            return 
                (
                    this.DatasourceStatuses == other.DatasourceStatuses ||
                    this.DatasourceStatuses != null &&
                    other.DatasourceStatuses != null &&
                    this.DatasourceStatuses.SequenceEqual(other.DatasourceStatuses)
                ) && 
                (
                    this.Limit == other.Limit ||
                    this.Limit != null &&
                    this.Limit.Equals(other.Limit)
                ) && 
                (
                    this.Next == other.Next ||
                    this.Next != null &&
                    this.Next.Equals(other.Next)
                ) && 
                (
                    this.Offset == other.Offset ||
                    this.Offset != null &&
                    this.Offset.Equals(other.Offset)
                ) && 
                (
                    this.Prev == other.Prev ||
                    this.Prev != null &&
                    this.Prev.Equals(other.Prev)
                ) && 
                (
                    this.StatusMessage == other.StatusMessage ||
                    this.StatusMessage != null &&
                    this.StatusMessage.Equals(other.StatusMessage)
                ) && 
                (
                    this.TotalResults == other.TotalResults ||
                    this.TotalResults != null &&
                    this.TotalResults.Equals(other.TotalResults)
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
                // The hash starts at 41, and each non-null property multiplies it by 59 and adds
                // its own hash; nulls are skipped. With only Limit = 10 set the result is 41 * 59
                // + 10 = 2429.
                int hash = 41;
                
                if (this.DatasourceStatuses != null)
                    foreach (var item in this.DatasourceStatuses)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                
                if (this.Limit != null)
                    hash = hash * 59 + this.Limit.GetHashCode();
                
                if (this.Next != null)
                    hash = hash * 59 + this.Next.GetHashCode();
                
                if (this.Offset != null)
                    hash = hash * 59 + this.Offset.GetHashCode();
                
                if (this.Prev != null)
                    hash = hash * 59 + this.Prev.GetHashCode();
                
                if (this.StatusMessage != null)
                    hash = hash * 59 + this.StatusMessage.GetHashCode();
                
                if (this.TotalResults != null)
                    hash = hash * 59 + this.TotalResults.GetHashCode();
                
                return hash;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // Nothing is checked, so Limit, Offset and TotalResults may be negative or disagree
            // with the list length and still pass.
            yield break;
        }
    }
}
