using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace Telneria.Sdk.Model
{
    /// <summary>
    /// Serialized under the single key "file"; a null File is left out, so the body then serializes
    /// to an empty object. Newtonsoft writes a byte array as a base64 string.
    /// </summary>
    [DataContract]
    public class SystemLicenseBody : IEquatable<SystemLicenseBody>, IValidatableObject
    { 
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemLicenseBody" /> class.
        /// </summary>
        public SystemLicenseBody()
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemLicenseBody" /> class.
        /// </summary>
        /// <param name="File">File.</param>
        public SystemLicenseBody(byte[] File = null)
        {
            // The array reference is stored as passed, not copied, so later writes to the caller's
            // array show up in this body.
            this.File = File;
        }

        /// <summary>
        /// Gets or Sets File
        /// </summary>
        [DataMember(Name="file", EmitDefaultValue=false)]
        public byte[] File { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class SystemLicenseBody {\n");
            sb.Append("  File: ").Append(File).Append("\n");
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
            return this.Equals(obj as SystemLicenseBody);
        }

        /// <summary>
        /// Returns true if SystemLicenseBody instances are equal
        /// </summary>
        /// <param name="other">Instance of SystemLicenseBody to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SystemLicenseBody other)
        {
            // Any instance is unequal to null; this check also keeps the property read below from
            // throwing.
            if (other == null)
                return false;

            return 
                (
                    this.File == other.File ||
                    this.File != null &&
                    this.File.Equals(other.File)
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
                // Same seed and multiplier as SyncProgressOutputV1; with File null the hash is
                // just 41.
                int hash = 41;
                    if (this.File != null)
                    hash = hash * 59 + this.File.GetHashCode();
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
            // No rule is checked, so a null or empty File passes validation.
            yield break;
        }
    }

}
