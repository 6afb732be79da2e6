/*
 * Holds one set of datasource statistics as a data-contract model: three nullable long median
 * values, four strings prefixed MostRecent, and five nullable long counts. Every member is
 * optional, and EmitDefaultValue = false lets serializers that honour it drop null members from
 * output. The DataMember names map the PascalCase properties to camelCase keys. Both constructors
 * end in the same assignment block. Equals and GetHashCode give the type value semantics over all
 * twelve members, so instances can be compared or used as dictionary keys by content. Validation
 * never reports anything.
 */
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
    /// Datasource statistics
    /// </summary>
    [DataContract]
    public class DatasourceStatisticsV1 : IEquatable<DatasourceStatisticsV1>, IValidatableObject
    {

        
        /// <summary>
        /// Gets or Sets MedianDatasourceNanos
        /// </summary>
        [DataMember(Name = "medianDatasourceNanos", EmitDefaultValue = false)]
        public long? MedianDatasourceNanos { get; set; }

        /// <summary>
        /// Gets or Sets MedianQueueNanos
        /// </summary>
        [DataMember(Name = "medianQueueNanos", EmitDefaultValue = false)]
        public long? MedianQueueNanos { get; set; }

        /// <summary>
        /// Gets or Sets MedianTotalNanos
        /// </summary>
        [DataMember(Name = "medianTotalNanos", EmitDefaultValue = false)]
        public long? MedianTotalNanos { get; set; }

        /// <summary>
        /// Gets or Sets MostRecentCancellation
        /// </summary>
        [DataMember(Name = "mostRecentCancellation", EmitDefaultValue = false)]
        public string MostRecentCancellation { get; set; }

        /// <summary>
        /// Gets or Sets MostRecentFailure
        /// </summary>
        [DataMember(Name = "mostRecentFailure", EmitDefaultValue = false)]
        public string MostRecentFailure { get; set; }

        /// <summary>
        /// Gets or Sets MostRecentSuccess
        /// </summary>
        [DataMember(Name = "mostRecentSuccess", EmitDefaultValue = false)]
        public string MostRecentSuccess { get; set; }

        /// <summary>
        /// Gets or Sets MostRecentTimeout
        /// </summary>
        [DataMember(Name = "mostRecentTimeout", EmitDefaultValue = false)]
        public string MostRecentTimeout { get; set; }

        /// <summary>
        /// Gets or Sets NumCancellations
        /// </summary>
        [DataMember(Name = "numCancellations", EmitDefaultValue = false)]
        public long? NumCancellations { get; set; }

        /// <summary>
        /// Gets or Sets NumFailures
        /// </summary>
        [DataMember(Name = "numFailures", EmitDefaultValue = false)]
        public long? NumFailures { get; set; }

        /// <summary>
        /// Gets or Sets NumSuccesses
        /// </summary>
        [DataMember(Name = "numSuccesses", EmitDefaultValue = false)]
        public long? NumSuccesses { get; set; }

        /// <summary>
        /// Gets or Sets NumTimeouts
        /// </summary>
        [DataMember(Name = "numTimeouts", EmitDefaultValue = false)]
        public long? NumTimeouts { get; set; }

        /// <summary>
        /// Gets or Sets TotalNumDatums
        /// </summary>
        [DataMember(Name = "totalNumDatums", EmitDefaultValue = false)]
        public long? TotalNumDatums { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceStatisticsV1" /> class with no values set.
        /// </summary>
        public DatasourceStatisticsV1()
            : this(default(long?), default(long?), default(long?), default(string), default(string), default(string), default(string), default(long?), default(long?), default(long?), default(long?), default(long?))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceStatisticsV1" /> class.
        /// </summary>
        /// <param name="MedianDatasourceNanos">MedianDatasourceNanos.</param>
        /// <param name="MedianQueueNanos">MedianQueueNanos.</param>
        /// <param name="MedianTotalNanos">MedianTotalNanos.</param>
        /// <param name="MostRecentCancellation">MostRecentCancellation.</param>
        /// <param name="MostRecentFailure">MostRecentFailure.</param>
        /// <param name="MostRecentSuccess">MostRecentSuccess.</param>
        /// <param name="MostRecentTimeout">MostRecentTimeout.</param>
        /// <param name="NumCancellations">NumCancellations.</param>
        /// <param name="NumFailures">NumFailures.</param>
        /// <param name="NumSuccesses">NumSuccesses.</param>
        /// <param name="NumTimeouts">NumTimeouts.</param>
        /// <param name="TotalNumDatums">TotalNumDatums.</param>
        public DatasourceStatisticsV1(long? MedianDatasourceNanos = default(long?), long? MedianQueueNanos = default(long?), long? MedianTotalNanos = default(long?), string MostRecentCancellation = default(string), string MostRecentFailure = default(string), string MostRecentSuccess = default(string), string MostRecentTimeout = default(string), long? NumCancellations = default(long?), long? NumFailures = default(long?), long? NumSuccesses = default(long?), long? NumTimeouts = default(long?), long? TotalNumDatums = default(long?))
        {
            // Each argument is copied into its property as given, with no range or null checks.
            // The parameterless constructor chains here with all defaults, so an instance built
            // that way starts with every member null. Negative counts or empty strings are kept
            // unchanged.
            this.MedianDatasourceNanos = MedianDatasourceNanos;
            this.MedianQueueNanos = MedianQueueNanos;
            this.MedianTotalNanos = MedianTotalNanos;
            this.MostRecentCancellation = MostRecentCancellation;
            this.MostRecentFailure = MostRecentFailure;
            this.MostRecentSuccess = MostRecentSuccess;
            this.MostRecentTimeout = MostRecentTimeout;
            this.NumCancellations = NumCancellations;
            this.NumFailures = NumFailures;
            this.NumSuccesses = NumSuccesses;
            this.NumTimeouts = NumTimeouts;
            this.TotalNumDatums = TotalNumDatums;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a multi-line debugging dump with one labelled line per member, in declaration
            // order. It does not produce JSON; ToJson does that.
            StringBuilder sb = new StringBuilder();
            sb.Append("class DatasourceStatisticsV1 {\n");
            // The nullable longs have no Append overload of their own, so they are boxed and go
            // through Append(object). A null member therefore appends nothing after its label. For
            // example, MedianDatasourceNanos = null yields the line "  MedianDatasourceNanos: ",
            // while 1500 yields "  MedianDatasourceNanos: 1500".
            sb.Append("  MedianDatasourceNanos: ").Append(MedianDatasourceNanos).Append("\n");
            sb.Append("  MedianQueueNanos: ").Append(MedianQueueNanos).Append("\n");
            sb.Append("  MedianTotalNanos: ").Append(MedianTotalNanos).Append("\n");
            // Null strings also append nothing. In this dump a null member and an empty string
            // look the same, so it cannot be used to tell them apart.
            sb.Append("  MostRecentCancellation: ").Append(MostRecentCancellation).Append("\n");
            sb.Append("  MostRecentFailure: ").Append(MostRecentFailure).Append("\n");
            sb.Append("  MostRecentSuccess: ").Append(MostRecentSuccess).Append("\n");
            sb.Append("  MostRecentTimeout: ").Append(MostRecentTimeout).Append("\n");
            sb.Append("  NumCancellations: ").Append(NumCancellations).Append("\n");
            sb.Append("  NumFailures: ").Append(NumFailures).Append("\n");
            sb.Append("  NumSuccesses: ").Append(NumSuccesses).Append("\n");
            sb.Append("  NumTimeouts: ").Append(NumTimeouts).Append("\n");
            sb.Append("  TotalNumDatums: ").Append(TotalNumDatums).Append("\n");
            // The closing brace is followed by a newline, so the text always ends with "}\n", even
            // when every member is null.
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Because the class carries DataContract, Json.NET uses the DataMember names, so keys
            // come out as "medianDatasourceNanos" and so on, with indentation for readability.
            // With EmitDefaultValue = false, null members are omitted. An all-null instance
            // serializes to just an empty object.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // The "as" cast yields null both for a null argument and for an object of another
            // type. The typed overload then returns false for either, so Equals("text") is false
            // and does not throw.
            return this.Equals(obj as DatasourceStatisticsV1);
        }

        /// <summary>
        /// Returns true if DatasourceStatisticsV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of DatasourceStatisticsV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DatasourceStatisticsV1 other)
        {
            // A null argument is never equal. Equality is otherwise decided member by member
            // below.
            if (other == null)
                return false;

            // Each clause first tries ==. For long? this is true when both sides are null or hold
            // the same number. For strings it compares contents ordinally and case-sensitively. If
            // == fails, the clause falls back to Equals, which only runs when the left side is not
            // null. For example, NumFailures of 3 against null fails ==, then 3.Equals(null) is
            // false, so the whole result is false. All twelve clauses are joined with &&, so
            // evaluation stops at the first mismatch.
            return 
                (
                    this.MedianDatasourceNanos == other.MedianDatasourceNanos ||
                    this.MedianDatasourceNanos != null &&
                    this.MedianDatasourceNanos.Equals(other.MedianDatasourceNanos)
                ) && 
                (
                    this.MedianQueueNanos == other.MedianQueueNanos ||
                    this.MedianQueueNanos != null &&
                    this.MedianQueueNanos.Equals(other.MedianQueueNanos)
                ) && 
                (
                    this.MedianTotalNanos == other.MedianTotalNanos ||
                    this.MedianTotalNanos != null &&
                    this.MedianTotalNanos.Equals(other.MedianTotalNanos)
                ) && 
                (
                    this.MostRecentCancellation == other.MostRecentCancellation ||
                    this.MostRecentCancellation != null &&
                    this.MostRecentCancellation.Equals(other.MostRecentCancellation)
                ) && 
                (
                    this.MostRecentFailure == other.MostRecentFailure ||
                    this.MostRecentFailure != null &&
                    this.MostRecentFailure.Equals(other.MostRecentFailure)
                ) && 
                (
                    this.MostRecentSuccess == other.MostRecentSuccess ||
                    this.MostRecentSuccess != null &&
                    this.MostRecentSuccess.Equals(other.MostRecentSuccess)
                ) && 
                (
                    this.MostRecentTimeout == other.MostRecentTimeout ||
                    this.MostRecentTimeout != null &&
                    this.MostRecentTimeout.Equals(other.MostRecentTimeout)
                ) && 
                (
                    this.NumCancellations == other.NumCancellations ||
                    this.NumCancellations != null &&
                    this.NumCancellations.Equals(other.NumCancellations)
                ) && 
                (
                    this.NumFailures == other.NumFailures ||
                    this.NumFailures != null &&
                    this.NumFailures.Equals(other.NumFailures)
                ) && 
                (
                    this.NumSuccesses == other.NumSuccesses ||
                    this.NumSuccesses != null &&
                    this.NumSuccesses.Equals(other.NumSuccesses)
                ) && 
                (
                    this.NumTimeouts == other.NumTimeouts ||
                    this.NumTimeouts != null &&
                    this.NumTimeouts.Equals(other.NumTimeouts)
                ) && 
                (
                    this.TotalNumDatums == other.TotalNumDatums ||
                    this.TotalNumDatums != null &&
                    this.TotalNumDatums.Equals(other.TotalNumDatums)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Wrap-around on overflow is needed here. Repeated multiplication by 59 exceeds int
            // range after a few members, and a checked context would throw OverflowException.
            unchecked // Overflow is fine, just wrap
            {
                // The seed is 41. Each non-null member folds in as hash * 59 + memberHash, in
                // declaration order. Because of that order, swapping values between two members
                // usually changes the result.
                int hash = 41;
                
                // Null members are skipped entirely rather than folded in as zero. For example, an
                // instance whose only non-null member is NumFailures = 5 hashes to 41 * 59 + 5 =
                // 2424, since a small non-negative long hashes to itself. The same instance with
                // every member null hashes to 41.
                if (this.MedianDatasourceNanos != null)
                    hash = hash * 59 + this.MedianDatasourceNanos.GetHashCode();
                
                if (this.MedianQueueNanos != null)
                    hash = hash * 59 + this.MedianQueueNanos.GetHashCode();
                
                if (this.MedianTotalNanos != null)
                    hash = hash * 59 + this.MedianTotalNanos.GetHashCode();
                
                // The four string members use string.GetHashCode. On .NET Core that value is
                // randomized per process, so these hashes must not be stored or compared across
                // runs.
                if (this.MostRecentCancellation != null)
                    hash = hash * 59 + this.MostRecentCancellation.GetHashCode();
                
                if (this.MostRecentFailure != null)
                    hash = hash * 59 + this.MostRecentFailure.GetHashCode();
                
                if (this.MostRecentSuccess != null)
                    hash = hash * 59 + this.MostRecentSuccess.GetHashCode();
                
                if (this.MostRecentTimeout != null)
                    hash = hash * 59 + this.MostRecentTimeout.GetHashCode();
                
                // The counts are hashed after the strings. Adding or reordering members changes
                // every hash that includes them, so any persisted hash sets would need rebuilding.
                if (this.NumCancellations != null)
                    hash = hash * 59 + this.NumCancellations.GetHashCode();
                
                if (this.NumFailures != null)
                    hash = hash * 59 + this.NumFailures.GetHashCode();
                
                if (this.NumSuccesses != null)
                    hash = hash * 59 + this.NumSuccesses.GetHashCode();
                
                if (this.NumTimeouts != null)
                    hash = hash * 59 + this.NumTimeouts.GetHashCode();
                
                // This is the last member folded in, and it must stay matched with the final
                // clause in Equals. A member compared in Equals but left out here would still be
                // consistent. A member hashed here but not compared in Equals would break hashed
                // collections.
                if (this.TotalNumDatums != null)
                    hash = hash * 59 + this.TotalNumDatums.GetHashCode();
                
                // Instances that Equals reports as equal have the same null pattern and the same
                // values, so they always produce the same hash. Unequal instances may still
                // collide; Equals settles those cases.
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
            // No results are ever yielded, so DataAnnotations validation of this type always
            // succeeds, whatever the member values are, including all nulls.
            yield break;
        }
    }
}
