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
    /// Request body carrying a replacement list of user groups. A null list is left out of the JSON
    /// because EmitDefaultValue is false.
    /// </summary>
    [DataContract]
    public class PutUserGroupsInputV1 : IEquatable<PutUserGroupsInputV1>, IValidatableObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="PutUserGroupsInputV1" /> class.
        /// </summary>
        public PutUserGroupsInputV1() : this((List<UserGroupWithIdInputV1>)null) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PutUserGroupsInputV1" /> class.
        /// </summary>
        /// <param name="UserGroups">UserGroups.</param>
        public PutUserGroupsInputV1(List<UserGroupWithIdInputV1> UserGroups = null) {
            // Keeps the caller's list reference as given. Later changes to that list show up in
            // this object and in its JSON.
            this.UserGroups = UserGroups;
        }

        /// <summary>
        /// Gets or Sets UserGroups
        /// </summary>
        [DataMember(Name="userGroups", EmitDefaultValue=false)]
        public List<UserGroupWithIdInputV1> UserGroups { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString() {
            var sb = new StringBuilder();
            sb.Append("class PutUserGroupsInputV1 {\n");
            // Append(object) writes the list's own ToString, which is its type name and not the
            // groups. A null list writes nothing after the label.
            sb.Append("  UserGroups: ").Append(UserGroups).Append("\n");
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
            return this.Equals(obj as PutUserGroupsInputV1);
        }

        /// <summary>
        /// Returns true if PutUserGroupsInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of PutUserGroupsInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(PutUserGroupsInputV1 other) {
            if (other == null)
                return false;

            // The lists match when both are null, when they are the same reference, or when they
            // hold equal elements in the same order. A null list and an empty list do not match.
            return 
                (
                    this.UserGroups == other.UserGroups ||
                    this.UserGroups != null &&
                    other.UserGroups != null &&
                    this.UserGroups.SequenceEqual(other.UserGroups)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            // With a null list the hash stays 41. Otherwise it is 41 * 59 = 2419 plus the list
            // object's hash, wrapping on overflow.
            unchecked { // Overflow is fine, just wrap
                int hash = 41;
                // Suitable nullity checks etc, of course :)
                if (this.UserGroups != null)
                    foreach (var item in this.UserGroups)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext) {
            // Yields no results, so every instance passes validation whatever the list holds.
            yield break;
        }
    }

}
