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
    /// Status summary of one datasource as returned by the server. Fields are mapped to camelCase
    /// JSON names through DataMember. Every field is nullable, and with EmitDefaultValue=false a
    /// null field is left out of the JSON. A bool? field set to false is still written, because the
    /// default of a nullable is null, not false.
    /// </summary>
    [DataContract]
    public class DatasourceSummaryStatusOutputV1 :  IEquatable<DatasourceSummaryStatusOutputV1>, IValidatableObject
    { 

      
        /// <summary>
        /// Gets or Sets SyncStatus
        /// </summary>
        /// <value>Gets or Sets SyncStatus</value>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum SyncStatusEnum
        {
            
            /// <summary>
            /// Enum ARCHIVINGDELETEDITEMSEnum for SYNC_ARCHIVING_DELETED_ITEMS
            /// </summary>
            [EnumMember(Value = "SYNC_ARCHIVING_DELETED_ITEMS")]
            ARCHIVINGDELETEDITEMS = 1,
            
            /// <summary>
            /// Enum INPROGRESSEnum for SYNC_IN_PROGRESS
            /// </summary>
            [EnumMember(Value = "SYNC_IN_PROGRESS")]
            INPROGRESS = 2,
            
            /// <summary>
            /// Enum INITIALIZINGEnum for SYNC_INITIALIZING
            /// </summary>
            [EnumMember(Value = "SYNC_INITIALIZING")]
            INITIALIZING = 3,
            
            /// <summary>
            /// Enum SUCCESSEnum for SYNC_SUCCESS
            /// </summary>
            [EnumMember(Value = "SYNC_SUCCESS")]
            SUCCESS = 4,
            
            /// <summary>
            /// Enum COMPLETEEnum for SYNC_COMPLETE
            /// </summary>
            [EnumMember(Value = "SYNC_COMPLETE")]
            COMPLETE = 5,
            
            /// <summary>
            /// Enum FAILEDEnum for SYNC_FAILED
            /// </summary>
            [EnumMember(Value = "SYNC_FAILED")]
            FAILED = 6,
            
            /// <summary>
            /// Enum UNKNOWNEnum for SYNC_UNKNOWN
            /// </summary>
            [EnumMember(Value = "SYNC_UNKNOWN")]
            UNKNOWN = 7
        }

        
        /// <summary>
        /// Gets or Sets SyncStatus
        /// </summary>
        [DataMember(Name="syncStatus", EmitDefaultValue=false)]
        public SyncStatusEnum? SyncStatus { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceSummaryStatusOutputV1" /> class.
        /// </summary>
        public DatasourceSummaryStatusOutputV1() : this(false, default(long?), false, default(List<ConnectionStatusOutputV1>), default(int?), default(string), default(long?), default(int?), default(string), default(string), default(string), default(string), false, default(bool?), default(string), default(string), false, default(string), default(long?), default(SyncProgressOutputV1), default(SyncStatusEnum?), default(int?))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceSummaryStatusOutputV1" /> class.
        /// </summary>
        /// <param name="AllowRequests">If True, indicates that the datasource is accepting incoming connection requests.  (default to false).</param>
        /// <param name="AverageIndexingDuration">Estimated length (in microseconds) of time that full indexing is expected to take..</param>
        /// <param name="CacheEnabled">If True, indicates that Telneria will cache data for this Datasource..</param>
        /// <param name="Connections">Connections for the datasource..</param>
        /// <param name="ConnectionsConnectedCount">Number of connections that are currently connected..</param>
        /// <param name="CurrentIndexAt">When a sync started indexing..</param>
        /// <param name="CurrentIndexingDuration">Total microseconds accumulated for current indexing over all of its stages. If not indexing, 0..</param>
        /// <param name="CurrentIndexingPercentage">Percentage of the total indexing which has currently progressed..</param>
        /// <param name="CurrentIndexingStartedAt">Date/time of when current indexing began.  May be null if indexing is not in progress..</param>
        /// <param name="DatasourceClass">Name of the class of datasource..</param>
        /// <param name="DatasourceId">ID of the datasource..</param>
        /// <param name="Id">ID of this connection..</param>
        /// <param name="IndexingScheduleSupported">Whether a manual scheduled index is supported by the Datasource..</param>
        /// <param name="LocalDatasource">If True, indicates that the datasource in question runs locally on the Telneria instance..</param>
        /// <param name="Name">Name of this Datasource or Connection..</param>
        /// <param name="NextScheduledIndexAt">Date/time of next scheduled index for this datasource.  Will be null if no schedule..</param>
        /// <param name="Placeholder">Whether this one is a placeholder..</param>
        /// <param name="PreviousIndexAt">Date/time of last (successful or unsuccsessful) indexing operation..</param>
        /// <param name="RemainingIndexingDuration">Estimated length (in microseconds) of time that remains until current indexing is complete..</param>
        /// <param name="SyncProgress">SyncProgress.</param>
        /// <param name="SyncStatus">SyncStatus.</param>
        /// <param name="TotalConnectionsCount">Total number of connections..</param>
        public DatasourceSummaryStatusOutputV1(bool? AllowRequests = false, long? AverageIndexingDuration = default(long?), bool? CacheEnabled = false, List<ConnectionStatusOutputV1> Connections = default(List<ConnectionStatusOutputV1>), int? ConnectionsConnectedCount = default(int?), string CurrentIndexAt = default(string), long? CurrentIndexingDuration = default(long?), int? CurrentIndexingPercentage = default(int?), string CurrentIndexingStartedAt = default(string), string DatasourceClass = default(string), string DatasourceId = default(string), string Id = default(string), bool? IndexingScheduleSupported = false, bool? LocalDatasource = default(bool?), string Name = default(string), string NextScheduledIndexAt = default(string), bool? Placeholder = false, string PreviousIndexAt = default(string), long? RemainingIndexingDuration = default(long?), SyncProgressOutputV1 SyncProgress = default(SyncProgressOutputV1), SyncStatusEnum? SyncStatus = default(SyncStatusEnum?), int? TotalConnectionsCount = default(int?))
        {
            // use default value if no "AllowRequests" provided
            if (AllowRequests == null)
            {
                // A null argument is replaced with false, so this flag is never null straight
                // after construction. The setter can still assign null later. The parameterless
                // constructor passes false here too, so when Newtonsoft.Json builds the object
                // that way, a missing "allowRequests" key leaves the value false rather than null.
                this.AllowRequests = false;
            }
            else
            {
                // Any non-null value, true or false, is kept as given.
                this.AllowRequests = AllowRequests;
            }
            // No unit conversion is done. By its description the value is in microseconds, so 90
            // seconds arrives as 90000000.
            this.AverageIndexingDuration = AverageIndexingDuration;
            // use default value if no "CacheEnabled" provided
            if (CacheEnabled == null)
            {
                // Same null-to-false rule as AllowRequests. A missing "cacheEnabled" key therefore
                // reads back as false, not as unknown.
                this.CacheEnabled = false;
            }
            else
            {
                this.CacheEnabled = CacheEnabled;
            }
            // The list reference is stored, not copied, so later changes to the caller's list show
            // up in this object. A null list stays null and is left out of the JSON.
            this.Connections = Connections;
            // The count is taken as sent and is not checked against TotalConnectionsCount or
            // against the size of Connections.
            this.ConnectionsConnectedCount = ConnectionsConnectedCount;
            // Timestamps are kept as raw strings and never parsed. The same instant written in two
            // formats is therefore a different value for Equals.
            this.CurrentIndexAt = CurrentIndexAt;
            this.CurrentIndexingDuration = CurrentIndexingDuration;
            // No range is enforced, so values below 0 or above 100 are stored unchanged.
            this.CurrentIndexingPercentage = CurrentIndexingPercentage;
            this.CurrentIndexingStartedAt = CurrentIndexingStartedAt;
            this.DatasourceClass = DatasourceClass;
            this.DatasourceId = DatasourceId;
            this.Id = Id;
            // use default value if no "IndexingScheduleSupported" provided
            if (IndexingScheduleSupported == null)
            {
                // Same null-to-false rule as AllowRequests.
                this.IndexingScheduleSupported = false;
            }
            else
            {
                this.IndexingScheduleSupported = IndexingScheduleSupported;
            }
            // Unlike the four flags with defaults, this flag keeps null when it is not given. A
            // missing "localDatasource" key stays distinguishable from false.
            this.LocalDatasource = LocalDatasource;
            this.Name = Name;
            this.NextScheduledIndexAt = NextScheduledIndexAt;
            // use default value if no "Placeholder" provided
            if (Placeholder == null)
            {
                // Same null-to-false rule as AllowRequests.
                this.Placeholder = false;
            }
            else
            {
                this.Placeholder = Placeholder;
            }
            this.PreviousIndexAt = PreviousIndexAt;
            // Stored as sent in the same unit as AverageIndexingDuration. Nothing ties it to
            // CurrentIndexingDuration or CurrentIndexingPercentage.
            this.RemainingIndexingDuration = RemainingIndexingDuration;
            this.SyncProgress = SyncProgress;
            // Null means no status was sent. Because the enum values start at 1,
            // default(SyncStatusEnum) is 0 and names no member. StringEnumConverter writes the
            // EnumMember text, such as "SYNC_IN_PROGRESS", and fails when reading a string that
            // matches no member.
            this.SyncStatus = SyncStatus;
            this.TotalConnectionsCount = TotalConnectionsCount;
        }
        
        /// <summary>
        /// If True, indicates that the datasource is accepting incoming connection requests.
        /// </summary>
        /// <value>If True, indicates that the datasource is accepting incoming connection requests.</value>
        [DataMember(Name="allowRequests", EmitDefaultValue=false)]
        public bool? AllowRequests { get; set; }

        /// <summary>
        /// Estimated length (in microseconds) of time that full indexing is expected to take.
        /// </summary>
        /// <value>Estimated length (in microseconds) of time that full indexing is expected to take.</value>
        [DataMember(Name="averageIndexingDuration", EmitDefaultValue=false)]
        public long? AverageIndexingDuration { get; set; }

        /// <summary>
        /// If True, indicates that Telneria will cache data for this Datasource.
        /// </summary>
        /// <value>If True, indicates that Telneria will cache data for this Datasource.</value>
        [DataMember(Name="cacheEnabled", EmitDefaultValue=false)]
        public bool? CacheEnabled { get; set; }

        /// <summary>
        /// Connections for the datasource.
        /// </summary>
        /// <value>Connections for the datasource.</value>
        [DataMember(Name="connections", EmitDefaultValue=false)]
        public List<ConnectionStatusOutputV1> Connections { get; set; }

        /// <summary>
        /// Number of connections that are currently connected.
        /// </summary>
        /// <value>Number of connections that are currently connected.</value>
        [DataMember(Name="connectionsConnectedCount", EmitDefaultValue=false)]
        public int? ConnectionsConnectedCount { get; set; }

        /// <summary>
        /// When a sync started indexing.
        /// </summary>
        /// <value>When a sync started indexing.</value>
        [DataMember(Name="currentIndexAt", EmitDefaultValue=false)]
        public string CurrentIndexAt { get; set; }

        /// <summary>
        /// Total microseconds accumulated for current indexing over all of its stages. If not indexing, 0.
        /// </summary>
        /// <value>Total microseconds accumulated for current indexing over all of its stages. If not indexing, 0.</value>
        [DataMember(Name="currentIndexingDuration", EmitDefaultValue=false)]
        public long? CurrentIndexingDuration { get; set; }

        /// <summary>
        /// Percentage of the total indexing which has currently progressed.
        /// </summary>
        /// <value>Percentage of the total indexing which has currently progressed.</value>
        [DataMember(Name="currentIndexingPercentage", EmitDefaultValue=false)]
        public int? CurrentIndexingPercentage { get; set; }

        /// <summary>
        /// Date/time of when current indexing began.  May be null if indexing is not in progress.
        /// </summary>
        /// <value>Date/time of when current indexing began.  May be null if indexing is not in progress.</value>
        [DataMember(Name="currentIndexingStartedAt", EmitDefaultValue=false)]
        public string CurrentIndexingStartedAt { get; set; }

        /// <summary>
        /// Name of the class of datasource.
        /// </summary>
        /// <value>Name of the class of datasource.</value>
        [DataMember(Name="datasourceClass", EmitDefaultValue=false)]
        public string DatasourceClass { get; set; }

        /// <summary>
        /// ID of the datasource.
        /// </summary>
        /// <value>ID of the datasource.</value>
        [DataMember(Name="datasourceId", EmitDefaultValue=false)]
        public string DatasourceId { get; set; }

        /// <summary>
        /// ID of this connection.
        /// </summary>
        /// <value>ID of this connection.</value>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public string Id { get; set; }

        /// <summary>
        /// Whether a manual scheduled index is supported by the Datasource.
        /// </summary>
        /// <value>Whether a manual scheduled index is supported by the Datasource.</value>
        [DataMember(Name="indexingScheduleSupported", EmitDefaultValue=false)]
        public bool? IndexingScheduleSupported { get; set; }

        /// <summary>
        /// If True, indicates that the datasource in question runs locally on the Telneria instance.
        /// </summary>
        /// <value>If True, indicates that the datasource in question runs locally on the Telneria instance.</value>
        [DataMember(Name="localDatasource", EmitDefaultValue=false)]
        public bool? LocalDatasource { get; set; }

        /// <summary>
        /// Name of this Datasource or Connection.
        /// </summary>
        /// <value>Name of this Datasource or Connection.</value>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Date/time of next scheduled index for this datasource.  Will be null if no schedule.
        /// </summary>
        /// <value>Date/time of next scheduled index for this datasource.  Will be null if no schedule.</value>
        [DataMember(Name="nextScheduledIndexAt", EmitDefaultValue=false)]
        public string NextScheduledIndexAt { get; set; }

        /// <summary>
        /// Whether this one is a placeholder.
        /// </summary>
        /// <value>Whether this one is a placeholder.</value>
        [DataMember(Name="placeholder", EmitDefaultValue=false)]
        public bool? Placeholder { get; set; }

        /// <summary>
        /// Date/time of last (successful or unsuccsessful) indexing operation.
        /// </summary>
        /// <value>Date/time of last (successful or unsuccsessful) indexing operation.</value>
        [DataMember(Name="previousIndexAt", EmitDefaultValue=false)]
        public string PreviousIndexAt { get; set; }

        /// <summary>
        /// Estimated length (in microseconds) of time that remains until current indexing is complete.
        /// </summary>
        /// <value>Estimated length (in microseconds) of time that remains until current indexing is complete.</value>
        [DataMember(Name="remainingIndexingDuration", EmitDefaultValue=false)]
        public long? RemainingIndexingDuration { get; set; }

        /// <summary>
        /// Gets or Sets SyncProgress
        /// </summary>
        [DataMember(Name="syncProgress", EmitDefaultValue=false)]
        public SyncProgressOutputV1 SyncProgress { get; set; }

        /// <summary>
        /// Total number of connections.
        /// </summary>
        /// <value>Total number of connections.</value>
        [DataMember(Name="totalConnectionsCount", EmitDefaultValue=false)]
        public int? TotalConnectionsCount { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Debug text with one field per line. It is not JSON and is not meant to be parsed
            // back.
            var sb = new StringBuilder();
            sb.Append("class DatasourceSummaryStatusOutputV1 {\n");
            // A null nullable appends nothing, so an unset flag prints as "AllowRequests: " with
            // an empty value. A set flag prints as True or False.
            sb.Append("  AllowRequests: ").Append(AllowRequests).Append("\n");
            sb.Append("  AverageIndexingDuration: ").Append(AverageIndexingDuration).Append("\n");
            sb.Append("  CacheEnabled: ").Append(CacheEnabled).Append("\n");
            // List<T>.ToString gives the type name, so this line shows that a list is present, not
            // its elements.
            sb.Append("  Connections: ").Append(Connections).Append("\n");
            sb.Append("  ConnectionsConnectedCount: ").Append(ConnectionsConnectedCount).Append("\n");
            sb.Append("  CurrentIndexAt: ").Append(CurrentIndexAt).Append("\n");
            sb.Append("  CurrentIndexingDuration: ").Append(CurrentIndexingDuration).Append("\n");
            sb.Append("  CurrentIndexingPercentage: ").Append(CurrentIndexingPercentage).Append("\n");
            sb.Append("  CurrentIndexingStartedAt: ").Append(CurrentIndexingStartedAt).Append("\n");
            sb.Append("  DatasourceClass: ").Append(DatasourceClass).Append("\n");
            sb.Append("  DatasourceId: ").Append(DatasourceId).Append("\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  IndexingScheduleSupported: ").Append(IndexingScheduleSupported).Append("\n");
            sb.Append("  LocalDatasource: ").Append(LocalDatasource).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  NextScheduledIndexAt: ").Append(NextScheduledIndexAt).Append("\n");
            sb.Append("  Placeholder: ").Append(Placeholder).Append("\n");
            sb.Append("  PreviousIndexAt: ").Append(PreviousIndexAt).Append("\n");
            sb.Append("  RemainingIndexingDuration: ").Append(RemainingIndexingDuration).Append("\n");
            // This uses SyncProgressOutputV1's own ToString. Its multi-line output is inserted
            // here without extra indentation.
            sb.Append("  SyncProgress: ").Append(SyncProgress).Append("\n");
            // This prints the C# member name, for example INPROGRESS. It differs from the wire
            // text SYNC_IN_PROGRESS that ToJson writes.
            sb.Append("  SyncStatus: ").Append(SyncStatus).Append("\n");
            sb.Append("  TotalConnectionsCount: ").Append(TotalConnectionsCount).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // The output is indented JSON. Null fields are omitted because of
            // EmitDefaultValue=false, and SyncStatus is written as its EnumMember string.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // The as cast yields null for any other type, and the typed overload returns false for
            // null.
            return this.Equals(obj as DatasourceSummaryStatusOutputV1);
        }

        /// <summary>
        /// Returns true if DatasourceSummaryStatusOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of DatasourceSummaryStatusOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DatasourceSummaryStatusOutputV1 other)
        {
            // There is no == operator overload, so this is a reference null check.
            if (other == null)
                return false;

            // Fields are compared one by one and the first mismatch stops the chain. The first
            // clause of each pair treats two nulls as equal. Strings compare ordinally and
            // case-sensitively, so "Abc" and "abc" differ.
            return 
                (
                    this.AllowRequests == other.AllowRequests ||
                    this.AllowRequests != null &&
                    this.AllowRequests.Equals(other.AllowRequests)
                ) && 
                (
                    this.AverageIndexingDuration == other.AverageIndexingDuration ||
                    this.AverageIndexingDuration != null &&
                    this.AverageIndexingDuration.Equals(other.AverageIndexingDuration)
                ) && 
                (
                    this.CacheEnabled == other.CacheEnabled ||
                    this.CacheEnabled != null &&
                    this.CacheEnabled.Equals(other.CacheEnabled)
                ) && 
                (
                    this.Connections == other.Connections ||
                    this.Connections != null &&
                    other.Connections != null &&
                    this.Connections.SequenceEqual(other.Connections)
                ) && 
                (
                    this.ConnectionsConnectedCount == other.ConnectionsConnectedCount ||
                    this.ConnectionsConnectedCount != null &&
                    this.ConnectionsConnectedCount.Equals(other.ConnectionsConnectedCount)
                ) && 
                (
                    this.CurrentIndexAt == other.CurrentIndexAt ||
                    this.CurrentIndexAt != null &&
                    this.CurrentIndexAt.Equals(other.CurrentIndexAt)
                ) && 
                (
                    this.CurrentIndexingDuration == other.CurrentIndexingDuration ||
                    this.CurrentIndexingDuration != null &&
                    this.CurrentIndexingDuration.Equals(other.CurrentIndexingDuration)
                ) && 
                (
                    this.CurrentIndexingPercentage == other.CurrentIndexingPercentage ||
                    this.CurrentIndexingPercentage != null &&
                    this.CurrentIndexingPercentage.Equals(other.CurrentIndexingPercentage)
                ) && 
                (
                    this.CurrentIndexingStartedAt == other.CurrentIndexingStartedAt ||
                    this.CurrentIndexingStartedAt != null &&
                    this.CurrentIndexingStartedAt.Equals(other.CurrentIndexingStartedAt)
                ) && 
                (
                    this.DatasourceClass == other.DatasourceClass ||
                    this.DatasourceClass != null &&
                    this.DatasourceClass.Equals(other.DatasourceClass)
                ) && 
                (
                    this.DatasourceId == other.DatasourceId ||
                    this.DatasourceId != null &&
                    this.DatasourceId.Equals(other.DatasourceId)
                ) && 
                (
                    this.Id == other.Id ||
                    this.Id != null &&
                    this.Id.Equals(other.Id)
                ) && 
                (
                    this.IndexingScheduleSupported == other.IndexingScheduleSupported ||
                    this.IndexingScheduleSupported != null &&
                    this.IndexingScheduleSupported.Equals(other.IndexingScheduleSupported)
                ) && 
                (
                    this.LocalDatasource == other.LocalDatasource ||
                    this.LocalDatasource != null &&
                    this.LocalDatasource.Equals(other.LocalDatasource)
                ) && 
                (
                    this.Name == other.Name ||
                    this.Name != null &&
                    this.Name.Equals(other.Name)
                ) && 
                (
                    this.NextScheduledIndexAt == other.NextScheduledIndexAt ||
                    this.NextScheduledIndexAt != null &&
                    this.NextScheduledIndexAt.Equals(other.NextScheduledIndexAt)
                ) && 
                (
                    this.Placeholder == other.Placeholder ||
                    this.Placeholder != null &&
                    this.Placeholder.Equals(other.Placeholder)
                ) && 
                (
                    this.PreviousIndexAt == other.PreviousIndexAt ||
                    this.PreviousIndexAt != null &&
                    this.PreviousIndexAt.Equals(other.PreviousIndexAt)
                ) && 
                (
                    this.RemainingIndexingDuration == other.RemainingIndexingDuration ||
                    this.RemainingIndexingDuration != null &&
                    this.RemainingIndexingDuration.Equals(other.RemainingIndexingDuration)
                ) && 
                (
                    this.SyncProgress == other.SyncProgress ||
                    this.SyncProgress != null &&
                    this.SyncProgress.Equals(other.SyncProgress)
                ) && 
                (
                    this.SyncStatus == other.SyncStatus ||
                    this.SyncStatus != null &&
                    this.SyncStatus.Equals(other.SyncStatus)
                ) && 
                (
                    this.TotalConnectionsCount == other.TotalConnectionsCount ||
                    this.TotalConnectionsCount != null &&
                    this.TotalConnectionsCount.Equals(other.TotalConnectionsCount)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The unchecked block lets the repeated multiply-and-add wrap around instead of
            // throwing when checked arithmetic is enabled for the build.
            unchecked // Overflow is fine, just wrap
            {
                // The hash starts at 41, and each non-null field then applies hash = hash * 59 +
                // fieldHash. If only AllowRequests is true (hash 1), the result is 41 * 59 + 1 =
                // 2420.
                int hash = 41;
                    // Null fields are skipped, not mixed in as zero. An object with only
                    // ConnectionsConnectedCount = 5 and one with only TotalConnectionsCount = 5
                    // both hash to 41 * 59 + 5 = 2424. Such collisions are allowed, and Equals
                    // still separates the two objects.
                    if (this.AllowRequests != null)
                    hash = hash * 59 + this.AllowRequests.GetHashCode();
                    if (this.AverageIndexingDuration != null)
                    hash = hash * 59 + this.AverageIndexingDuration.GetHashCode();
                    if (this.CacheEnabled != null)
                    hash = hash * 59 + this.CacheEnabled.GetHashCode();
                    // This combines the element hashes in order, matching the way SequenceEqual
                    // compares the elements in Equals.
                    if (this.Connections != null)
                    foreach (var connection in this.Connections)
                    hash = hash * 59 + (connection == null ? 0 : connection.GetHashCode());
                    if (this.ConnectionsConnectedCount != null)
                    hash = hash * 59 + this.ConnectionsConnectedCount.GetHashCode();
                    if (this.CurrentIndexAt != null)
                    hash = hash * 59 + this.CurrentIndexAt.GetHashCode();
                    if (this.CurrentIndexingDuration != null)
                    hash = hash * 59 + this.CurrentIndexingDuration.GetHashCode();
                    if (this.CurrentIndexingPercentage != null)
                    hash = hash * 59 + this.CurrentIndexingPercentage.GetHashCode();
                    if (this.CurrentIndexingStartedAt != null)
                    hash = hash * 59 + this.CurrentIndexingStartedAt.GetHashCode();
                    if (this.DatasourceClass != null)
                    hash = hash * 59 + this.DatasourceClass.GetHashCode();
                    if (this.DatasourceId != null)
                    hash = hash * 59 + this.DatasourceId.GetHashCode();
                    if (this.Id != null)
                    hash = hash * 59 + this.Id.GetHashCode();
                    if (this.IndexingScheduleSupported != null)
                    hash = hash * 59 + this.IndexingScheduleSupported.GetHashCode();
                    if (this.LocalDatasource != null)
                    hash = hash * 59 + this.LocalDatasource.GetHashCode();
                    if (this.Name != null)
                    hash = hash * 59 + this.Name.GetHashCode();
                    if (this.NextScheduledIndexAt != null)
                    hash = hash * 59 + this.NextScheduledIndexAt.GetHashCode();
                    if (this.Placeholder != null)
                    hash = hash * 59 + this.Placeholder.GetHashCode();
                    if (this.PreviousIndexAt != null)
                    hash = hash * 59 + this.PreviousIndexAt.GetHashCode();
                    if (this.RemainingIndexingDuration != null)
                    hash = hash * 59 + this.RemainingIndexingDuration.GetHashCode();
                    // The hash comes from SyncProgressOutputV1's own GetHashCode, matching the
                    // Equals call used for this field.
                    if (this.SyncProgress != null)
                    hash = hash * 59 + this.SyncProgress.GetHashCode();
                    // A nullable enum hashes through its underlying integer, so SUCCESS adds 4
                    // before the multiply by 59 at the next step.
                    if (this.SyncStatus != null)
                    hash = hash * 59 + this.SyncStatus.GetHashCode();
                    if (this.TotalConnectionsCount != null)
                    hash = hash * 59 + this.TotalConnectionsCount.GetHashCode();
                // Field order matters: swapping two checks changes every hash value produced. Keep
                // it aligned with the field order used in Equals when fields are added.
                return hash;
            }
        }

        /// <summary>
        /// To validate the model
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // No rules are checked, so every instance validates with no results. That includes a
            // percentage outside 0 to 100, a connected count above the total, and unparseable
            // timestamp strings.
            yield break;
        }
    }
}
