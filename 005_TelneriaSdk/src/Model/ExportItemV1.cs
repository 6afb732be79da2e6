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
    public partial class ExportItemV1 :  IEquatable<ExportItemV1>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportItemV1" /> class.
        /// </summary>
        public ExportItemV1() : this(null, null, null, null)
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportItemV1" /> class.
        /// </summary>
        /// <param name="End">End.</param>
        /// <param name="Id">Id.</param>
        /// <param name="Name">Name.</param>
        /// <param name="Start">Start.</param>
        public ExportItemV1(string End = null, string Id = null, string Name = null, string Start = null)
        {
            // All four values are stored as given, with no parsing or range check here. Start and
            // End stay text, and a null is kept as null.
            this.End = End;
            this.Id = Id;
            this.Name = Name;
            this.Start = Start;
        }
        
        /// <summary>
        /// Gets or Sets End
        /// </summary>
        [DataMember(Name="end", EmitDefaultValue=false)]
        public string End { get; set; }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets Start
        /// </summary>
        [DataMember(Name="start", EmitDefaultValue=false)]
        public string Start { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Null members print as an empty value after their label.
            var sb = new StringBuilder();
            sb.Append("class ExportItemV1 {\n");
            sb.Append("  End: ").Append(End).Append("\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  Start: ").Append(Start).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Only the four [DataMember] properties are written, under lower-case names. Any that
            // are null are left out.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // Any non-ExportItemV1 argument, including null, becomes null here and compares
            // unequal.
            return this.Equals(obj as ExportItemV1);
        }

        /// <summary>
        /// Returns true if ExportItemV1 instances are equal
        /// </summary>
		/// <param name="other">Instance of ExportItemV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ExportItemV1 other)
        {
            // A null other is never equal.
            if (other == null)
                return false;

            // All four strings must match, with null equal only to null and text compared
            // ordinally and case-sensitively. The parent request relies on this for its Items
            // SequenceEqual.
            return 
                (
                    this.End == other.End ||
                    this.End != null &&
                    this.End.Equals(other.End)
                ) && 
                (
                    this.Id == other.Id ||
                    this.Id != null &&
                    this.Id.Equals(other.Id)
                ) && 
                (
                    this.Name == other.Name ||
                    this.Name != null &&
                    this.Name.Equals(other.Name)
                ) && 
                (
                    this.Start == other.Start ||
                    this.Start != null &&
                    this.Start.Equals(other.Start)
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
                // Fields fold in the order End, Id, Name, Start, and null ones are skipped. An
                // item with only Id set hashes to 41*59 + Id.GetHashCode() = 2419 plus that string
                // hash. Equal items always give equal hashes.
                int hash = 41;
                    if (this.End != null)
                    hash = hash * 59 + this.End.GetHashCode();
                    if (this.Id != null)
                    hash = hash * 59 + this.Id.GetHashCode();
                    if (this.Name != null)
                    hash = hash * 59 + this.Name.GetHashCode();
                    if (this.Start != null)
                    hash = hash * 59 + this.Start.GetHashCode();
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
            // This method yields an empty sequence, so it never reports a problem for an item.
            yield break;
        }
    }

}
