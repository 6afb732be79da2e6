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
    /// Credentials to log in with, and the provider that checks them.
    /// </summary>
    [DataContract]
    public class AuthInputV1 : IEquatable<AuthInputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets AuthProviderClass
        /// </summary>
        [DataMember(Name="authProviderClass", EmitDefaultValue=false)]
        public string AuthProviderClass { get; set; }

        /// <summary>
        /// Gets or Sets AuthProviderId
        /// </summary>
        [DataMember(Name="authProviderId", EmitDefaultValue=false)]
        public string AuthProviderId { get; set; }

        /// <summary>
        /// Gets or Sets Password
        /// </summary>
        [DataMember(Name="password", EmitDefaultValue=false)]
        public string Password { get; set; }

        /// <summary>
        /// Gets or Sets Username
        /// </summary>
        [DataMember(Name="username", EmitDefaultValue=false)]
        public string Username { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthInputV1" /> class.
        /// </summary>
        public AuthInputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthInputV1" /> class.
        /// </summary>
        /// <param name="AuthProviderClass">AuthProviderClass.</param>
        /// <param name="AuthProviderId">AuthProviderId.</param>
        /// <param name="Password">Password.</param>
        /// <param name="Username">Username.</param>
        public AuthInputV1(string AuthProviderClass = null, string AuthProviderId = null, string Password = null, string Username = null)
        {
            this.AuthProviderClass = AuthProviderClass;
            this.AuthProviderId = AuthProviderId;
            this.Password = Password;
            this.Username = Username;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class AuthInputV1 {\n");
            sb.Append("  AuthProviderClass: ").Append(AuthProviderClass).Append("\n");
            sb.Append("  AuthProviderId: ").Append(AuthProviderId).Append("\n");
            sb.Append("  Password: ").Append(Password).Append("\n");
            sb.Append("  Username: ").Append(Username).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as AuthInputV1);
        }

        /// <summary>
        /// Returns true if AuthInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of AuthInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(AuthInputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.AuthProviderClass == other.AuthProviderClass ||
                    this.AuthProviderClass != null &&
                    this.AuthProviderClass.Equals(other.AuthProviderClass)
                ) && 
                (
                    this.AuthProviderId == other.AuthProviderId ||
                    this.AuthProviderId != null &&
                    this.AuthProviderId.Equals(other.AuthProviderId)
                ) && 
                (
                    this.Password == other.Password ||
                    this.Password != null &&
                    this.Password.Equals(other.Password)
                ) && 
                (
                    this.Username == other.Username ||
                    this.Username != null &&
                    this.Username.Equals(other.Username)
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
                int hash = 41;
                if (this.AuthProviderClass != null)
                    hash = hash * 59 + this.AuthProviderClass.GetHashCode();
                if (this.AuthProviderId != null)
                    hash = hash * 59 + this.AuthProviderId.GetHashCode();
                if (this.Password != null)
                    hash = hash * 59 + this.Password.GetHashCode();
                if (this.Username != null)
                    hash = hash * 59 + this.Username.GetHashCode();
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
            yield break;
        }
    }

}
