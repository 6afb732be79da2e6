using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Telneria.Sdk.Model {
    /// <summary>
    /// SwapOptionV1
    /// </summary>
    [DataContract]
    public class SwapOptionV1 :  IEquatable<SwapOptionV1>, IValidatableObject
    {
        /// <summary>
        /// Null means the field was absent. With EmitDefaultValue=false, a null member is left out
        /// of the JSON that ToJson writes.
        /// </summary>
        private List<InvalidSwapOutV1> _invalidSwapOuts;
        private List<ItemWithSwapPairsV1> _itemsWithSwapPairs;
        private ItemPreviewWithAssetsV1 _swapRootCandidate;
        /// <summary>
        /// Initializes a new instance of the <see cref="SwapOptionV1" /> class.
        /// </summary>
        public SwapOptionV1() : this(null, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SwapOptionV1" /> class.
        /// </summary>
        /// <param name="InvalidSwapOuts">InvalidSwapOuts.</param>
        /// <param name="ItemsWithSwapPairs">ItemsWithSwapPairs.</param>
        /// <param name="SwapRootCandidate">SwapRootCandidate.</param>
        public SwapOptionV1(List<InvalidSwapOutV1> InvalidSwapOuts = null, List<ItemWithSwapPairsV1> ItemsWithSwapPairs = null, ItemPreviewWithAssetsV1 SwapRootCandidate = null)
        {
            // The lists are stored by reference, so later changes the caller makes to them show
            // through this object and alter its equality.
            this.InvalidSwapOuts = InvalidSwapOuts;
            this.ItemsWithSwapPairs = ItemsWithSwapPairs;
            this.SwapRootCandidate = SwapRootCandidate;
        }
        
        /// <summary>
        /// Gets or Sets InvalidSwapOuts
        /// </summary>
        [DataMember(Name="invalidSwapOuts", EmitDefaultValue=false)]
        public List<InvalidSwapOutV1> InvalidSwapOuts { get { return _invalidSwapOuts; } set { _invalidSwapOuts = value;} }
        /// <summary>
        /// Gets or Sets ItemsWithSwapPairs
        /// </summary>
        [DataMember(Name="itemsWithSwapPairs", EmitDefaultValue=false)]
        public List<ItemWithSwapPairsV1> ItemsWithSwapPairs { get { return _itemsWithSwapPairs; } set { _itemsWithSwapPairs = value;} }
        /// <summary>
        /// Gets or Sets SwapRootCandidate
        /// </summary>
        [DataMember(Name="swapRootCandidate", EmitDefaultValue=false)]
        public ItemPreviewWithAssetsV1 SwapRootCandidate { get { return _swapRootCandidate; } set { _swapRootCandidate = value;} }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()  {
            var sb = new StringBuilder();
            sb.Append("class SwapOptionV1 {\n");
            // List<T> does not override ToString, so these lines print the list's type name rather
            // than its elements.
            sb.Append("  InvalidSwapOuts: ").Append(InvalidSwapOuts).Append("\n");
            sb.Append("  ItemsWithSwapPairs: ").Append(ItemsWithSwapPairs).Append("\n");
            sb.Append("  SwapRootCandidate: ").Append(SwapRootCandidate).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj) {
            // An argument of any other type becomes null through the cast, so the result is false.
            return this.Equals(obj as SwapOptionV1);
        }

        /// <summary>
        /// Returns true if SwapOptionV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of SwapOptionV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SwapOptionV1 other) {
            if (other == null)
                return false;

            // Lists match element by element and in order, using each element's Equals. Two null
            // lists match, but a null list never matches an empty one.
            return 
                (
                    this.InvalidSwapOuts == other.InvalidSwapOuts ||
                    this.InvalidSwapOuts != null && other.InvalidSwapOuts != null &&
                    this.InvalidSwapOuts.SequenceEqual(other.InvalidSwapOuts)
                ) && 
                (
                    this.ItemsWithSwapPairs == other.ItemsWithSwapPairs ||
                    this.ItemsWithSwapPairs != null && other.ItemsWithSwapPairs != null &&
                    this.ItemsWithSwapPairs.SequenceEqual(other.ItemsWithSwapPairs)
                ) && 
                (
                    this.SwapRootCandidate == other.SwapRootCandidate ||
                    this.SwapRootCandidate != null &&
                    this.SwapRootCandidate.Equals(other.SwapRootCandidate)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            // Each non-null field folds in as hash*59 + fieldHash, starting from 41, and null
            // fields are skipped. With only SwapRootCandidate set to hash h, the result is 41*59 +
            // h = 2419 + h. Changing a field changes the hash, so an instance should not be
            // mutated while it is a dictionary key or set member.
            unchecked // Overflow is fine, just wrap
            {
                int hashCode = 41;
                if (this.InvalidSwapOuts != null)
                    foreach (var item in this.InvalidSwapOuts)
                        hashCode = hashCode * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.ItemsWithSwapPairs != null)
                    foreach (var item in this.ItemsWithSwapPairs)
                        hashCode = hashCode * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.SwapRootCandidate != null)
                    hashCode = hashCode * 59 + this.SwapRootCandidate.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // No rules are checked and the sequence is always empty, so validation accepts any
            // instance, even one with every field null.
            yield break;
        }
    }

}
