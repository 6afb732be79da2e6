using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Telneria.Sdk.Model
{
    /// <summary>
    /// Datafiles csv request body
    /// </summary>
    [DataContract]
    public class DatafilesCsvBody : IEquatable<DatafilesCsvBody>, IValidatableObject
    {

        /// <summary>
        /// The multipart upload file; Must be named &#39;file&#39;
        /// </summary>
        /// <value>The multipart upload file; Must be named &#39;file&#39;</value>
        [DataMember(Name="file", EmitDefaultValue=false)]
        public byte[] File { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="DatafilesCsvBody" /> class.
        /// </summary>
        public DatafilesCsvBody()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DatafilesCsvBody" /> class.
        /// </summary>
        /// <param name="File">The multipart upload file; Must be named &#39;file&#39;.</param>
        public DatafilesCsvBody(byte[] File = null)
        {
            // Keeps the caller's array itself rather than a copy, so later writes to that array
            // change this body. With no argument File stays null, and the JSON output then leaves
            // it out.
            this.File = File;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class DatafilesCsvBody {\n");
            // A byte array appends its type name, not its bytes, so this text never shows the file
            // contents. A null File leaves the value empty.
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
            // Newtonsoft writes File as a base64 string under the name "file". Because
            // EmitDefaultValue is false, a null File is omitted.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as DatafilesCsvBody);
        }

        /// <summary>
        /// Returns true if DatafilesCsvBody instances are equal
        /// </summary>
        /// <param name="other">Instance of DatafilesCsvBody to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DatafilesCsvBody other)
        {
            if (other == null)
                return false;

            // Two bodies whose File is null count as equal. A null on only one side does not.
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
                // A null File leaves the hash at 41. Otherwise it is 41 * 59 + the array hash, so
                // 2419 plus that value, wrapping on overflow.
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
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // No property carries a validation rule, so this always yields an empty sequence and
            // every instance passes.
            yield break;
        }
    }

}
