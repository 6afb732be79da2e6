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
    /// Controls the Clean Up job for a data namespace
    /// </summary>
    [DataContract]
    public class DatasourceCleanUpInputV1 : IEquatable<DatasourceCleanUpInputV1>, IValidatableObject
    {

        /// <summary>
        /// Gets or Sets ItemDataIdExcludeRegexFilter
        /// </summary>
        [DataMember(Name="itemDataIdExcludeRegexFilter", EmitDefaultValue=false)]
        public string ItemDataIdExcludeRegexFilter { get; set; }

        /// <summary>
        /// Gets or Sets ItemDataIdRegexFilter
        /// </summary>
        [DataMember(Name="itemDataIdRegexFilter", EmitDefaultValue=false)]
        public string ItemDataIdRegexFilter { get; set; }

        /// <summary>
        /// Gets or Sets ItemNameExcludeRegexFilter
        /// </summary>
        [DataMember(Name="itemNameExcludeRegexFilter", EmitDefaultValue=false)]
        public string ItemNameExcludeRegexFilter { get; set; }

        /// <summary>
        /// Gets or Sets ItemNameRegexFilter
        /// </summary>
        [DataMember(Name="itemNameRegexFilter", EmitDefaultValue=false)]
        public string ItemNameRegexFilter { get; set; }

        /// <summary>
        /// Gets or Sets ItemTypeFilter
        /// </summary>
        [DataMember(Name="itemTypeFilter", EmitDefaultValue=false)]
        public List<string> ItemTypeFilter { get; set; }

        /// <summary>
        /// Gets or Sets SyncToken
        /// </summary>
        [DataMember(Name="syncToken", EmitDefaultValue=false)]
        public string SyncToken { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceCleanUpInputV1" /> class.
        /// </summary>
        public DatasourceCleanUpInputV1()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceCleanUpInputV1" /> class.
        /// </summary>
        /// <param name="ItemDataIdExcludeRegexFilter">ItemDataIdExcludeRegexFilter.</param>
        /// <param name="ItemDataIdRegexFilter">ItemDataIdRegexFilter.</param>
        /// <param name="ItemNameExcludeRegexFilter">ItemNameExcludeRegexFilter.</param>
        /// <param name="ItemNameRegexFilter">ItemNameRegexFilter.</param>
        /// <param name="ItemTypeFilter">ItemTypeFilter.</param>
        /// <param name="SyncToken">SyncToken.</param>
        public DatasourceCleanUpInputV1(string ItemDataIdExcludeRegexFilter = null, string ItemDataIdRegexFilter = null, string ItemNameExcludeRegexFilter = null, string ItemNameRegexFilter = null, List<string> ItemTypeFilter = null, string SyncToken = null)
        {
            // new DatasourceCleanUpInputV1() with no arguments binds to the parameterless
            // constructor, since C# prefers the overload that needs no defaulted arguments. This
            // one runs once any argument is named or passed.
            this.ItemDataIdExcludeRegexFilter = ItemDataIdExcludeRegexFilter;
            this.ItemDataIdRegexFilter = ItemDataIdRegexFilter;
            this.ItemNameExcludeRegexFilter = ItemNameExcludeRegexFilter;
            this.ItemNameRegexFilter = ItemNameRegexFilter;
            // The list is stored as passed, not copied, so entries the caller adds afterwards
            // appear in this input and in its JSON.
            this.ItemTypeFilter = ItemTypeFilter;
            this.SyncToken = SyncToken;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class DatasourceCleanUpInputV1 {\n");
            // A null filter appends nothing, leaving only the label on the line.
            sb.Append("  ItemDataIdExcludeRegexFilter: ").Append(ItemDataIdExcludeRegexFilter).Append("\n");
            sb.Append("  ItemDataIdRegexFilter: ").Append(ItemDataIdRegexFilter).Append("\n");
            sb.Append("  ItemNameExcludeRegexFilter: ").Append(ItemNameExcludeRegexFilter).Append("\n");
            sb.Append("  ItemNameRegexFilter: ").Append(ItemNameRegexFilter).Append("\n");
            // A List appends its type name rather than its entries, so the chosen item types never
            // show in this text.
            sb.Append("  ItemTypeFilter: ").Append(ItemTypeFilter).Append("\n");
            sb.Append("  SyncToken: ").Append(SyncToken).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Keys come from the DataMember names, so ItemNameRegexFilter becomes
            // "itemNameRegexFilter". Null properties are omitted, so an unset filter has no key at
            // all rather than a null value.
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
            return this.Equals(obj as DatasourceCleanUpInputV1);
        }

        /// <summary>
        /// Returns true if DatasourceCleanUpInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of DatasourceCleanUpInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DatasourceCleanUpInputV1 other)
        {
            if (other == null)
                return false;

            // Each clause treats two nulls as equal and a null on one side as unequal. Strings
            // compare by content through both == and Equals. The list clause checks both sides for
            // null before SequenceEqual. Lists match only with the same entries in the same order,
            // so ["a","b"] differs from ["b","a"].
            return 
                (
                    this.ItemDataIdExcludeRegexFilter == other.ItemDataIdExcludeRegexFilter ||
                    this.ItemDataIdExcludeRegexFilter != null &&
                    this.ItemDataIdExcludeRegexFilter.Equals(other.ItemDataIdExcludeRegexFilter)
                ) && 
                (
                    this.ItemDataIdRegexFilter == other.ItemDataIdRegexFilter ||
                    this.ItemDataIdRegexFilter != null &&
                    this.ItemDataIdRegexFilter.Equals(other.ItemDataIdRegexFilter)
                ) && 
                (
                    this.ItemNameExcludeRegexFilter == other.ItemNameExcludeRegexFilter ||
                    this.ItemNameExcludeRegexFilter != null &&
                    this.ItemNameExcludeRegexFilter.Equals(other.ItemNameExcludeRegexFilter)
                ) && 
                (
                    this.ItemNameRegexFilter == other.ItemNameRegexFilter ||
                    this.ItemNameRegexFilter != null &&
                    this.ItemNameRegexFilter.Equals(other.ItemNameRegexFilter)
                ) && 
                (
                    this.ItemTypeFilter == other.ItemTypeFilter ||
                    this.ItemTypeFilter != null &&
                    other.ItemTypeFilter != null &&
                    this.ItemTypeFilter.SequenceEqual(other.ItemTypeFilter)
                ) && 
                (
                    this.SyncToken == other.SyncToken ||
                    this.SyncToken != null &&
                    this.SyncToken.Equals(other.SyncToken)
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
                // Each non-null field multiplies the running value by 59 and adds its own hash.
                // Null fields are skipped without a multiply. With everything null the result is
                // 41. With only SyncToken set it is 2419 plus that string's hash.
                int hash = 41;
                if (this.ItemDataIdExcludeRegexFilter != null)
                    hash = hash * 59 + this.ItemDataIdExcludeRegexFilter.GetHashCode();
                if (this.ItemDataIdRegexFilter != null)
                    hash = hash * 59 + this.ItemDataIdRegexFilter.GetHashCode();
                if (this.ItemNameExcludeRegexFilter != null)
                    hash = hash * 59 + this.ItemNameExcludeRegexFilter.GetHashCode();
                if (this.ItemNameRegexFilter != null)
                    hash = hash * 59 + this.ItemNameRegexFilter.GetHashCode();
                if (this.ItemTypeFilter != null)
                    foreach (var item in this.ItemTypeFilter)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.SyncToken != null)
                    hash = hash * 59 + this.SyncToken.GetHashCode();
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
