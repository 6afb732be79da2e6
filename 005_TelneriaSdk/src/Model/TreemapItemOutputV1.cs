using System.Linq;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;
using Telneria.Sdk.Client;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System;
using RestSharp;

namespace Telneria.Sdk.Model {
    /// <summary>
    /// Data contract for one treemap cell. Only members marked DataMember are serialized, under the
    /// camel-case names given there. EmitDefaultValue false leaves a member out of the JSON while
    /// it holds null.
    /// </summary>
    [DataContract]
    public class TreemapItemOutputV1 : IEquatable<TreemapItemOutputV1>, IValidatableObject
    {
        private AssetOutputV1 _asset;

        private List<ScalarValueOutputV1> _displayScalars;

        /// <summary>
        /// No constructor parameter and only a private setter feed this field, and nothing in this
        /// class assigns it, so a newly constructed instance reports null.
        /// </summary>
        private bool? _isLeafAsset;

        private int? _priority;

        private object _size;

        private bool? _uncertain;
        /// <summary>
        /// Arguments are passed explicitly so the chain binds to the full constructor; a bare
        /// this() would resolve to this constructor itself. Uncertain therefore starts as false
        /// here, not null.
        /// </summary>
        public TreemapItemOutputV1() : this((AssetOutputV1)null, (List<ScalarValueOutputV1>)null, default(int?), (object)null, false)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="TreemapItemOutputV1" /> class.
        /// </summary>
        /// <param name="Asset">The asset.</param>
        /// <param name="DisplayScalars">Scalar values to display in labels for this item..</param>
        /// <param name="Priority">If the treemap becomes too small, this item&#39;s priority compared to other siblings determines if this item is displayed or hidden. If null or zero, this item&#39;s priority will be set to the size of this item..</param>
        /// <param name="Size">The size of this item (can be any arbitrary value). The value is treated as a numerator of a fraction. Denominator is sum of this value for all siblings. Therefore, all sibling items should be in the same unit of measure..</param>
        /// <param name="Uncertain">If true, then displayed values are questionable/uncertain..</param>
        public TreemapItemOutputV1(AssetOutputV1 Asset = null, List<ScalarValueOutputV1> DisplayScalars = null, int? Priority = null, Object Size = null, bool? Uncertain = false)
        {
            this.Asset = Asset;
            this.DisplayScalars = DisplayScalars;
            this.Priority = Priority;
            this.Size = Size;
            // use default value if no "Uncertain" provided
            if (Uncertain == null)
            {
                // An explicit null argument replaces the parameter default, so this branch keeps
                // Uncertain false after construction. Only the setter can make it null later.
                this.Uncertain = false;
            }
            else
            {
                this.Uncertain = Uncertain;
            }
        }

        /// <summary>
        /// Gets or Sets Asset
        /// </summary>
        [DataMember(Name="asset", EmitDefaultValue=false)]
        public AssetOutputV1 Asset { get { return _asset; } set { _asset = value; } }

        /// <summary>
        /// Scalar values to display in labels for this item.
        /// </summary>
        /// <value>Scalar values to display in labels for this item.</value>
        [DataMember(Name="displayScalars", EmitDefaultValue=false)]
        public List<ScalarValueOutputV1> DisplayScalars { get { return _displayScalars; } set { _displayScalars = value; } }

        /// <summary>
        /// Gets or Sets IsLeafAsset
        /// </summary>
        [DataMember(Name="isLeafAsset", EmitDefaultValue=false)]
        public bool? IsLeafAsset { get { return _isLeafAsset; } private set { _isLeafAsset = value; } }

        /// <summary>
        /// If the treemap becomes too small, this item&#39;s priority compared to other siblings determines if this item is displayed or hidden. If null or zero, this item&#39;s priority will be set to the size of this item.
        /// </summary>
        /// <value>If the treemap becomes too small, this item&#39;s priority compared to other siblings determines if this item is displayed or hidden. If null or zero, this item&#39;s priority will be set to the size of this item.</value>
        [DataMember(Name="priority", EmitDefaultValue=false)]
        public int? Priority { get { return _priority; } set { _priority = value; } }

