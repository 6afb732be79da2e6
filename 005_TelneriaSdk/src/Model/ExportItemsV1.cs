/*
 * Holds the settings for one export request as a data-contract model: seven nullable flags,
 * several strings and a list of ExportItemV1 entries, each mapped to a camel-case JSON name. The
 * constructor fills the seven flags with fixed defaults even when null is passed explicitly, while
 * strings and the list are stored exactly as given. ToString and ToJson render the current state,
 * and Equals and GetHashCode both walk every property in the same order, so equal instances hash
 * alike. All properties stay publicly settable, so a flag can still become null after
 * construction.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization.Json;
using OpenAPIDateConverter = Telneria.Sdk.Client.OpenAPIDateConverter;

namespace Telneria.Sdk.Model
{
    [DataContract]
    public partial class ExportItemsV1 :  IEquatable<ExportItemsV1>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportItemsV1" /> class.
        /// </summary>
        public ExportItemsV1() : this(false, false, false, false, null, null, true, null, null, null, false, null, true, null, null, null, null)
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportItemsV1" /> class.
        /// </summary>
        /// <param name="AutoupdateTimeRange">AutoupdateTimeRange.</param>
        /// <param name="CapsuleTime">CapsuleTime.</param>
        /// <param name="ChainView">ChainView.</param>
        /// <param name="ExportCapsules">ExportCapsules.</param>
        /// <param name="ExportName">ExportName.</param>
        /// <param name="Format">Format.</param>
        /// <param name="GridEnabled">GridEnabled.</param>
        /// <param name="GridOrigin">GridOrigin.</param>
        /// <param name="GridSize">GridSize.</param>
        /// <param name="Items">Items.</param>
        /// <param name="OriginalTimestampsEnabled">OriginalTimestampsEnabled.</param>
        /// <param name="ScopedTo">ScopedTo.</param>
        /// <param name="StatisticsEnabled">StatisticsEnabled.</param>
        /// <param name="SwapIn">SwapIn.</param>
        /// <param name="SwapOut">SwapOut.</param>
        /// <param name="TimeZone">TimeZone.</param>
        /// <param name="WorksheetLink">WorksheetLink.</param>
        public ExportItemsV1(bool? AutoupdateTimeRange = false, bool? CapsuleTime = false, bool? ChainView = false, bool? ExportCapsules = false, string ExportName = null, string Format = null, bool? GridEnabled = true, string GridOrigin = null, string GridSize = null, List<ExportItemV1> Items = null, bool? OriginalTimestampsEnabled = false, string ScopedTo = null, bool? StatisticsEnabled = true, string SwapIn = null, string SwapOut = null, string TimeZone = null, string WorksheetLink = null)
        {
            // use default value if no "AutoupdateTimeRange" provided
            if (AutoupdateTimeRange == null)
            {
                // An explicit null argument bypasses the optional-parameter default, so this
                // branch restores it: new ExportItemsV1(AutoupdateTimeRange: null) still yields
                // false, and the flag is null only if it is set to null later through the
                // property.
                this.AutoupdateTimeRange = false;
            }
            else
            {
                // Any non-null value, true or false, is kept unchanged.
                this.AutoupdateTimeRange = AutoupdateTimeRange;
            }
            // use default value if no "CapsuleTime" provided
            if (CapsuleTime == null)
            {
                // Same null fallback as above; CapsuleTime falls back to false.
                this.CapsuleTime = false;
            }
            else
            {
                // A non-null CapsuleTime, including false, is kept as passed.
                this.CapsuleTime = CapsuleTime;
            }
            // use default value if no "ChainView" provided
            if (ChainView == null)
            {
                // ChainView falls back to false when null is passed.
                this.ChainView = false;
            }
            else
            {
                this.ChainView = ChainView;
            }
            // use default value if no "ExportCapsules" provided
            if (ExportCapsules == null)
            {
                // ExportCapsules falls back to false when null is passed.
                this.ExportCapsules = false;
            }
            else
            {
                this.ExportCapsules = ExportCapsules;
            }
            // Strings get no fallback: null, empty or whitespace values are stored as passed, and
            // a null string is left out of the serialized JSON because of EmitDefaultValue=false.
            this.ExportName = ExportName;
            // Format is stored as free text; nothing here limits it to particular values.
            this.Format = Format;
            // use default value if no "GridEnabled" provided
            if (GridEnabled == null)
            {
                // GridEnabled and StatisticsEnabled are the only flags whose fallback is true,
                // matching their optional-parameter defaults, so passing null here gives true
                // rather than false.
                this.GridEnabled = true;
            }
            else
            {
                // A non-null GridEnabled, including false, overrides the true default.
                this.GridEnabled = GridEnabled;
            }
            this.GridOrigin = GridOrigin;
            this.GridSize = GridSize;
            // The list reference itself is stored, not a copy, so adding to or removing from the
            // caller's list afterwards changes this instance, its equality result and its hash
            // code.
            this.Items = Items;
            // use default value if no "OriginalTimestampsEnabled" provided
            if (OriginalTimestampsEnabled == null)
            {
                // OriginalTimestampsEnabled falls back to false when null is passed.
                this.OriginalTimestampsEnabled = false;
            }
            else
            {
                this.OriginalTimestampsEnabled = OriginalTimestampsEnabled;
            }
            // ScopedTo is stored without any check of its content.
            this.ScopedTo = ScopedTo;
            // use default value if no "StatisticsEnabled" provided
            if (StatisticsEnabled == null)
            {
                // Fallback is true: new ExportItemsV1(StatisticsEnabled: null).StatisticsEnabled
                // is true.
                this.StatisticsEnabled = true;
            }
            else
            {
                this.StatisticsEnabled = StatisticsEnabled;
            }
            // SwapIn, SwapOut, TimeZone and WorksheetLink are stored unchecked; no format or
            // time-zone lookup is done here.
            this.SwapIn = SwapIn;
            this.SwapOut = SwapOut;
            this.TimeZone = TimeZone;
            this.WorksheetLink = WorksheetLink;
        }
        
        /// <summary>
        /// Gets or Sets AutoupdateTimeRange
        /// </summary>
        [DataMember(Name="autoupdateTimeRange", EmitDefaultValue=false)]
        public bool? AutoupdateTimeRange { get; set; }

        /// <summary>
        /// Gets or Sets CapsuleTime
        /// </summary>
        [DataMember(Name="capsuleTime", EmitDefaultValue=false)]
        public bool? CapsuleTime { get; set; }

        /// <summary>
        /// Gets or Sets ChainView
        /// </summary>
        [DataMember(Name="chainView", EmitDefaultValue=false)]
        public bool? ChainView { get; set; }

        /// <summary>
        /// Gets or Sets ExportCapsules
        /// </summary>
        [DataMember(Name="exportCapsules", EmitDefaultValue=false)]
        public bool? ExportCapsules { get; set; }

        /// <summary>
        /// Gets or Sets ExportName
        /// </summary>
        [DataMember(Name="exportName", EmitDefaultValue=false)]
        public string ExportName { get; set; }

        /// <summary>
        /// Gets or Sets Format
        /// </summary>
        [DataMember(Name="format", EmitDefaultValue=false)]
        public string Format { get; set; }

        /// <summary>
        /// Gets or Sets GridEnabled
        /// </summary>
        [DataMember(Name="gridEnabled", EmitDefaultValue=false)]
        public bool? GridEnabled { get; set; }

        /// <summary>
        /// Gets or Sets GridOrigin
        /// </summary>
        [DataMember(Name="gridOrigin", EmitDefaultValue=false)]
        public string GridOrigin { get; set; }

        /// <summary>
        /// Gets or Sets GridSize
        /// </summary>
        [DataMember(Name="gridSize", EmitDefaultValue=false)]
        public string GridSize { get; set; }

        /// <summary>
        /// Gets or Sets Items
        /// </summary>
        [DataMember(Name="items", EmitDefaultValue=false)]
        public List<ExportItemV1> Items { get; set; }

        /// <summary>
        /// Gets or Sets OriginalTimestampsEnabled
        /// </summary>
        [DataMember(Name="originalTimestampsEnabled", EmitDefaultValue=false)]
        public bool? OriginalTimestampsEnabled { get; set; }

        /// <summary>
        /// Gets or Sets ScopedTo
        /// </summary>
        [DataMember(Name="scopedTo", EmitDefaultValue=false)]
        public string ScopedTo { get; set; }

        /// <summary>
        /// Gets or Sets StatisticsEnabled
        /// </summary>
        [DataMember(Name="statisticsEnabled", EmitDefaultValue=false)]
        public bool? StatisticsEnabled { get; set; }

        /// <summary>
        /// Gets or Sets SwapIn
        /// </summary>
        [DataMember(Name="swapIn", EmitDefaultValue=false)]
        public string SwapIn { get; set; }

        /// <summary>
        /// Gets or Sets SwapOut
        /// </summary>
        [DataMember(Name="swapOut", EmitDefaultValue=false)]
        public string SwapOut { get; set; }

        /// <summary>
        /// Gets or Sets TimeZone
        /// </summary>
        [DataMember(Name="timeZone", EmitDefaultValue=false)]
        public string TimeZone { get; set; }

        /// <summary>
        /// Gets or Sets WorksheetLink
        /// </summary>
        [DataMember(Name="worksheetLink", EmitDefaultValue=false)]
        public string WorksheetLink { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a multi-line debug dump, one property per line in declaration order. A null
            // flag or string appends nothing, leaving only the label, so null and an empty string
            // print the same way.
            var sb = new StringBuilder();
            sb.Append("class ExportItemsV1 {\n");
            // A bool? with a value prints through bool.ToString, giving True or False.
            sb.Append("  AutoupdateTimeRange: ").Append(AutoupdateTimeRange).Append("\n");
            sb.Append("  CapsuleTime: ").Append(CapsuleTime).Append("\n");
            sb.Append("  ChainView: ").Append(ChainView).Append("\n");
            sb.Append("  ExportCapsules: ").Append(ExportCapsules).Append("\n");
            sb.Append("  ExportName: ").Append(ExportName).Append("\n");
            sb.Append("  Format: ").Append(Format).Append("\n");
            sb.Append("  GridEnabled: ").Append(GridEnabled).Append("\n");
            sb.Append("  GridOrigin: ").Append(GridOrigin).Append("\n");
            sb.Append("  GridSize: ").Append(GridSize).Append("\n");
            // Appending the list writes the list type's name, not its entries; use ToJson to see
            // item contents.
            sb.Append("  Items: ").Append(Items).Append("\n");
            sb.Append("  OriginalTimestampsEnabled: ").Append(OriginalTimestampsEnabled).Append("\n");
            sb.Append("  ScopedTo: ").Append(ScopedTo).Append("\n");
            sb.Append("  StatisticsEnabled: ").Append(StatisticsEnabled).Append("\n");
            sb.Append("  SwapIn: ").Append(SwapIn).Append("\n");
            sb.Append("  SwapOut: ").Append(SwapOut).Append("\n");
            sb.Append("  TimeZone: ").Append(TimeZone).Append("\n");
            sb.Append("  WorksheetLink: ").Append(WorksheetLink).Append("\n");
            sb.Append("}\n");
            // The dump ends with a closing brace and a newline, so several dumps joined together
            // stay on separate lines.
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Because the class is a DataContract, Newtonsoft writes only DataMember properties,
            // under their declared names such as autoupdateTimeRange and items.
            // EmitDefaultValue=false drops null members, but a false flag is still written because
            // the default of bool? is null, not false.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // The as cast gives null both for null and for an object of another type, and the
            // typed overload turns that into false; an instance of a derived class passes the
            // cast.
            return this.Equals(obj as ExportItemsV1);
        }

        /// <summary>
        /// Returns true if ExportItemsV1 instances are equal
        /// </summary>
		/// <param name="other">Instance of ExportItemsV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ExportItemsV1 other)
        {
            // No == operator is declared on this class, so this is a reference null check.
            if (other == null)
                return false;

            // Every property must match, checked in declaration order and stopping at the first
            // mismatch. The == test covers two nulls and equal values, with ordinal comparison for
            // strings; one side null and the other not gives false. Items match only when both
            // lists are the same reference or both are non-null and SequenceEqual finds the same
            // count and pairwise-equal ExportItemV1 entries in the same order, so [a, b] differs
            // from [b, a] and an empty list differs from null.
            return 
                (
                    this.AutoupdateTimeRange == other.AutoupdateTimeRange ||
                    this.AutoupdateTimeRange != null &&
                    this.AutoupdateTimeRange.Equals(other.AutoupdateTimeRange)
                ) && 
                (
                    this.CapsuleTime == other.CapsuleTime ||
                    this.CapsuleTime != null &&
                    this.CapsuleTime.Equals(other.CapsuleTime)
                ) && 
                (
                    this.ChainView == other.ChainView ||
                    this.ChainView != null &&
                    this.ChainView.Equals(other.ChainView)
                ) && 
                (
                    this.ExportCapsules == other.ExportCapsules ||
                    this.ExportCapsules != null &&
                    this.ExportCapsules.Equals(other.ExportCapsules)
                ) && 
                (
                    this.ExportName == other.ExportName ||
                    this.ExportName != null &&
                    this.ExportName.Equals(other.ExportName)
                ) && 
                (
                    this.Format == other.Format ||
                    this.Format != null &&
                    this.Format.Equals(other.Format)
                ) && 
                (
                    this.GridEnabled == other.GridEnabled ||
                    this.GridEnabled != null &&
                    this.GridEnabled.Equals(other.GridEnabled)
                ) && 
                (
                    this.GridOrigin == other.GridOrigin ||
                    this.GridOrigin != null &&
                    this.GridOrigin.Equals(other.GridOrigin)
                ) && 
                (
                    this.GridSize == other.GridSize ||
                    this.GridSize != null &&
                    this.GridSize.Equals(other.GridSize)
                ) && 
                (
                    this.Items == other.Items ||
                    this.Items != null &&
                    other.Items != null &&
                    this.Items.SequenceEqual(other.Items)
                ) && 
                (
                    this.OriginalTimestampsEnabled == other.OriginalTimestampsEnabled ||
                    this.OriginalTimestampsEnabled != null &&
                    this.OriginalTimestampsEnabled.Equals(other.OriginalTimestampsEnabled)
                ) && 
                (
                    this.ScopedTo == other.ScopedTo ||
                    this.ScopedTo != null &&
                    this.ScopedTo.Equals(other.ScopedTo)
                ) && 
                (
                    this.StatisticsEnabled == other.StatisticsEnabled ||
                    this.StatisticsEnabled != null &&
                    this.StatisticsEnabled.Equals(other.StatisticsEnabled)
                ) && 
                (
                    this.SwapIn == other.SwapIn ||
                    this.SwapIn != null &&
                    this.SwapIn.Equals(other.SwapIn)
                ) && 
                (
                    this.SwapOut == other.SwapOut ||
                    this.SwapOut != null &&
                    this.SwapOut.Equals(other.SwapOut)
                ) && 
                (
                    this.TimeZone == other.TimeZone ||
                    this.TimeZone != null &&
                    this.TimeZone.Equals(other.TimeZone)
                ) && 
                (
                    this.WorksheetLink == other.WorksheetLink ||
                    this.WorksheetLink != null &&
                    this.WorksheetLink.Equals(other.WorksheetLink)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Folds each non-null property into a running value that starts at 41 and is
            // multiplied by 59 before each addition; overflow wraps inside unchecked instead of
            // throwing. A null property is skipped entirely, while a false flag still multiplies
            // by 59 and adds 0, so null and false give different hashes. For an instance whose
            // only non-null property is GridEnabled = true, the hash is 41 * 59 + 1 = 2420.
            unchecked // Overflow is fine, just wrap
            {
                int hash = 41;
                    if (this.AutoupdateTimeRange != null)
                    hash = hash * 59 + this.AutoupdateTimeRange.GetHashCode();
                    if (this.CapsuleTime != null)
                    hash = hash * 59 + this.CapsuleTime.GetHashCode();
                    if (this.ChainView != null)
                    hash = hash * 59 + this.ChainView.GetHashCode();
                    if (this.ExportCapsules != null)
                    hash = hash * 59 + this.ExportCapsules.GetHashCode();
                    if (this.ExportName != null)
                    hash = hash * 59 + this.ExportName.GetHashCode();
                    if (this.Format != null)
                    hash = hash * 59 + this.Format.GetHashCode();
                    if (this.GridEnabled != null)
                    hash = hash * 59 + this.GridEnabled.GetHashCode();
                    if (this.GridOrigin != null)
                    hash = hash * 59 + this.GridOrigin.GetHashCode();
                    if (this.GridSize != null)
                    hash = hash * 59 + this.GridSize.GetHashCode();
                    // Each list entry is folded in order using ExportItemV1's own hash, a null
                    // entry adding 0, which keeps the hash in step with the ordered SequenceEqual
                    // comparison; an empty list adds nothing and so hashes like a null list.
                    if (this.Items != null)
                    foreach (var item in this.Items)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                    if (this.OriginalTimestampsEnabled != null)
                    hash = hash * 59 + this.OriginalTimestampsEnabled.GetHashCode();
                    if (this.ScopedTo != null)
                    hash = hash * 59 + this.ScopedTo.GetHashCode();
                    if (this.StatisticsEnabled != null)
                    hash = hash * 59 + this.StatisticsEnabled.GetHashCode();
                    if (this.SwapIn != null)
                    hash = hash * 59 + this.SwapIn.GetHashCode();
                    if (this.SwapOut != null)
                    hash = hash * 59 + this.SwapOut.GetHashCode();
                    if (this.TimeZone != null)
                    hash = hash * 59 + this.TimeZone.GetHashCode();
                    if (this.WorksheetLink != null)
                    hash = hash * 59 + this.WorksheetLink.GetHashCode();
                // The value depends on mutable properties, so changing one after the instance is
                // used as a dictionary key or set member leaves it filed under its old hash.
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
            // This method reports no errors, and the properties carry no validation attributes, so
            // a null Items list or an empty ExportName passes validation.
            yield break;
        }
    }

}
