using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Telneria.Sdk.Model {
    /// <summary>
    /// Statistics from a regression fit. Every field is nullable, and null fields are left out of
    /// the JSON.
    /// </summary>
    [DataContract]
    public class RegressionOutputV1 : IEquatable<RegressionOutputV1>, IValidatableObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="RegressionOutputV1" /> class.
        /// </summary>
        public RegressionOutputV1() : this(default(double?), default(double?), default(double?), default(double?), false, default(double?), default(double?)) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegressionOutputV1" /> class.
        /// </summary>
        /// <param name="AdjustedRSquared">AdjustedRSquared.</param>
        /// <param name="ErrorSumSquares">ErrorSumSquares.</param>
        /// <param name="Intercept">Intercept.</param>
        /// <param name="InterceptStandardError">InterceptStandardError.</param>
        /// <param name="IsUncertain">IsUncertain (default to false).</param>
        /// <param name="RegressionSumSquares">RegressionSumSquares.</param>
        /// <param name="SuggestedPValueCutoff">SuggestedPValueCutoff.</param>
        public RegressionOutputV1(double? AdjustedRSquared = default(double?), double? ErrorSumSquares = default(double?), double? Intercept = default(double?), double? InterceptStandardError = default(double?), bool? IsUncertain = false, double? RegressionSumSquares = default(double?), double? SuggestedPValueCutoff = default(double?)) {
            this.AdjustedRSquared = AdjustedRSquared;
            this.ErrorSumSquares = ErrorSumSquares;
            this.Intercept = Intercept;
            this.InterceptStandardError = InterceptStandardError;
            // use default value if no "IsUncertain" provided
            if (IsUncertain == null)
            {
                // An explicit null for IsUncertain becomes false, so a freshly built instance
                // always has a value here. Only the setter can make it null again.
                this.IsUncertain = false;
            }
            else
            {
                this.IsUncertain = IsUncertain;
            }
            this.RegressionSumSquares = RegressionSumSquares;
            this.SuggestedPValueCutoff = SuggestedPValueCutoff;
        }
        
        /// <summary>
        /// Gets or Sets AdjustedRSquared
        /// </summary>
        [DataMember(Name="adjustedRSquared", EmitDefaultValue=false)]
        public double? AdjustedRSquared { get; set; }

        /// <summary>
        /// Gets or Sets ErrorSumSquares
        /// </summary>
        [DataMember(Name="errorSumSquares", EmitDefaultValue=false)]
        public double? ErrorSumSquares { get; set; }

        /// <summary>
        /// Gets or Sets Intercept
        /// </summary>
        [DataMember(Name="intercept", EmitDefaultValue=false)]
        public double? Intercept { get; set; }

        /// <summary>
        /// Gets or Sets InterceptStandardError
        /// </summary>
        [DataMember(Name="interceptStandardError", EmitDefaultValue=false)]
        public double? InterceptStandardError { get; set; }

        /// <summary>
        /// Gets or Sets IsUncertain
        /// </summary>
        [DataMember(Name="isUncertain", EmitDefaultValue=false)]
        public bool? IsUncertain { get; set; }

        /// <summary>
        /// Gets or Sets RSquared
        /// </summary>
        [DataMember(Name="rSquared", EmitDefaultValue=false)]
        public double? RSquared { get; private set; }

        /// <summary>
        /// Gets or Sets RegressionSumSquares
        /// </summary>
        [DataMember(Name="regressionSumSquares", EmitDefaultValue=false)]
        public double? RegressionSumSquares { get; set; }

        /// <summary>
        /// Gets or Sets SuggestedPValueCutoff
        /// </summary>
        [DataMember(Name="suggestedPValueCutoff", EmitDefaultValue=false)]
        public double? SuggestedPValueCutoff { get; set; }


        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString() {
            var sb = new StringBuilder();
            sb.Append("class RegressionOutputV1 {\n");
            // The doubles go through Append(object), so they use the current culture's number
            // format, such as a comma decimal separator in some locales. A null field leaves its
            // label empty.
            sb.Append("  AdjustedRSquared: ").Append(AdjustedRSquared).Append("\n");
            sb.Append("  ErrorSumSquares: ").Append(ErrorSumSquares).Append("\n");
            sb.Append("  Intercept: ").Append(Intercept).Append("\n");
            sb.Append("  InterceptStandardError: ").Append(InterceptStandardError).Append("\n");
            // A false value prints as "False", not as the JSON "false".
            sb.Append("  IsUncertain: ").Append(IsUncertain).Append("\n");
            // RSquared is the one field the constructor does not take, and it has a private
            // setter.
            sb.Append("  RSquared: ").Append(RSquared).Append("\n");
            sb.Append("  RegressionSumSquares: ").Append(RegressionSumSquares).Append("\n");
            sb.Append("  SuggestedPValueCutoff: ").Append(SuggestedPValueCutoff).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            // IsUncertain = false is still written, because the default that EmitDefaultValue
            // compares against for bool? is null, not false.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj) {
            return this.Equals(obj as RegressionOutputV1);
        }

        /// <summary>
        /// Returns true if RegressionOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of RegressionOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(RegressionOutputV1 other) {
            if (other == null)
                return false;

            // Each field matches when both sides are null or both hold equal values. The Equals
            // branch also makes NaN match NaN, which == alone rejects.
            return 
                (
                    this.AdjustedRSquared == other.AdjustedRSquared ||
                    this.AdjustedRSquared != null &&
                    this.AdjustedRSquared.Equals(other.AdjustedRSquared)
                ) && 
                (
                    this.ErrorSumSquares == other.ErrorSumSquares ||
                    this.ErrorSumSquares != null &&
                    this.ErrorSumSquares.Equals(other.ErrorSumSquares)
                ) && 
                (
                    this.Intercept == other.Intercept ||
                    this.Intercept != null &&
                    this.Intercept.Equals(other.Intercept)
                ) && 
                (
                    this.InterceptStandardError == other.InterceptStandardError ||
                    this.InterceptStandardError != null &&
                    this.InterceptStandardError.Equals(other.InterceptStandardError)
                ) && 
                (
                    this.IsUncertain == other.IsUncertain ||
                    this.IsUncertain != null &&
                    this.IsUncertain.Equals(other.IsUncertain)
                ) && 
                (
                    this.RSquared == other.RSquared ||
                    this.RSquared != null &&
                    this.RSquared.Equals(other.RSquared)
                ) && 
                (
                    this.RegressionSumSquares == other.RegressionSumSquares ||
                    this.RegressionSumSquares != null &&
                    this.RegressionSumSquares.Equals(other.RegressionSumSquares)
                ) && 
                (
                    this.SuggestedPValueCutoff == other.SuggestedPValueCutoff ||
                    this.SuggestedPValueCutoff != null &&
                    this.SuggestedPValueCutoff.Equals(other.SuggestedPValueCutoff)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            // The fields are folded in a fixed order, so swapping two values changes the hash.
            // Null fields are skipped. A default instance has only IsUncertain = false, giving 41
            // * 59 + 0 = 2419.
            unchecked { // Overflow is fine, just wrap
                int hash = 41;
                // Suitable nullity checks etc, of course :)
                    if (this.AdjustedRSquared != null)
                    hash = hash * 59 + this.AdjustedRSquared.GetHashCode();
                    if (this.ErrorSumSquares != null)
                    hash = hash * 59 + this.ErrorSumSquares.GetHashCode();
                    if (this.Intercept != null)
                    hash = hash * 59 + this.Intercept.GetHashCode();
                    if (this.InterceptStandardError != null)
                    hash = hash * 59 + this.InterceptStandardError.GetHashCode();
                    if (this.IsUncertain != null)
                    hash = hash * 59 + this.IsUncertain.GetHashCode();
                    if (this.RSquared != null)
                    hash = hash * 59 + this.RSquared.GetHashCode();
                    if (this.RegressionSumSquares != null)
                    hash = hash * 59 + this.RegressionSumSquares.GetHashCode();
                    if (this.SuggestedPValueCutoff != null)
                    hash = hash * 59 + this.SuggestedPValueCutoff.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext) {
            // Yields no results, so any combination of values, including negatives or NaN, passes
            // validation.
            yield break;
        }
    }

}
