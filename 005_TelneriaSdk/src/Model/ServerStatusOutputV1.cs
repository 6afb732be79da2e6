using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using SwaggerDateConverter = Telneria.Sdk.Client.SwaggerDateConverter;

namespace Telneria.Sdk.Model
{
  /// <summary>
  /// Status a server reports to a client. Because of DataContract, Newtonsoft.Json serializes only
  /// the DataMember properties, under their camel-case names. With EmitDefaultValue=false a null
  /// property is left out of the JSON. A false bool? is not its type's default, so it is still
  /// written.
  /// </summary>
  [DataContract]
  public class ServerStatusOutputV1 :  IEquatable<ServerStatusOutputV1>, IValidatableObject
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ServerStatusOutputV1" /> class with default values.
    /// </summary>
    public ServerStatusOutputV1() : this(false, null, null, null, false, null, null, null, null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ServerStatusOutputV1" /> class.
    /// </summary>
    /// <param name="AtUserLimit">True when a single user has reached the license user limit.</param>
    /// <param name="ConfigurationOptions">The subset of the options in the configuration.html when set by an administrator. (required).</param>
    /// <param name="DefaultMaxCapsuleDuration">When a capsule scalar value is not specified for an operator, this value will be used. (required).</param>
    /// <param name="DefaultMaxInterpolation">When a scalar value is not specified for the `Daily Periodic Union` operator, this value will be used. (required).</param>
    /// <param name="IsDataLabAvailable">True when there is a scalar property in the configuration options this user is allowed to see that disables Data Lab. It is possible for Data Lab to be enabled outside of the Telneria GUI, so the GUI should not disable it, but this soft notification is provided as a convenience so the GUI does not require administrator access. (required).</param>
    /// <param name="Priorities">A map from the compute-heavy job type to the priority that the server will queue the job with and when compared against jobs queued with other job types. (required).</param>
    /// <param name="ServerSpecs">The vertical scaling resources allocated by Telneria Server. (required).</param>
    /// <param name="TimeZone">The deployment's time zone. (required).</param>
    /// <param name="Version">The semantic version of Telneria Server. The full semantic version can be made by combining version, buildMajor, buildMinor, and buildPatch. The version condensed into one string appears in the display. (required).</param>
    public ServerStatusOutputV1(bool? AtUserLimit = false, List<ConfigurationOptionOutputSimpleV1> ConfigurationOptions = null, ScalarValueOutputV1 DefaultMaxCapsuleDuration = null, ScalarValueOutputV1 DefaultMaxInterpolation = null, bool? IsDataLabAvailable = false, List<PriorityV1> Priorities = null, List<ServerSpecOutputV1> ServerSpecs = null, string TimeZone = null, string Version = null)
    {
            // to ensure "AtUserLimit" is required (not null)
            if (AtUserLimit == null) {
                // A null here becomes false, so a newly constructed object always has a value. The
                // setter can still store null afterwards.
                this.AtUserLimit =false;
            } else {
                this.AtUserLimit = AtUserLimit;
            }

            // The caller's list is stored by reference, not copied. Later changes to that list
            // show up in this object, in Equals and in ToJson.
            this.ConfigurationOptions = ConfigurationOptions;

            // Null is allowed. Equals then matches only another null.
            this.DefaultMaxCapsuleDuration = DefaultMaxCapsuleDuration;

            this.DefaultMaxInterpolation = DefaultMaxInterpolation;

            // to ensure "IsDataLabAvailable" is required (not null)
            if (IsDataLabAvailable == null) {
                // Same rule as AtUserLimit: a null argument becomes false.
                this.IsDataLabAvailable =false;
            } else {
                this.IsDataLabAvailable = IsDataLabAvailable;
            }

            // Stored by reference like ConfigurationOptions, so sharing the list shares its
            // changes.
            this.Priorities = Priorities;

            // Stored by reference, as with the other lists.
            this.ServerSpecs = ServerSpecs;

            // Kept as given, and null is allowed.
            this.TimeZone = TimeZone;

            // Kept exactly as given, with no check of its format. A null is allowed and is left
            // out of the JSON.
            this.Version = Version;

    }
    
    /// <summary>
    /// True when a single user has reached the license user limit
    /// </summary>
    /// <value>True when a single user has reached the license user limit</value>
    [DataMember(Name="atUserLimit", EmitDefaultValue=false)]
    public bool? AtUserLimit { get; set; }
    /// <summary>
    /// The subset of the options in the configuration.html when set by an administrator
    /// </summary>
    /// <value>The subset of the options in the configuration.html when set by an administrator</value>
    [DataMember(Name="configurationOptions", EmitDefaultValue=false)]
    public List<ConfigurationOptionOutputSimpleV1> ConfigurationOptions { get; set; }
    /// <summary>
    /// When a capsule scalar value is not specified for an operator, this value will be used
    /// </summary>
    /// <value>When a capsule scalar value is not specified for an operator, this value will be used</value>
    [DataMember(Name="defaultMaxCapsuleDuration", EmitDefaultValue=false)]
    public ScalarValueOutputV1 DefaultMaxCapsuleDuration { get; set; }
    /// <summary>
    /// When a scalar value is not specified for the `Daily Periodic Union` operator, this value will be used
    /// </summary>
    /// <value>When a scalar value is not specified for the `Daily Periodic Union` operator, this value will be used</value>
    [DataMember(Name="defaultMaxInterpolation", EmitDefaultValue=false)]
    public ScalarValueOutputV1 DefaultMaxInterpolation { get; set; }
    /// <summary>
    /// True when there is a scalar property in the configuration options this user is allowed to see that disables Data Lab. It is possible for Data Lab to be enabled outside of the Telneria GUI, so the GUI should not disable it, but this soft notification is provided as a convenience so the GUI does not require administrator access.
    /// </summary>
    /// <value>True when there is a scalar property in the configuration options this user is allowed to see that disables Data Lab. It is possible for Data Lab to be enabled outside of the Telneria GUI, so the GUI should not disable it, but this soft notification is provided as a convenience so the GUI does not require administrator access.</value>
    [DataMember(Name="isDataLabAvailable", EmitDefaultValue=false)]
    public bool? IsDataLabAvailable { get; set; }
    /// <summary>
    /// A map from the compute-heavy job type to the priority that the server will queue the job with and when compared against jobs queued with other job types
    /// </summary>
    /// <value>A map from the compute-heavy job type to the priority that the server will queue the job with and when compared against jobs queued with other job types</value>
    [DataMember(Name="priorities", EmitDefaultValue=false)]
    public List<PriorityV1> Priorities { get; set; }
    /// <summary>
    /// The vertical scaling resources allocated by Telneria Server
    /// </summary>
    /// <value>The vertical scaling resources allocated by Telneria Server</value>
    [DataMember(Name="serverSpecs", EmitDefaultValue=false)]
    public List<ServerSpecOutputV1> ServerSpecs { get; set; }
    /// <summary>
    /// The deployment&#x27;s time zone
    /// </summary>
    /// <value>The deployment&#x27;s time zone</value>
    [DataMember(Name="timeZone", EmitDefaultValue=false)]
    public string TimeZone { get; set; }
    /// <summary>
    /// The semantic version of Telneria Server. The full semantic version can be made by combining version, buildMajor, buildMinor, and buildPatch. The version condensed into one string appears in the display.
    /// </summary>
    /// <value>The semantic version of Telneria Server. The full semantic version can be made by combining version, buildMajor, buildMinor, and buildPatch. The version condensed into one string appears in the display.</value>
    [DataMember(Name="version", EmitDefaultValue=false)]
    public string Version { get; set; }
    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
      var sb = new StringBuilder();
      // Each property goes on its own "  Name: value" line inside "class ServerStatusOutputV1 {
      // ... }". The text is for reading, not for parsing back.
      sb.Append("class ServerStatusOutputV1 {\n");
      // A null bool? appends nothing. True or false prints as "True" or "False".
      sb.Append("  AtUserLimit: ").Append(AtUserLimit).Append("\n");
      // A List appends as its type name, not its elements. A null property appends nothing,
      // leaving only the label.
      sb.Append("  ConfigurationOptions: ").Append(ConfigurationOptions).Append("\n");
      sb.Append("  DefaultMaxCapsuleDuration: ").Append(DefaultMaxCapsuleDuration).Append("\n");
      sb.Append("  DefaultMaxInterpolation: ").Append(DefaultMaxInterpolation).Append("\n");
      sb.Append("  IsDataLabAvailable: ").Append(IsDataLabAvailable).Append("\n");
      sb.Append("  Priorities: ").Append(Priorities).Append("\n");
      sb.Append("  ServerSpecs: ").Append(ServerSpecs).Append("\n");
      sb.Append("  TimeZone: ").Append(TimeZone).Append("\n");
      sb.Append("  Version: ").Append(Version).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  
    /// <summary>
    /// Returns the JSON string presentation of the object
    /// </summary>
    /// <returns>JSON string presentation of the object</returns>
    public string ToJson()
    {
      // Uses the DataMember names and omits null properties, so the JSON keys differ from the C#
      // names, e.g. "atUserLimit".
      return JsonConvert.SerializeObject(this, Formatting.Indented);
    }

    /// <summary>
    /// Returns true if objects are equal
    /// </summary>
    /// <param name="obj">Object to be compared</param>
    /// <returns>Boolean</returns>
    public override bool Equals(object obj)
    {
      // The "as" cast turns a null or a different type into null, which the typed overload
      // rejects.
      return this.Equals(obj as ServerStatusOutputV1);
    }

    /// <summary>
    /// Returns true if ServerStatusOutputV1 instances are equal
    /// </summary>
    /// <param name="other">Instance of ServerStatusOutputV1 to be compared</param>
    /// <returns>Boolean</returns>
    public bool Equals(ServerStatusOutputV1 other)
    {
      // Also reached from Equals(object) when the argument is not a ServerStatusOutputV1, because
      // the "as" cast then gives null.
      if (other == null)
        return false;

      // Each group is true when both sides are the same reference, or both null, or equal in
      // value. The lists compare element by element in order, so the same items in another order
      // are not equal.
      return 
          (
              this.AtUserLimit == other.AtUserLimit ||
              this.AtUserLimit != null &&
              this.AtUserLimit.Equals(other.AtUserLimit)
          ) && 
          (
              this.ConfigurationOptions == other.ConfigurationOptions ||
              this.ConfigurationOptions != null && other.ConfigurationOptions != null &&
              this.ConfigurationOptions.SequenceEqual(other.ConfigurationOptions)
          ) && 
          (
              this.DefaultMaxCapsuleDuration == other.DefaultMaxCapsuleDuration ||
              this.DefaultMaxCapsuleDuration != null &&
              this.DefaultMaxCapsuleDuration.Equals(other.DefaultMaxCapsuleDuration)
          ) && 
          (
              this.DefaultMaxInterpolation == other.DefaultMaxInterpolation ||
              this.DefaultMaxInterpolation != null &&
              this.DefaultMaxInterpolation.Equals(other.DefaultMaxInterpolation)
          ) && 
          (
              this.IsDataLabAvailable == other.IsDataLabAvailable ||
              this.IsDataLabAvailable != null &&
              this.IsDataLabAvailable.Equals(other.IsDataLabAvailable)
          ) && 
          (
              this.Priorities == other.Priorities ||
              this.Priorities != null && other.Priorities != null &&
              this.Priorities.SequenceEqual(other.Priorities)
          ) && 
          (
              this.ServerSpecs == other.ServerSpecs ||
              this.ServerSpecs != null && other.ServerSpecs != null &&
              this.ServerSpecs.SequenceEqual(other.ServerSpecs)
          ) && 
          (
              this.TimeZone == other.TimeZone ||
              this.TimeZone != null &&
              this.TimeZone.Equals(other.TimeZone)
          ) && 
          (
              this.Version == other.Version ||
              this.Version != null &&
              this.Version.Equals(other.Version)
          );
    }

    /// <summary>
    /// Gets the hash code
    /// </summary>
    /// <returns>Hash code</returns>
    public override int GetHashCode()
    {
        // The repeated multiply by 59 soon passes int.MaxValue. Unchecked makes it wrap instead of
        // throwing, even when the build enables overflow checking.
        unchecked // Overflow is fine, just wrap
        {
          // Seed 41 and multiplier 59 fold each non-null field into the hash in declaration order.
          // For example, with only AtUserLimit set to false, the hash is 41 * 59 +
          // false.GetHashCode(), which is 41 * 59 + 0 = 2419. A null field adds no step, so it
          // changes nothing.
          int hash = 41;
          if (this.AtUserLimit != null)
            hash = hash * 59 + this.AtUserLimit.GetHashCode();
          if (this.ConfigurationOptions != null)
            foreach (var item in this.ConfigurationOptions)
              hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
          if (this.DefaultMaxCapsuleDuration != null)
            hash = hash * 59 + this.DefaultMaxCapsuleDuration.GetHashCode();
          if (this.DefaultMaxInterpolation != null)
            hash = hash * 59 + this.DefaultMaxInterpolation.GetHashCode();
          if (this.IsDataLabAvailable != null)
            hash = hash * 59 + this.IsDataLabAvailable.GetHashCode();
          if (this.Priorities != null)
            foreach (var item in this.Priorities)
              hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
          if (this.ServerSpecs != null)
            foreach (var item in this.ServerSpecs)
              hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
          if (this.TimeZone != null)
            hash = hash * 59 + this.TimeZone.GetHashCode();
          if (this.Version != null)
            hash = hash * 59 + this.Version.GetHashCode();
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
      // Returns an empty sequence, so DataAnnotations validation of this type always reports no
      // errors.
      yield break;
    }
  }

}