        /// <summary>
        /// The size of this item (can be any arbitrary value). The value is treated as a numerator of a fraction. Denominator is sum of this value for all siblings. Therefore, all sibling items should be in the same unit of measure.
        /// </summary>
        /// <value>The size of this item (can be any arbitrary value). The value is treated as a numerator of a fraction. Denominator is sum of this value for all siblings. Therefore, all sibling items should be in the same unit of measure.</value>
        [DataMember(Name="size", EmitDefaultValue=false)]
        public Object Size { get { return _size; } set { _size = value; } }

        /// <summary>
        /// If true, then displayed values are questionable/uncertain.
        /// </summary>
        /// <value>If true, then displayed values are questionable/uncertain.</value>
        [DataMember(Name="uncertain", EmitDefaultValue=false)]
        public bool? Uncertain { get { return _uncertain; } set { _uncertain = value; } }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Appending a list writes the list's type name, not its items. A null member appends
            // nothing after its label.
            var sb = new StringBuilder();
            sb.Append("class TreemapItemOutputV1 {\n");
            sb.Append("  Asset: ").Append(Asset).Append("\n");
            sb.Append("  DisplayScalars: ").Append(DisplayScalars).Append("\n");
            sb.Append("  IsLeafAsset: ").Append(IsLeafAsset).Append("\n");
            sb.Append("  Priority: ").Append(Priority).Append("\n");
            sb.Append("  Size: ").Append(Size).Append("\n");
            sb.Append("  Uncertain: ").Append(Uncertain).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Output uses the DataMember names, and null members are absent. Uncertain false and
            // Priority 0 still appear, because the default for bool? and int? is null.
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as TreemapItemOutputV1);
        }

        /// <summary>
        /// Returns true if TreemapItemOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of TreemapItemOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(TreemapItemOutputV1 other)
        {
            if (other == null)
                return false;

            // Each field matches when both sides are null, hold the same reference, or are equal
            // by Equals. DisplayScalars must match element by element in the same order. Size uses
            // the boxed value's own Equals, so a boxed int 5 and a boxed long 5 do not match.
            // Uncertain false and Uncertain null are unequal.
            return
                (
                    this.Asset == other.Asset ||
                    this.Asset != null &&
                    this.Asset.Equals(other.Asset)
                )
                &&
                (
                    this.DisplayScalars == other.DisplayScalars ||
                    this.DisplayScalars != null && other.DisplayScalars != null &&
                    this.DisplayScalars.SequenceEqual(other.DisplayScalars)
                )
                &&
                (
                    this.IsLeafAsset == other.IsLeafAsset ||
                    this.IsLeafAsset != null &&
                    this.IsLeafAsset.Equals(other.IsLeafAsset)
                )
                &&
                (
                    this.Priority == other.Priority ||
                    this.Priority != null &&
                    this.Priority.Equals(other.Priority)
                )
                &&
                (
                    this.Size == other.Size ||
                    this.Size != null &&
                    this.Size.Equals(other.Size)
                )
                &&
                (
                    this.Uncertain == other.Uncertain ||
                    this.Uncertain != null &&
                    this.Uncertain.Equals(other.Uncertain)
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
                // Seed 41 and multiplier 59, with null fields skipped. Example: a new instance
                // with only Priority = 3 gives 41*59 + 3 = 2422. Uncertain false then contributes
                // 0 after one more multiply, for 2422*59 = 142898.
                var hash = 41;
                // Suitable nullity checks etc, of course :)
                if (this.Asset != null)
                    hash = hash * 59 + this.Asset.GetHashCode();
                if (this.DisplayScalars != null)
                    foreach (var item in this.DisplayScalars)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.IsLeafAsset != null)
                    hash = hash * 59 + this.IsLeafAsset.GetHashCode();
                if (this.Priority != null)
                    hash = hash * 59 + this.Priority.GetHashCode();
                if (this.Size != null)
                    hash = hash * 59 + this.Size.GetHashCode();
                if (this.Uncertain != null)
                    hash = hash * 59 + this.Uncertain.GetHashCode();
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
            // No rule is checked, so validating this type always yields an empty result.
            yield break;
        }
    }
}
