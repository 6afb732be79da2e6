using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Telneria.Sdk.Model
{
    /// <summary>
    /// Request body for a condition monitor's e-mail alerts. CapsuleGrouping is written as its
    /// EnumMember text ("CONDITION", "CAPSULE", "ALL"). Its numbers start at 1, so the enum's
    /// default 0 names no member.
    /// </summary>
    [DataContract]
        public class ConditionMonitorNotificationConfigurationInputV1 :  IEquatable<ConditionMonitorNotificationConfigurationInputV1>, IValidatableObject
    { 
        /// <summary>
        /// Gets or Sets CapsuleGrouping
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum CapsuleGroupingEnum
        {
            /// <summary>
            /// Enum CONDITION for value: CONDITION
            /// </summary>
            [EnumMember(Value = "CONDITION")]
            CONDITION = 1,
            /// <summary>
            /// Enum CAPSULE for value: CAPSULE
            /// </summary>
            [EnumMember(Value = "CAPSULE")]
            CAPSULE = 2,
            /// <summary>
            /// Enum ALL for value: ALL
            /// </summary>
            [EnumMember(Value = "ALL")]
            ALL = 3        }
        /// <summary>
        /// Gets or Sets CapsuleGrouping
        /// </summary>
        [DataMember(Name="capsuleGrouping", EmitDefaultValue=false)]
        public CapsuleGroupingEnum? CapsuleGrouping { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionMonitorNotificationConfigurationInputV1" /> class.
        /// </summary>
        public ConditionMonitorNotificationConfigurationInputV1() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionMonitorNotificationConfigurationInputV1" /> class.
        /// </summary>
        /// <param name="BccEmailRecipients">BccEmailRecipients.</param>
        /// <param name="CapsuleGrouping">CapsuleGrouping.</param>
        /// <param name="CapsuleProperties">CapsuleProperties.</param>
        /// <param name="CcEmailRecipients">CcEmailRecipients.</param>
        /// <param name="ContextualText">ContextualText.</param>
        /// <param name="Timezone">Timezone.</param>
        /// <param name="ToEmailRecipients">ToEmailRecipients.</param>
        public ConditionMonitorNotificationConfigurationInputV1(List<string> BccEmailRecipients = null, CapsuleGroupingEnum? CapsuleGrouping = null, List<string> CapsuleProperties = null, List<string> CcEmailRecipients = null, string ContextualText = null, string Timezone = null, List<string> ToEmailRecipients = null)
        {
            // The lists are stored as passed, not copied, so later changes the caller makes to
            // them show up in this object.
            this.BccEmailRecipients = BccEmailRecipients;
            this.CapsuleGrouping = CapsuleGrouping;
            this.CapsuleProperties = CapsuleProperties;
            this.CcEmailRecipients = CcEmailRecipients;
            this.ContextualText = ContextualText;
            this.Timezone = Timezone;
            this.ToEmailRecipients = ToEmailRecipients;
        }
        
        /// <summary>
        /// Gets or Sets BccEmailRecipients
        /// </summary>
        [DataMember(Name="bccEmailRecipients", EmitDefaultValue=false)]
        public List<string> BccEmailRecipients { get; set; }

        /// <summary>
        /// Gets or Sets CapsuleProperties
        /// </summary>
        [DataMember(Name="capsuleProperties", EmitDefaultValue=false)]
        public List<string> CapsuleProperties { get; set; }

        /// <summary>
        /// Gets or Sets CcEmailRecipients
        /// </summary>
        [DataMember(Name="ccEmailRecipients", EmitDefaultValue=false)]
        public List<string> CcEmailRecipients { get; set; }

        /// <summary>
        /// Gets or Sets ContextualText
        /// </summary>
        [DataMember(Name="contextualText", EmitDefaultValue=false)]
        public string ContextualText { get; set; }

        /// <summary>
        /// Gets or Sets Timezone
        /// </summary>
        [DataMember(Name="timezone", EmitDefaultValue=false)]
        public string Timezone { get; set; }

        /// <summary>
        /// Gets or Sets ToEmailRecipients
        /// </summary>
        [DataMember(Name="toEmailRecipients", EmitDefaultValue=false)]
        public List<string> ToEmailRecipients { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ConditionMonitorNotificationConfigurationInputV1 {\n");
            // StringBuilder.Append on a list writes the list's type name rather than its elements.
            // A null member appends nothing, leaving the line empty after the label.
            sb.Append("  BccEmailRecipients: ").Append(BccEmailRecipients).Append("\n");
            sb.Append("  CapsuleGrouping: ").Append(CapsuleGrouping).Append("\n");
            sb.Append("  CapsuleProperties: ").Append(CapsuleProperties).Append("\n");
            sb.Append("  CcEmailRecipients: ").Append(CcEmailRecipients).Append("\n");
            sb.Append("  ContextualText: ").Append(ContextualText).Append("\n");
            sb.Append("  Timezone: ").Append(Timezone).Append("\n");
            sb.Append("  ToEmailRecipients: ").Append(ToEmailRecipients).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Property names come from the DataMember attributes. EmitDefaultValue=false leaves
            // null members out of the JSON, so an unset member is absent rather than written as
            // null.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // An argument of any other type becomes null through the "as" cast and so compares
            // unequal.
            return this.Equals(obj as ConditionMonitorNotificationConfigurationInputV1);
        }

        /// <summary>
        /// Returns true if ConditionMonitorNotificationConfigurationInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of ConditionMonitorNotificationConfigurationInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ConditionMonitorNotificationConfigurationInputV1 other)
        {
            // A null argument is never equal to this instance.
            if (other == null)
                return false;

            // Each member matches when both sides are null or both hold equal values. An empty
            // list never matches a null list.
            return 
                (
                    this.BccEmailRecipients == other.BccEmailRecipients ||
                    this.BccEmailRecipients != null && other.BccEmailRecipients != null &&
                    this.BccEmailRecipients.SequenceEqual(other.BccEmailRecipients)
                ) && 
                (
                    this.CapsuleGrouping == other.CapsuleGrouping ||
                    this.CapsuleGrouping != null &&
                    this.CapsuleGrouping.Equals(other.CapsuleGrouping)
                ) && 
                (
                    this.CapsuleProperties == other.CapsuleProperties ||
                    this.CapsuleProperties != null && other.CapsuleProperties != null &&
                    this.CapsuleProperties.SequenceEqual(other.CapsuleProperties)
                ) && 
                (
                    this.CcEmailRecipients == other.CcEmailRecipients ||
                    this.CcEmailRecipients != null && other.CcEmailRecipients != null &&
                    this.CcEmailRecipients.SequenceEqual(other.CcEmailRecipients)
                ) && 
                (
                    this.ContextualText == other.ContextualText ||
                    this.ContextualText != null &&
                    this.ContextualText.Equals(other.ContextualText)
                ) && 
                (
                    this.Timezone == other.Timezone ||
                    this.Timezone != null &&
                    this.Timezone.Equals(other.Timezone)
                ) && 
                (
                    this.ToEmailRecipients == other.ToEmailRecipients ||
                    this.ToEmailRecipients != null && other.ToEmailRecipients != null &&
                    this.ToEmailRecipients.SequenceEqual(other.ToEmailRecipients)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // unchecked makes the arithmetic wrap instead of throwing, even in a build that checks
            // overflow.
            unchecked // Overflow is fine, just wrap
            {
                // Starts at 41 and folds in each non-null member as hash * 59 + memberHash, so a
                // null member adds no step. With only Timezone set and its hash 7, the result is
                // 41 * 59 + 7 = 2426.
                int hash = 41;
                if (this.BccEmailRecipients != null)
                    foreach (var item in this.BccEmailRecipients)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                    if (this.CapsuleGrouping != null)
                    hash = hash * 59 + this.CapsuleGrouping.GetHashCode();
                    if (this.CapsuleProperties != null)
                    foreach (var item in this.CapsuleProperties)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                    if (this.CcEmailRecipients != null)
                    foreach (var item in this.CcEmailRecipients)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                    if (this.ContextualText != null)
                    hash = hash * 59 + this.ContextualText.GetHashCode();
                    if (this.Timezone != null)
                    hash = hash * 59 + this.Timezone.GetHashCode();
                    if (this.ToEmailRecipients != null)
                    foreach (var item in this.ToEmailRecipients)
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
            // No rule is checked here, so every instance passes, including one with all members
            // null.
            yield break;
        }
    }
}
