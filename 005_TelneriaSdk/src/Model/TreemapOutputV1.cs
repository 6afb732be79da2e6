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
    /// Result of a treemap formula: the common parent asset, the items beneath it, and compiler
    /// errors and warnings. Members follow the same DataMember naming, and nulls are omitted from
    /// the JSON.
    /// </summary>
    [DataContract]
    public class TreemapOutputV1 : IEquatable<TreemapOutputV1>, IValidatableObject
    {
        private List<FormulaCompilerErrorOutputV1> _errors;

        private Dictionary<string, string> _metadata;

        private AssetOutputV1 _parentAsset;

        private string _returnType;

        private string _statusMessage;

        private List<TreemapItemOutputV1> _tree;

        private FormulaUpgradeOutputV1 _upgradeDetails;

        /// <summary>
        /// Nothing in this class keeps WarningCount in step with the length of WarningLogs. Both
        /// are stored exactly as given.
        /// </summary>
        private int? _warningCount;

        private List<FormulaLogV1> _warningLogs;
        /// <summary>
        /// Arguments are passed explicitly so the chain binds to the full constructor rather than
        /// resolving back to this one. Every member starts null.
        /// </summary>
        public TreemapOutputV1() : this((List<FormulaCompilerErrorOutputV1>)null, (Dictionary<string, string>)null, (AssetOutputV1)null, (string)null, (string)null, (List<TreemapItemOutputV1>)null, (FormulaUpgradeOutputV1)null, default(int?), (List<FormulaLogV1>)null)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="TreemapOutputV1" /> class.
        /// </summary>
        /// <param name="Errors">Errors (default to null).</param>
        /// <param name="Metadata">The metadata for this treemap. Can be anything..</param>
        /// <param name="ParentAsset">The common parent for the displayed items..</param>
        /// <param name="ReturnType">Return type.</param>
        /// <param name="StatusMessage">Status message (default to null).</param>
        /// <param name="Tree">An array of treemap items..</param>
        /// <param name="UpgradeDetails">Upgrade details (default to null).</param>
        /// <param name="WarningCount">Warning count.</param>
        /// <param name="WarningLogs">Warning logs (default to null).</param>
        public TreemapOutputV1(List<FormulaCompilerErrorOutputV1> Errors = null, Dictionary<string, string> Metadata = null, AssetOutputV1 ParentAsset = null, string ReturnType = null, string StatusMessage = null, List<TreemapItemOutputV1> Tree = null, FormulaUpgradeOutputV1 UpgradeDetails = null, int? WarningCount = null, List<FormulaLogV1> WarningLogs = null)
        {
            // References are stored as given. The lists and the dictionary are not copied, so
            // later changes the caller makes to them show through this instance.
            this.Errors = Errors;
            this.Metadata = Metadata;
            this.ParentAsset = ParentAsset;
            this.ReturnType = ReturnType;
            this.StatusMessage = StatusMessage;
            this.Tree = Tree;
            this.UpgradeDetails = UpgradeDetails;
            this.WarningCount = WarningCount;
            this.WarningLogs = WarningLogs;
        }

        /// <summary>
        /// Gets or Sets Errors
        /// </summary>
        [DataMember(Name="errors", EmitDefaultValue=false)]
        public List<FormulaCompilerErrorOutputV1> Errors { get { return _errors; } set { _errors = value; } }

        /// <summary>
        /// The metadata for this treemap. Can be anything.
        /// </summary>
        /// <value>The metadata for this treemap. Can be anything.</value>
        [DataMember(Name="metadata", EmitDefaultValue=false)]
        public Dictionary<string, string> Metadata { get { return _metadata; } set { _metadata = value; } }

        /// <summary>
        /// The common parent for the displayed items.
        /// </summary>
        /// <value>The common parent for the displayed items.</value>
        [DataMember(Name="parentAsset", EmitDefaultValue=false)]
        public AssetOutputV1 ParentAsset { get { return _parentAsset; } set { _parentAsset = value; } }

        /// <summary>
        /// Return type
        /// </summary>
        /// <value>Return type</value>
        [DataMember(Name="returnType", EmitDefaultValue=false)]
        public string ReturnType { get { return _returnType; } set { _returnType = value; } }

        /// <summary>
        /// Gets or Sets StatusMessage
        /// </summary>
        [DataMember(Name="statusMessage", EmitDefaultValue=false)]
        public string StatusMessage { get { return _statusMessage; } set { _statusMessage = value; } }

        /// <summary>
        /// An array of treemap items.
        /// </summary>
        /// <value>An array of treemap items.</value>
        [DataMember(Name="tree", EmitDefaultValue=false)]
        public List<TreemapItemOutputV1> Tree { get { return _tree; } set { _tree = value; } }

        /// <summary>
        /// Gets or Sets UpgradeDetails
        /// </summary>
        [DataMember(Name="upgradeDetails", EmitDefaultValue=false)]
        public FormulaUpgradeOutputV1 UpgradeDetails { get { return _upgradeDetails; } set { _upgradeDetails = value; } }

        /// <summary>
        /// Warning count
        /// </summary>
        /// <value>Warning count</value>
        [DataMember(Name="warningCount", EmitDefaultValue=false)]
        public int? WarningCount { get { return _warningCount; } set { _warningCount = value; } }

        /// <summary>
        /// Gets or Sets WarningLogs
        /// </summary>
        [DataMember(Name="warningLogs", EmitDefaultValue=false)]
        public List<FormulaLogV1> WarningLogs { get { return _warningLogs; } set { _warningLogs = value; } }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Lists and the dictionary print their type name, not their entries. A null member
            // leaves its label empty.
            var sb = new StringBuilder();
            sb.Append("class TreemapOutputV1 {\n");
            sb.Append("  Errors: ").Append(Errors).Append("\n");
            sb.Append("  Metadata: ").Append(Metadata).Append("\n");
            sb.Append("  ParentAsset: ").Append(ParentAsset).Append("\n");
            sb.Append("  ReturnType: ").Append(ReturnType).Append("\n");
            sb.Append("  StatusMessage: ").Append(StatusMessage).Append("\n");
            sb.Append("  Tree: ").Append(Tree).Append("\n");
            sb.Append("  UpgradeDetails: ").Append(UpgradeDetails).Append("\n");
            sb.Append("  WarningCount: ").Append(WarningCount).Append("\n");
            sb.Append("  WarningLogs: ").Append(WarningLogs).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Null members are left out of the output. WarningCount 0 is still written, because
            // the default for int? is null.
            return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as TreemapOutputV1);
        }

        /// <summary>
        /// Returns true if TreemapOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of TreemapOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(TreemapOutputV1 other)
        {
            if (other == null)
                return false;

            // Errors, Tree and WarningLogs match element by element in order, using each element's
            // Equals; for Tree that is the item type's field-by-field comparison. Metadata is
            // compared as a sequence of key/value pairs in enumeration order, so two dictionaries
            // holding the same entries match only when they enumerate in the same order.
            // ReturnType and StatusMessage compare as case-sensitive ordinal strings.
            return
                (
                    this.Errors == other.Errors ||
                    this.Errors != null && other.Errors != null &&
                    this.Errors.SequenceEqual(other.Errors)
                )
                &&
                (
                    this.Metadata == other.Metadata ||
                    this.Metadata != null && other.Metadata != null &&
                    this.Metadata.SequenceEqual(other.Metadata)
                )
                &&
                (
                    this.ParentAsset == other.ParentAsset ||
                    this.ParentAsset != null &&
                    this.ParentAsset.Equals(other.ParentAsset)
                )
                &&
                (
                    this.ReturnType == other.ReturnType ||
                    this.ReturnType != null &&
                    this.ReturnType.Equals(other.ReturnType)
                )
                &&
                (
                    this.StatusMessage == other.StatusMessage ||
                    this.StatusMessage != null &&
                    this.StatusMessage.Equals(other.StatusMessage)
                )
                &&
                (
                    this.Tree == other.Tree ||
                    this.Tree != null && other.Tree != null &&
                    this.Tree.SequenceEqual(other.Tree)
                )
                &&
                (
                    this.UpgradeDetails == other.UpgradeDetails ||
                    this.UpgradeDetails != null &&
                    this.UpgradeDetails.Equals(other.UpgradeDetails)
                )
                &&
                (
                    this.WarningCount == other.WarningCount ||
                    this.WarningCount != null &&
                    this.WarningCount.Equals(other.WarningCount)
                )
                &&
                (
                    this.WarningLogs == other.WarningLogs ||
                    this.WarningLogs != null && other.WarningLogs != null &&
                    this.WarningLogs.SequenceEqual(other.WarningLogs)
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
                // With every field null the hash stays 41. Example: only WarningCount = 2 gives
                // 41*59 + 2 = 2421. Field order matters, because each earlier value is multiplied
                // by 59 once for every later non-null field.
                var hash = 41;
                // Suitable nullity checks etc, of course :)
                if (this.Errors != null)
                    foreach (var item in this.Errors)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.Metadata != null)
                    foreach (var item in this.Metadata)
                        hash = hash * 59 + item.GetHashCode();
                if (this.ParentAsset != null)
                    hash = hash * 59 + this.ParentAsset.GetHashCode();
                if (this.ReturnType != null)
                    hash = hash * 59 + this.ReturnType.GetHashCode();
                if (this.StatusMessage != null)
                    hash = hash * 59 + this.StatusMessage.GetHashCode();
                if (this.Tree != null)
                    foreach (var item in this.Tree)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.UpgradeDetails != null)
                    hash = hash * 59 + this.UpgradeDetails.GetHashCode();
                if (this.WarningCount != null)
                    hash = hash * 59 + this.WarningCount.GetHashCode();
                if (this.WarningLogs != null)
                    foreach (var item in this.WarningLogs)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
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
            // No rule is checked, so validation always passes, even with no tree and no parent
            // asset.
            yield break;
        }
    }
}
