/*
 * AssetTreeOutputV1 is a data-contract model holding eleven nullable members, and nothing in the
 * class fills or checks them beyond copying constructor arguments. Because the class carries
 * DataContract, Newtonsoft.Json in ToJson writes only the DataMember-marked properties, under
 * their camelCase names. ToString gives a plain multi-line dump for logging. Equals and
 * GetHashCode walk the same members in the same order, so equal instances hash alike. The Validate
 * method yields nothing, so validation always passes.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Telneria.Sdk.Model
{

    [DataContract]
    public class AssetTreeOutputV1 : IEquatable<AssetTreeOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AssetTreeOutputV1" /> class.
        /// </summary>
        public AssetTreeOutputV1() : this(null, null, null, null, null, null, null, null, null, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetTreeOutputV1" /> class.
        /// </summary>
        /// <param name="Children">Children.</param>
        /// <param name="CreatedBy">CreatedBy.</param>
        /// <param name="Description">Description.</param>
        /// <param name="Item">Item.</param>
        /// <param name="Limit">Limit.</param>
        /// <param name="ManuallyAdded">ManuallyAdded.</param>
        /// <param name="Next">Next.</param>
        /// <param name="Offset">Offset.</param>
        /// <param name="Prev">Prev.</param>
        /// <param name="StatusMessage">StatusMessage.</param>
        /// <param name="TreeType">TreeType.</param>
        public AssetTreeOutputV1(List<TreeItemOutputV1> Children = null, string CreatedBy = null, string Description = null, ItemPreviewWithAssetsV1 Item = null, int? Limit = null, string ManuallyAdded = null, string Next = null, int? Offset = null, string Prev = null, string StatusMessage = null, string TreeType = null)
        {
            // Values are stored as given with no defaults substituted, so the parameterless
            // constructor leaves every member null.
            this.Children = Children;
            this.CreatedBy = CreatedBy;
            this.Description = Description;
            this.Item = Item;
            this.Limit = Limit;
            this.ManuallyAdded = ManuallyAdded;
            this.Next = Next;
            this.Offset = Offset;
            this.Prev = Prev;
            this.StatusMessage = StatusMessage;
            this.TreeType = TreeType;
        }

        /// <summary>
        /// EmitDefaultValue=false makes the serializer skip a member whose value is null, so an
        /// unset member is absent from the JSON rather than written as null.
        /// </summary>
        [DataMember(Name="children", EmitDefaultValue=false)]
        public List<TreeItemOutputV1> Children { get; set; }
        [DataMember(Name="createdBy", EmitDefaultValue=false)]
        public string CreatedBy { get; set; }
        [DataMember(Name="description", EmitDefaultValue=false)]
        public string Description { get; set; }
        [DataMember(Name="item", EmitDefaultValue=false)]
        public ItemPreviewWithAssetsV1 Item { get; set; }
        /// <summary>
        /// Limit and Offset are nullable so that "not present" stays distinct from zero; a zero
        /// value is still written, because only null is skipped.
        /// </summary>
        [DataMember(Name="limit", EmitDefaultValue=false)]
        public int? Limit { get; set; }
        [DataMember(Name="manuallyAdded", EmitDefaultValue=false)]
        public string ManuallyAdded { get; set; }
        [DataMember(Name="next", EmitDefaultValue=false)]
        public string Next { get; set; }
        [DataMember(Name="offset", EmitDefaultValue=false)]
        public int? Offset { get; set; }
        [DataMember(Name="prev", EmitDefaultValue=false)]
        public string Prev { get; set; }
        [DataMember(Name="statusMessage", EmitDefaultValue=false)]
        public string StatusMessage { get; set; }
        [DataMember(Name="treeType", EmitDefaultValue=false)]
        public string TreeType { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class AssetTreeOutputV1 {\n");
            // StringBuilder.Append(object) calls the list's ToString, which prints the List type
            // name rather than the children, and appends nothing when Children is null.
            sb.Append("  Children: ").Append(Children).Append("\n");
            sb.Append("  CreatedBy: ").Append(CreatedBy).Append("\n");
            sb.Append("  Description: ").Append(Description).Append("\n");
            sb.Append("  Item: ").Append(Item).Append("\n");
            // A null Limit appends nothing, so the line reads "  Limit: " with an empty value.
            sb.Append("  Limit: ").Append(Limit).Append("\n");
            sb.Append("  ManuallyAdded: ").Append(ManuallyAdded).Append("\n");
            sb.Append("  Next: ").Append(Next).Append("\n");
            sb.Append("  Offset: ").Append(Offset).Append("\n");
            sb.Append("  Prev: ").Append(Prev).Append("\n");
            sb.Append("  StatusMessage: ").Append(StatusMessage).Append("\n");
            sb.Append("  TreeType: ").Append(TreeType).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Indented formatting adds newlines and spaces, so the result suits reading but is
            // larger than compact JSON.
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // The "as" cast gives null for any object that is not an AssetTreeOutputV1, and the
            // typed overload then returns false.
            return Equals(obj as AssetTreeOutputV1);
        }

        /// <summary>
        /// Returns true if AssetTreeOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of AssetTreeOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(AssetTreeOutputV1 other)
        {
            // A null argument returns false before any member is read, so the comparisons below
            // never dereference a null other.
            if (other == null)
                return false;

            // In each clause, "==" is true when both sides are null or already equal; otherwise
            // the left value must be non-null and Equals the right. For Children, SequenceEqual
            // needs both lists non-null and compares elements pairwise in order, so a null list
            // and an empty list are unequal. For example, [a, b] against [b, a] fails.
            return 
                (
                    Children == other.Children ||
                    Children != null &&
                    other.Children != null &&
                    Children.SequenceEqual(other.Children)
                ) && 
                (
                    CreatedBy == other.CreatedBy ||
                    CreatedBy != null &&
                    CreatedBy.Equals(other.CreatedBy)
                ) && 
                (
                    Description == other.Description ||
                    Description != null &&
                    Description.Equals(other.Description)
                ) && 
                (
                    Item == other.Item ||
                    Item != null &&
                    Item.Equals(other.Item)
                ) && 
                (
                    Limit == other.Limit ||
                    Limit != null &&
                    Limit.Equals(other.Limit)
                ) && 
                (
                    ManuallyAdded == other.ManuallyAdded ||
                    ManuallyAdded != null &&
                    ManuallyAdded.Equals(other.ManuallyAdded)
                ) && 
                (
                    Next == other.Next ||
                    Next != null &&
                    Next.Equals(other.Next)
                ) && 
                (
                    Offset == other.Offset ||
                    Offset != null &&
                    Offset.Equals(other.Offset)
                ) && 
                (
                    Prev == other.Prev ||
                    Prev != null &&
                    Prev.Equals(other.Prev)
                ) && 
                (
                    StatusMessage == other.StatusMessage ||
                    StatusMessage != null &&
                    StatusMessage.Equals(other.StatusMessage)
                ) && 
                (
                    TreeType == other.TreeType ||
                    TreeType != null &&
                    TreeType.Equals(other.TreeType)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // unchecked lets the repeated multiply-and-add wrap around instead of throwing
            // OverflowException, even if the project is compiled with overflow checking on.
            unchecked // Overflow is fine, just wrap
            {
                // The seed is 41 and each non-null member folds in as hash * 59 + memberHash. With
                // only Limit = 5 set, the hash is 41 * 59 + 5 = 2424, because int? hashes to its
                // underlying value.
                int hash = 41;
                    // Each child is folded in list order, with 0 for a null element, so reordering
                    // the children usually changes the hash, in step with the order-sensitive
                    // SequenceEqual. A null list and an empty list both leave the hash at 41,
                    // which is allowed even though Equals treats them as different.
                    if (Children != null)
                    foreach (var child in Children)
                        hash = hash * 59 + (child == null ? 0 : child.GetHashCode());
                    // Null members are skipped rather than folded as 0. Two instances that differ
                    // only in which members are null can therefore collide, which costs only
                    // lookup speed.
                    if (CreatedBy != null)
                    hash = hash * 59 + CreatedBy.GetHashCode();
                    if (Description != null)
                    hash = hash * 59 + Description.GetHashCode();
                    if (Item != null)
                    hash = hash * 59 + Item.GetHashCode();
                    if (Limit != null)
                    hash = hash * 59 + Limit.GetHashCode();
                    if (ManuallyAdded != null)
                    hash = hash * 59 + ManuallyAdded.GetHashCode();
                    if (Next != null)
                    hash = hash * 59 + Next.GetHashCode();
                    if (Offset != null)
                    hash = hash * 59 + Offset.GetHashCode();
                    if (Prev != null)
                    hash = hash * 59 + Prev.GetHashCode();
                    if (StatusMessage != null)
                    hash = hash * 59 + StatusMessage.GetHashCode();
                    if (TreeType != null)
                    hash = hash * 59 + TreeType.GetHashCode();
                // The result depends on mutable properties, so changing a member after the
                // instance is stored in a hash-based set or dictionary leaves it in the wrong
                // bucket.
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
                // An empty sequence means Validator finds no errors from this method, and the
                // properties carry no DataAnnotations attributes, so any instance validates as
                // correct.
                yield break;
        }
    }

}
