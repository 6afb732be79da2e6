using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace Telneria.Sdk.Model
{
    /// <summary>
    /// DataContract makes both DataContractSerializer and Newtonsoft.Json serialize only the
    /// members marked DataMember, under the camelCase names given there. The enums serialize as
    /// their EnumMember strings because of StringEnumConverter, so MONTHDAYYEAR24HRCLOCK goes out
    /// as "MONTH_DAY_YEAR_24HRCLOCK" and Tab as "Tab", not as 2 or 3. Every property is mutable and
    /// feeds Equals and GetHashCode, so an instance used as a dictionary key or HashSet entry must
    /// not be changed afterwards, or it can no longer be found.
    /// </summary>
    [DataContract] 
    public class DatafileInputV1 : IEquatable<DatafileInputV1>, IValidatableObject
    { 
        /// <summary>
        /// Gets or Sets FieldDelimiter
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum FieldDelimiterEnum
        {
            /// <summary>
            /// Enum Comma for value: Comma
            /// </summary>
            [EnumMember(Value = "Comma")]
            Comma = 1, 
            /// <summary>
            /// Enum Semicolon for value: Semicolon
            /// </summary>
            [EnumMember(Value = "Semicolon")]
            Semicolon = 2, 
            /// <summary>
            /// Enum Tab for value: Tab
            /// </summary>
            [EnumMember(Value = "Tab")]
            Tab = 3
        }  

        /// <summary>
        /// Gets or Sets FieldDelimiter
        /// </summary>
       [DataMember(Name="fieldDelimiter", EmitDefaultValue=false)]
        public FieldDelimiterEnum? FieldDelimiter { get; set; }

        /// <summary>
        /// Gets or Sets ItemType
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum ItemTypeEnum
        {
            /// <summary>
            /// Enum Signal for value: Signal
            /// </summary>
            [EnumMember(Value = "Signal")]
            Signal = 1, 
            /// <summary>
            /// Enum Condition for value: Condition
            /// </summary>
            [EnumMember(Value = "Condition")]
            Condition = 2, 
            /// <summary>
            /// Enum SupportedItemType for value: SupportedItemType
            /// </summary>
            [EnumMember(Value = "SupportedItemType")]
            SupportedItemType = 3
        }  

        /// <summary>
        /// Gets or Sets ItemType
        /// </summary>
       [DataMember(Name="itemType", EmitDefaultValue=false)]
        public ItemTypeEnum? ItemType { get; set; }

        /// <summary>
        /// Gets or Sets KeyFormat
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum KeyFormatEnum
        {
            /// <summary>
            /// Enum ISO8601 for value: ISO8601
            /// </summary>
            [EnumMember(Value = "ISO8601")]
            ISO8601 = 1, 
            /// <summary>
            /// Enum MONTHDAYYEAR24HRCLOCK for value: MONTH_DAY_YEAR_24HRCLOCK
            /// </summary>
            [EnumMember(Value = "MONTH_DAY_YEAR_24HRCLOCK")]
            MONTHDAYYEAR24HRCLOCK = 2, 
            /// <summary>
            /// Enum MONTHDAYYEAR12HRCLOCK for value: MONTH_DAY_YEAR_12HRCLOCK
            /// </summary>
            [EnumMember(Value = "MONTH_DAY_YEAR_12HRCLOCK")]
            MONTHDAYYEAR12HRCLOCK = 3, 
            /// <summary>
            /// Enum UNIXEPOCHSECONDS for value: UNIX_EPOCH_SECONDS
            /// </summary>
            [EnumMember(Value = "UNIX_EPOCH_SECONDS")]
            UNIXEPOCHSECONDS = 4, 
            /// <summary>
            /// Enum KeyFormatType for value: KeyFormatType
            /// </summary>
            [EnumMember(Value = "KeyFormatType")]
            KeyFormatType = 5
        }  

        /// <summary>
        /// Gets or Sets KeyFormat
        /// </summary>
       [DataMember(Name="keyFormat", EmitDefaultValue=false)]
        public KeyFormatEnum? KeyFormat { get; set; }

        /// <summary>
        /// Gets or Sets ValidationMode
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public enum ValidationModeEnum
        {
            /// <summary>
            /// Enum Fail for value: Fail
            /// </summary>
            [EnumMember(Value = "Fail")]
            Fail = 1, 
            /// <summary>
            /// Enum Skip for value: Skip
            /// </summary>
            [EnumMember(Value = "Skip")]
            Skip = 2, 
            /// <summary>
            /// Enum Invalid for value: Invalid
            /// </summary>
            [EnumMember(Value = "Invalid")]
            Invalid = 3
        }  

        /// <summary>
        /// Gets or Sets ValidationMode
        /// </summary>
       [DataMember(Name="validationMode", EmitDefaultValue=false)]
        public ValidationModeEnum? ValidationMode { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="DatafileInputV1" /> class with default values.
        /// </summary>
        public DatafileInputV1() : this(null, false, null, null, false, null, null, null, null, null, null, null, null, null, null, null, null, null, null, false, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatafileInputV1" /> class.
        /// </summary>
        /// <param name="AdditionalProperties">Additional user-defined properties to set on the uploaded signals or conditions; for uploading asset trees only.</param>
        /// <param name="Append">If &#x60;true&#x60; and the specified Signals or Conditions already exist then the given values will be appended to the existing values instead of replacing them. By default this is &#x60;false&#x60;..</param>
        /// <param name="ConditionName">The Condition name to search for or the Condition to rename to if the &#x60;Name&#x60; parameter exists; this parameter is required for &#x60;Condition&#x60;.  For searching you may also specify &#x27;?&#x27; to search for any number of characters or &#x27;#&#x27; to search for any number of digits..</param>
        /// <param name="DataId">A GUID that should be assigned as the Data ID of the uploaded data; for uploading asset trees only.</param>
        /// <param name="DayFirstDefault">Used to determine the date layout; set to &#x60;true&#x60; to use the day-first date format &#x2013; DateFormat.DayFirstNumericSlash &#x3D; \&quot;yyyy-dd-MM HH:mm:ss.fff Z\&quot;. Defaults to &#x60;false&#x60;..</param>
        /// <param name="Description">Description of signal or condition.</param>
        /// <param name="DescriptionRow">Row containing the signal description..</param>
        /// <param name="EndColumnIndex">Column index at which to stop ingesting data from a CSV file.</param>
        /// <param name="EndColumnName">Column name at which to stop ingesting data from a CSV file.</param>
        /// <param name="FieldDelimiter">Set to &#39;Comma&#39;(default) for comma-separated-value (CSV), &#39;Semicolon&#39; for semicolon-separated-value (SSV) or &#39;Tab&#39; for tab-separated-value (TSV) files..</param>
        /// <param name="Filename">Absolute path to file with data items. Must be a folder or single file on the Telneria Server machine (not the client machine).</param>
        /// <param name="FirstDataRow">First row containing data.</param>
        /// <param name="HostId">Datasource HostId..</param>
        /// <param name="InterpolationMethod">One of &#x60;step&#x60;, &#x60;linear&#x60;, &#x60;polynomial&#x60; or &#x60;forwardFill&#x60;; except for &#x60;polynomial&#x60;, defaults to &#x60;step&#x60;..</param>
        /// <param name="InterpolationMethodRow">Row containing the interpolation method.</param>
        /// <param name="ItemType">Signal/Condition.</param>
        /// <param name="KeyColumnIndex">Column index for timestamps (default 0).</param>
        /// <param name="KeyColumnName">Column name for timestamps in CSV file (default is TIME).</param>
        /// <param name="KeyFormat">ISO8601/MONTH_DAY_YEAR_24HRCLOCK/UNIX_EPOCH_SECONDS.</param>
        /// <param name="LenientDaylightSavings">Set to &#x60;true&#x60; to enable the use of Local Timezone during ingestion of CSV files; defaults to &#x60;false&#x60; and sets the timezone to UTC..</param>
        /// <param name="MaximumDuration">The &#x60;MAX_DURATION&#x60; for the Condition specified in the &#x60;Name&#x60; parameter if &#x60;ItemType&#x60; is &#x60;Condition&#x60;..</param>
        /// <param name="MaximumInterpolation">The &#x60;MAX_INTERPOLATION&#x60; value as an NTP string if &#x60;InterpolationMethod&#x60; is &#x60;forwardFill&#x60; or &#x60;polynomial&#x60;..</param>
        /// <param name="MaximumInterpolationRow">Row containing the extrapolation limit.</param>
        /// <param name="Name">Name to be assigned to the uploaded signal or condition.</param>
        /// <param name="NamePrefix">Prefix for the Name when uploading asset trees or many datafiles.</param>
        /// <param name="NameRow">Row containing the signal name..</param>
        /// <param name="NameSuffix">Suffix for the Name when uploading asset trees or many datafiles.</param>
        /// <param name="Properties">Properties to set on the uploaded data; ignored for asset tree uploads.</param>
        /// <param name="ScopedTo">Asset to scope the uploaded data to; ignored for asset tree uploads..</param>
        /// <param name="TimeZone">Time zone to be used with dates and times that do not specify a time zone..</param>
        /// <param name="UploadFilename">When uploading a zip file that you&#x27;ve already uploaded to Telneria&#x27;s upload space, this field should contain the same file name that was provided in the &#x60;filename&#x60; parameter to the &#x60;POST /files&#x60; endpoint. The extraction will then happen on the server..</param>
        /// <param name="ValidationMode">Indicates how data items should be processed if they were previously invalidated through the Telneria \&quot;Troublehooting\&quot; feature. \&quot;Fail\&quot; will result in the upload task failing; \&quot;Skip\&quot; will ignore the data items, and \&quot;Invalid\&quot; will cause the data to be uploaded. The default is \&quot;Fail\&quot;.</param>
        /// <param name="ValueColumnIndices">Column index(es) for value(s) separated by semicolons (default 1).</param>
        /// <param name="ValueColumnNames">Column name(s) for value(s) in CSV file if ingesting more than one signal from one CSV file.</param>
        /// <param name="ValueUom">Unit of measurement for the signal values (does not apply to conditions). May be omitted if ValueUomRow is provided..</param>
        /// <param name="ValueUomRow">Row containing the unit of measurement.</param>
        public DatafileInputV1(List<ScalarPropertyV1> AdditionalProperties = null, bool? Append = false, string ConditionName = null, string DataId = null, bool? DayFirstDefault = false, string Description = null, int? DescriptionRow = null, int? EndColumnIndex = null, string EndColumnName = null, FieldDelimiterEnum? FieldDelimiter = null, string Filename = null, int? FirstDataRow = null, string HostId = null, string InterpolationMethod = null, int? InterpolationMethodRow = null, ItemTypeEnum? ItemType = null, int? KeyColumnIndex = null, string KeyColumnName = null, KeyFormatEnum? KeyFormat = null, bool? LenientDaylightSavings = false, string MaximumDuration = null, string MaximumInterpolation = null, int? MaximumInterpolationRow = null, string Name = null, string NamePrefix = null, int? NameRow = null, string NameSuffix = null, List<ScalarPropertyV1> Properties = null, string ScopedTo = null, string TimeZone = null, string UploadFilename = null, ValidationModeEnum? ValidationMode = null, string ValueColumnIndices = null, string ValueColumnNames = null, string ValueUom = null, int? ValueUomRow = null)
        {
            
            // The caller's list is stored as the same reference, so adding to or removing from
            // that list after construction changes this request too.
            this.AdditionalProperties = AdditionalProperties;
            // use default value if no "Append" provided
            if (Append == null)
            {
                // The parameter default already gives false when the argument is omitted, so this
                // branch only catches an explicit null. After construction Append is never null,
                // although the setter can still make it null later.
                this.Append = false;
            }
            else
            {
                // EmitDefaultValue=false only drops the default of bool?, which is null. So a
                // false stored here is still written as "append": false by ToJson.
                this.Append = Append;
            }
            this.ConditionName = ConditionName;
            this.DataId = DataId;
            // use default value if no "DayFirstDefault" provided
            if (DayFirstDefault == null)
            {
                // Same rule as Append: an explicit null becomes false, and false is still
                // serialized because only null counts as the default of bool?.
                this.DayFirstDefault = false;
            }
            else
            {
                this.DayFirstDefault = DayFirstDefault;
            }
            this.Description = Description;
            this.DescriptionRow = DescriptionRow;
            this.EndColumnIndex = EndColumnIndex;
            this.EndColumnName = EndColumnName;
            // Null here means the field is left out of the JSON, not Comma. The enum starts at 1,
            // so default(FieldDelimiterEnum) is 0 and matches no named member.
            this.FieldDelimiter = FieldDelimiter;
            this.Filename = Filename;
            this.FirstDataRow = FirstDataRow;
            this.HostId = HostId;
            this.InterpolationMethod = InterpolationMethod;
            this.InterpolationMethodRow = InterpolationMethodRow;
            // ItemType, KeyFormat and ValidationMode are passed through as given, and nothing here
            // checks them against other fields such as ConditionName or MaximumDuration.
            this.ItemType = ItemType;
            // For the int? row and column fields, null is omitted from the JSON but 0 is written,
            // because only null is the default of int?. Passing 0 is therefore not the same as
            // leaving the field out.
            this.KeyColumnIndex = KeyColumnIndex;
            this.KeyColumnName = KeyColumnName;
            this.KeyFormat = KeyFormat;
            // use default value if no "LenientDaylightSavings" provided
            if (LenientDaylightSavings == null)
            {
                // Same rule as Append: an explicit null becomes false, and the resulting false is
                // serialized.
                this.LenientDaylightSavings = false;
            }
            else
            {
                this.LenientDaylightSavings = LenientDaylightSavings;
            }
            this.MaximumDuration = MaximumDuration;
            this.MaximumInterpolation = MaximumInterpolation;
            this.MaximumInterpolationRow = MaximumInterpolationRow;
            this.Name = Name;
            this.NamePrefix = NamePrefix;
            this.NameRow = NameRow;
            this.NameSuffix = NameSuffix;
            // Properties is stored by reference like AdditionalProperties, and both lists take
            // part in Equals element by element.
            this.Properties = Properties;
            this.ScopedTo = ScopedTo;
            this.TimeZone = TimeZone;
            this.UploadFilename = UploadFilename;
            this.ValidationMode = ValidationMode;
            // Kept as one raw string: any separators inside it are sent unparsed, and nothing here
            // checks the indices or names against EndColumnIndex or EndColumnName.
            this.ValueColumnIndices = ValueColumnIndices;
            this.ValueColumnNames = ValueColumnNames;
            this.ValueUom = ValueUom;
            this.ValueUomRow = ValueUomRow;
        }
        
        /// <summary>
        /// Additional user-defined properties to set on the uploaded signals or conditions; for uploading asset trees only
        /// </summary>
        /// <value>Additional user-defined properties to set on the uploaded signals or conditions; for uploading asset trees only</value>
        [DataMember(Name="additionalProperties", EmitDefaultValue=false)]
        public List<ScalarPropertyV1> AdditionalProperties { get; set; }

        /// <summary>
        /// If &#x60;true&#x60; and the specified Signals or Conditions already exist then the given values will be appended to the existing values instead of replacing them. By default this is &#x60;false&#x60;.
        /// </summary>
        /// <value>If &#x60;true&#x60; and the specified Signals or Conditions already exist then the given values will be appended to the existing values instead of replacing them. By default this is &#x60;false&#x60;.</value>
        [DataMember(Name="append", EmitDefaultValue=false)]
        public bool? Append { get; set; }

        /// <summary>
        /// The Condition name to search for or the Condition to rename to if the &#x60;Name&#x60; parameter exists; this parameter is required for &#x60;Condition&#x60;.  For searching you may also specify &#x27;?&#x27; to search for any number of characters or &#x27;#&#x27; to search for any number of digits.
        /// </summary>
        /// <value>The Condition name to search for or the Condition to rename to if the &#x60;Name&#x60; parameter exists; this parameter is required for &#x60;Condition&#x60;.  For searching you may also specify &#x27;?&#x27; to search for any number of characters or &#x27;#&#x27; to search for any number of digits.</value>
        [DataMember(Name="conditionName", EmitDefaultValue=false)]
        public string ConditionName { get; set; }

        /// <summary>
        /// A GUID that should be assigned as the Data ID of the uploaded data; for uploading asset trees only
        /// </summary>
        /// <value>A GUID that should be assigned as the Data ID of the uploaded data; for uploading asset trees only</value>
        [DataMember(Name="dataId", EmitDefaultValue=false)]
        public string DataId { get; set; }

        /// <summary>
        /// Used to determine the date layout; set to &#x60;true&#x60; to use the day-first date format &#x2013; DateFormat.DayFirstNumericSlash &#x3D; \&quot;yyyy-dd-MM HH:mm:ss.fff Z\&quot;. Defaults to &#x60;false&#x60;.
        /// </summary>
        /// <value>Used to determine the date layout; set to &#x60;true&#x60; to use the day-first date format &#x2013; DateFormat.DayFirstNumericSlash &#x3D; \&quot;yyyy-dd-MM HH:mm:ss.fff Z\&quot;. Defaults to &#x60;false&#x60;.</value>
        [DataMember(Name="dayFirstDefault", EmitDefaultValue=false)]
        public bool? DayFirstDefault { get; set; }

        /// <summary>
        /// Description of signal or condition
        /// </summary>
        /// <value>Description of signal or condition</value>
        [DataMember(Name="description", EmitDefaultValue=false)]
        public string Description { get; set; }

        /// <summary>
        /// Row containing the signal description.
        /// </summary>
        /// <value>Row containing the signal description.</value>
        [DataMember(Name="descriptionRow", EmitDefaultValue=false)]
        public int? DescriptionRow { get; set; }

        /// <summary>
        /// Column index at which to stop ingesting data from a CSV file
        /// </summary>
        /// <value>Column index at which to stop ingesting data from a CSV file</value>
        [DataMember(Name="endColumnIndex", EmitDefaultValue=false)]
        public int? EndColumnIndex { get; set; }

        /// <summary>
        /// Column name at which to stop ingesting data from a CSV file
        /// </summary>
        /// <value>Column name at which to stop ingesting data from a CSV file</value>
        [DataMember(Name="endColumnName", EmitDefaultValue=false)]
        public string EndColumnName { get; set; }


        /// <summary>
        /// Absolute path to file with data items. Must be a folder or single file on the Telneria Server machine (not the client machine)
        /// </summary>
        /// <value>Absolute path to file with data items. Must be a folder or single file on the Telneria Server machine (not the client machine)</value>
        [DataMember(Name="filename", EmitDefaultValue=false)]
        public string Filename { get; set; }

        /// <summary>
        /// First row containing data
        /// </summary>
        /// <value>First row containing data</value>
        [DataMember(Name="firstDataRow", EmitDefaultValue=false)]
        public int? FirstDataRow { get; set; }

        /// <summary>
        /// Datasource HostId.
        /// </summary>
        /// <value>Datasource HostId.</value>
        [DataMember(Name="hostId", EmitDefaultValue=false)]
        public string HostId { get; set; }

        /// <summary>
        /// One of &#x60;step&#x60;, &#x60;linear&#x60;, &#x60;polynomial&#x60; or &#x60;forwardFill&#x60;; except for &#x60;polynomial&#x60;, defaults to &#x60;step&#x60;.
        /// </summary>
        /// <value>One of &#x60;step&#x60;, &#x60;linear&#x60;, &#x60;polynomial&#x60; or &#x60;forwardFill&#x60;; except for &#x60;polynomial&#x60;, defaults to &#x60;step&#x60;.</value>
        [DataMember(Name="interpolationMethod", EmitDefaultValue=false)]
        public string InterpolationMethod { get; set; }

        /// <summary>
        /// Row containing the interpolation method
        /// </summary>
        /// <value>Row containing the interpolation method</value>
        [DataMember(Name="interpolationMethodRow", EmitDefaultValue=false)]
        public int? InterpolationMethodRow { get; set; }


        /// <summary>
        /// Column index for timestamps (default 0)
        /// </summary>
        /// <value>Column index for timestamps (default 0)</value>
        [DataMember(Name="keyColumnIndex", EmitDefaultValue=false)]
        public int? KeyColumnIndex { get; set; }

        /// <summary>
        /// Column name for timestamps in CSV file (default is TIME)
        /// </summary>
        /// <value>Column name for timestamps in CSV file (default is TIME)</value>
        [DataMember(Name="keyColumnName", EmitDefaultValue=false)]
        public string KeyColumnName { get; set; }


        /// <summary>
        /// Set to &#x60;true&#x60; to enable the use of Local Timezone during ingestion of CSV files; defaults to &#x60;false&#x60; and sets the timezone to UTC.
        /// </summary>
        /// <value>Set to &#x60;true&#x60; to enable the use of Local Timezone during ingestion of CSV files; defaults to &#x60;false&#x60; and sets the timezone to UTC.</value>
        [DataMember(Name="lenientDaylightSavings", EmitDefaultValue=false)]
        public bool? LenientDaylightSavings { get; set; }

        /// <summary>
        /// The &#x60;MAX_DURATION&#x60; for the Condition specified in the &#x60;Name&#x60; parameter if &#x60;ItemType&#x60; is &#x60;Condition&#x60;.
        /// </summary>
        /// <value>The &#x60;MAX_DURATION&#x60; for the Condition specified in the &#x60;Name&#x60; parameter if &#x60;ItemType&#x60; is &#x60;Condition&#x60;.</value>
        [DataMember(Name="maximumDuration", EmitDefaultValue=false)]
        public string MaximumDuration { get; set; }

        /// <summary>
        /// The &#x60;MAX_INTERPOLATION&#x60; value as an NTP string if &#x60;InterpolationMethod&#x60; is &#x60;forwardFill&#x60; or &#x60;polynomial&#x60;.
        /// </summary>
        /// <value>The &#x60;MAX_INTERPOLATION&#x60; value as an NTP string if &#x60;InterpolationMethod&#x60; is &#x60;forwardFill&#x60; or &#x60;polynomial&#x60;.</value>
        [DataMember(Name="maximumInterpolation", EmitDefaultValue=false)]
        public string MaximumInterpolation { get; set; }

        /// <summary>
        /// Row containing the extrapolation limit
        /// </summary>
        /// <value>Row containing the extrapolation limit</value>
        [DataMember(Name="maximumInterpolationRow", EmitDefaultValue=false)]
        public int? MaximumInterpolationRow { get; set; }

        /// <summary>
        /// Name to be assigned to the uploaded signal or condition
        /// </summary>
        /// <value>Name to be assigned to the uploaded signal or condition</value>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Prefix for the Name when uploading asset trees or many datafiles
        /// </summary>
        /// <value>Prefix for the Name when uploading asset trees or many datafiles</value>
        [DataMember(Name="namePrefix", EmitDefaultValue=false)]
        public string NamePrefix { get; set; }

        /// <summary>
        /// Row containing the signal name.
        /// </summary>
        /// <value>Row containing the signal name.</value>
        [DataMember(Name="nameRow", EmitDefaultValue=false)]
        public int? NameRow { get; set; }

        /// <summary>
        /// Suffix for the Name when uploading asset trees or many datafiles
        /// </summary>
        /// <value>Suffix for the Name when uploading asset trees or many datafiles</value>
        [DataMember(Name="nameSuffix", EmitDefaultValue=false)]
        public string NameSuffix { get; set; }

        /// <summary>
        /// Properties to set on the uploaded data; ignored for asset tree uploads
        /// </summary>
        /// <value>Properties to set on the uploaded data; ignored for asset tree uploads</value>
        [DataMember(Name="properties", EmitDefaultValue=false)]
        public List<ScalarPropertyV1> Properties { get; set; }

        /// <summary>
        /// Asset to scope the uploaded data to; ignored for asset tree uploads.
        /// </summary>
        /// <value>Asset to scope the uploaded data to; ignored for asset tree uploads.</value>
        [DataMember(Name="scopedTo", EmitDefaultValue=false)]
        public string ScopedTo { get; set; }

        /// <summary>
        /// Time zone to be used with dates and times that do not specify a time zone.
        /// </summary>
        /// <value>Time zone to be used with dates and times that do not specify a time zone.</value>
        [DataMember(Name="timeZone", EmitDefaultValue=false)]
        public string TimeZone { get; set; }

        /// <summary>
        /// When uploading a zip file that you&#x27;ve already uploaded to Telneria&#x27;s upload space, this field should contain the same file name that was provided in the &#x60;filename&#x60; parameter to the &#x60;POST /files&#x60; endpoint. The extraction will then happen on the server.
        /// </summary>
        /// <value>When uploading a zip file that you&#x27;ve already uploaded to Telneria&#x27;s upload space, this field should contain the same file name that was provided in the &#x60;filename&#x60; parameter to the &#x60;POST /files&#x60; endpoint. The extraction will then happen on the server.</value>
        [DataMember(Name="uploadFilename", EmitDefaultValue=false)]
        public string UploadFilename { get; set; }

        /// <summary>
        /// Column index(es) for value(s) separated by semicolons (default 1)
        /// </summary>
        /// <value>Column index(es) for value(s) separated by semicolons (default 1)</value>
        [DataMember(Name="valueColumnIndices", EmitDefaultValue=false)]
        public string ValueColumnIndices { get; set; }

        /// <summary>
        /// Column name(s) for value(s) in CSV file if ingesting more than one signal from one CSV file
        /// </summary>
        /// <value>Column name(s) for value(s) in CSV file if ingesting more than one signal from one CSV file</value>
        [DataMember(Name="valueColumnNames", EmitDefaultValue=false)]
        public string ValueColumnNames { get; set; }

        /// <summary>
        /// Unit of measurement for the signal values (does not apply to conditions). May be omitted if ValueUomRow is provided.
        /// </summary>
        /// <value>Unit of measurement for the signal values (does not apply to conditions). May be omitted if ValueUomRow is provided.</value>
        [DataMember(Name="valueUom", EmitDefaultValue=false)]
        public string ValueUom { get; set; }

        /// <summary>
        /// Row containing the unit of measurement
        /// </summary>
        /// <value>Row containing the unit of measurement</value>
        [DataMember(Name="valueUomRow", EmitDefaultValue=false)]
        public int? ValueUomRow { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Debug text only, not the wire format. Null members print as nothing after the colon,
            // enums print their C# member name rather than the EnumMember string, and bool? prints
            // True or False.
            var sb = new StringBuilder();
            sb.Append("class DatafileInputV1 {\n");
            // Appending a List uses its ToString, which gives the list's type name, not its items.
            // For the items, use ToJson.
            sb.Append("  AdditionalProperties: ").Append(AdditionalProperties).Append("\n");
            sb.Append("  Append: ").Append(Append).Append("\n");
            sb.Append("  ConditionName: ").Append(ConditionName).Append("\n");
            sb.Append("  DataId: ").Append(DataId).Append("\n");
            sb.Append("  DayFirstDefault: ").Append(DayFirstDefault).Append("\n");
            sb.Append("  Description: ").Append(Description).Append("\n");
            sb.Append("  DescriptionRow: ").Append(DescriptionRow).Append("\n");
            sb.Append("  EndColumnIndex: ").Append(EndColumnIndex).Append("\n");
            sb.Append("  EndColumnName: ").Append(EndColumnName).Append("\n");
            // This prints MONTHDAYYEAR24HRCLOCK-style member names, so the output differs from
            // what ToJson sends for the same value.
            sb.Append("  FieldDelimiter: ").Append(FieldDelimiter).Append("\n");
            sb.Append("  Filename: ").Append(Filename).Append("\n");
            sb.Append("  FirstDataRow: ").Append(FirstDataRow).Append("\n");
            sb.Append("  HostId: ").Append(HostId).Append("\n");
            sb.Append("  InterpolationMethod: ").Append(InterpolationMethod).Append("\n");
            sb.Append("  InterpolationMethodRow: ").Append(InterpolationMethodRow).Append("\n");
            sb.Append("  ItemType: ").Append(ItemType).Append("\n");
            sb.Append("  KeyColumnIndex: ").Append(KeyColumnIndex).Append("\n");
            sb.Append("  KeyColumnName: ").Append(KeyColumnName).Append("\n");
            sb.Append("  KeyFormat: ").Append(KeyFormat).Append("\n");
            sb.Append("  LenientDaylightSavings: ").Append(LenientDaylightSavings).Append("\n");
            sb.Append("  MaximumDuration: ").Append(MaximumDuration).Append("\n");
            sb.Append("  MaximumInterpolation: ").Append(MaximumInterpolation).Append("\n");
            sb.Append("  MaximumInterpolationRow: ").Append(MaximumInterpolationRow).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  NamePrefix: ").Append(NamePrefix).Append("\n");
            sb.Append("  NameRow: ").Append(NameRow).Append("\n");
            sb.Append("  NameSuffix: ").Append(NameSuffix).Append("\n");
            sb.Append("  Properties: ").Append(Properties).Append("\n");
            sb.Append("  ScopedTo: ").Append(ScopedTo).Append("\n");
            sb.Append("  TimeZone: ").Append(TimeZone).Append("\n");
            sb.Append("  UploadFilename: ").Append(UploadFilename).Append("\n");
            sb.Append("  ValidationMode: ").Append(ValidationMode).Append("\n");
            sb.Append("  ValueColumnIndices: ").Append(ValueColumnIndices).Append("\n");
            sb.Append("  ValueColumnNames: ").Append(ValueColumnNames).Append("\n");
            sb.Append("  ValueUom: ").Append(ValueUom).Append("\n");
            sb.Append("  ValueUomRow: ").Append(ValueUomRow).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Indented output with the DataMember names. Members that are null are left out
            // entirely, while false and 0 are kept, so a default instance yields only the three
            // bool fields set to false.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // Any object that is not a DatafileInputV1, and null, becomes null through the as-cast
            // and so compares unequal.
            return this.Equals(obj as DatafileInputV1);
        }

        /// <summary>
        /// Returns true if DatafileInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of DatafileInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DatafileInputV1 other)
        {
            // No == operator is defined on this class, so this is a reference check against null
            // and cannot recurse into Equals.
            if (other == null)
                return false;

            // Each clause holds when both sides are null or equal. The first test covers two
            // nulls, and for the nullable value types it also covers two equal values. Strings
            // compare ordinally and case-sensitively, so "TIME" and "time" differ. The two lists
            // compare element by element in order with ScalarPropertyV1's Equals, so the same
            // properties in a different order make the instances unequal. Every field counts,
            // including the three bools that the constructor defaults to false.
            return 
                (
                    this.AdditionalProperties == other.AdditionalProperties ||
                    this.AdditionalProperties != null && other.AdditionalProperties != null &&
                    this.AdditionalProperties.SequenceEqual(other.AdditionalProperties)
                ) && 
                (
                    this.Append == other.Append ||
                    this.Append != null &&
                    this.Append.Equals(other.Append)
                ) && 
                (
                    this.ConditionName == other.ConditionName ||
                    this.ConditionName != null &&
                    this.ConditionName.Equals(other.ConditionName)
                ) && 
                (
                    this.DataId == other.DataId ||
                    this.DataId != null &&
                    this.DataId.Equals(other.DataId)
                ) && 
                (
                    this.DayFirstDefault == other.DayFirstDefault ||
                    this.DayFirstDefault != null &&
                    this.DayFirstDefault.Equals(other.DayFirstDefault)
                ) && 
                (
                    this.Description == other.Description ||
                    this.Description != null &&
                    this.Description.Equals(other.Description)
                ) && 
                (
                    this.DescriptionRow == other.DescriptionRow ||
                    this.DescriptionRow != null &&
                    this.DescriptionRow.Equals(other.DescriptionRow)
                ) && 
                (
                    this.EndColumnIndex == other.EndColumnIndex ||
                    this.EndColumnIndex != null &&
                    this.EndColumnIndex.Equals(other.EndColumnIndex)
                ) && 
                (
                    this.EndColumnName == other.EndColumnName ||
                    this.EndColumnName != null &&
                    this.EndColumnName.Equals(other.EndColumnName)
                ) && 
                (
                    this.FieldDelimiter == other.FieldDelimiter ||
                    this.FieldDelimiter != null &&
                    this.FieldDelimiter.Equals(other.FieldDelimiter)
                ) && 
                (
                    this.Filename == other.Filename ||
                    this.Filename != null &&
                    this.Filename.Equals(other.Filename)
                ) && 
                (
                    this.FirstDataRow == other.FirstDataRow ||
                    this.FirstDataRow != null &&
                    this.FirstDataRow.Equals(other.FirstDataRow)
                ) && 
                (
                    this.HostId == other.HostId ||
                    this.HostId != null &&
                    this.HostId.Equals(other.HostId)
                ) && 
                (
                    this.InterpolationMethod == other.InterpolationMethod ||
                    this.InterpolationMethod != null &&
                    this.InterpolationMethod.Equals(other.InterpolationMethod)
                ) && 
                (
                    this.InterpolationMethodRow == other.InterpolationMethodRow ||
                    this.InterpolationMethodRow != null &&
                    this.InterpolationMethodRow.Equals(other.InterpolationMethodRow)
                ) && 
                (
                    this.ItemType == other.ItemType ||
                    this.ItemType != null &&
                    this.ItemType.Equals(other.ItemType)
                ) && 
                (
                    this.KeyColumnIndex == other.KeyColumnIndex ||
                    this.KeyColumnIndex != null &&
                    this.KeyColumnIndex.Equals(other.KeyColumnIndex)
                ) && 
                (
                    this.KeyColumnName == other.KeyColumnName ||
                    this.KeyColumnName != null &&
                    this.KeyColumnName.Equals(other.KeyColumnName)
                ) && 
                (
                    this.KeyFormat == other.KeyFormat ||
                    this.KeyFormat != null &&
                    this.KeyFormat.Equals(other.KeyFormat)
                ) && 
                (
                    this.LenientDaylightSavings == other.LenientDaylightSavings ||
                    this.LenientDaylightSavings != null &&
                    this.LenientDaylightSavings.Equals(other.LenientDaylightSavings)
                ) && 
                (
                    this.MaximumDuration == other.MaximumDuration ||
                    this.MaximumDuration != null &&
                    this.MaximumDuration.Equals(other.MaximumDuration)
                ) && 
                (
                    this.MaximumInterpolation == other.MaximumInterpolation ||
                    this.MaximumInterpolation != null &&
                    this.MaximumInterpolation.Equals(other.MaximumInterpolation)
                ) && 
                (
                    this.MaximumInterpolationRow == other.MaximumInterpolationRow ||
                    this.MaximumInterpolationRow != null &&
                    this.MaximumInterpolationRow.Equals(other.MaximumInterpolationRow)
                ) && 
                (
                    this.Name == other.Name ||
                    this.Name != null &&
                    this.Name.Equals(other.Name)
                ) && 
                (
                    this.NamePrefix == other.NamePrefix ||
                    this.NamePrefix != null &&
                    this.NamePrefix.Equals(other.NamePrefix)
                ) && 
                (
                    this.NameRow == other.NameRow ||
                    this.NameRow != null &&
                    this.NameRow.Equals(other.NameRow)
                ) && 
                (
                    this.NameSuffix == other.NameSuffix ||
                    this.NameSuffix != null &&
                    this.NameSuffix.Equals(other.NameSuffix)
                ) && 
                (
                    this.Properties == other.Properties ||
                    this.Properties != null && other.Properties != null &&
                    this.Properties.SequenceEqual(other.Properties)
                ) && 
                (
                    this.ScopedTo == other.ScopedTo ||
                    this.ScopedTo != null &&
                    this.ScopedTo.Equals(other.ScopedTo)
                ) && 
                (
                    this.TimeZone == other.TimeZone ||
                    this.TimeZone != null &&
                    this.TimeZone.Equals(other.TimeZone)
                ) && 
                (
                    this.UploadFilename == other.UploadFilename ||
                    this.UploadFilename != null &&
                    this.UploadFilename.Equals(other.UploadFilename)
                ) && 
                (
                    this.ValidationMode == other.ValidationMode ||
                    this.ValidationMode != null &&
                    this.ValidationMode.Equals(other.ValidationMode)
                ) && 
                (
                    this.ValueColumnIndices == other.ValueColumnIndices ||
                    this.ValueColumnIndices != null &&
                    this.ValueColumnIndices.Equals(other.ValueColumnIndices)
                ) && 
                (
                    this.ValueColumnNames == other.ValueColumnNames ||
                    this.ValueColumnNames != null &&
                    this.ValueColumnNames.Equals(other.ValueColumnNames)
                ) && 
                (
                    this.ValueUom == other.ValueUom ||
                    this.ValueUom != null &&
                    this.ValueUom.Equals(other.ValueUom)
                ) && 
                (
                    this.ValueUomRow == other.ValueUomRow ||
                    this.ValueUomRow != null &&
                    this.ValueUomRow.Equals(other.ValueUomRow)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // With up to 36 fields each multiplying by 59, the running value leaves the int range
            // quickly. unchecked makes it wrap instead of throwing, even in a build compiled with
            // overflow checking.
            unchecked // Overflow is fine, just wrap
            {
                // Worked number for a default instance: only the three bools are non-null and
                // false hashes to 0. That gives 41*59 = 2419, then 2419*59 = 142721, then
                // 142721*59 = 8420539.
                int hash = 41;
                // A null field is skipped rather than mixed in as 0, so it does not advance the
                // multiplier. An instance with only Name set and one with only Description set to
                // the same string both hash to 41*59 + h.
                if (this.AdditionalProperties != null)
                    foreach (var item in this.AdditionalProperties)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                // A bool? hashes to 0 for false and 1 for true, so Append=true adds 1 at this
                // step: 2419 becomes 2420.
                if (this.Append != null)
                    hash = hash * 59 + this.Append.GetHashCode();
                if (this.ConditionName != null)
                    hash = hash * 59 + this.ConditionName.GetHashCode();
                if (this.DataId != null)
                    hash = hash * 59 + this.DataId.GetHashCode();
                if (this.DayFirstDefault != null)
                    hash = hash * 59 + this.DayFirstDefault.GetHashCode();
                if (this.Description != null)
                    hash = hash * 59 + this.Description.GetHashCode();
                if (this.DescriptionRow != null)
                    hash = hash * 59 + this.DescriptionRow.GetHashCode();
                if (this.EndColumnIndex != null)
                    hash = hash * 59 + this.EndColumnIndex.GetHashCode();
                if (this.EndColumnName != null)
                    hash = hash * 59 + this.EndColumnName.GetHashCode();
                // A nullable enum hashes as its underlying number, so Tab contributes 3 and Comma
                // 1 at this step.
                if (this.FieldDelimiter != null)
                    hash = hash * 59 + this.FieldDelimiter.GetHashCode();
                if (this.Filename != null)
                    hash = hash * 59 + this.Filename.GetHashCode();
                if (this.FirstDataRow != null)
                    hash = hash * 59 + this.FirstDataRow.GetHashCode();
                if (this.HostId != null)
                    hash = hash * 59 + this.HostId.GetHashCode();
                if (this.InterpolationMethod != null)
                    hash = hash * 59 + this.InterpolationMethod.GetHashCode();
                if (this.InterpolationMethodRow != null)
                    hash = hash * 59 + this.InterpolationMethodRow.GetHashCode();
                if (this.ItemType != null)
                    hash = hash * 59 + this.ItemType.GetHashCode();
                if (this.KeyColumnIndex != null)
                    hash = hash * 59 + this.KeyColumnIndex.GetHashCode();
                if (this.KeyColumnName != null)
                    hash = hash * 59 + this.KeyColumnName.GetHashCode();
                if (this.KeyFormat != null)
                    hash = hash * 59 + this.KeyFormat.GetHashCode();
                if (this.LenientDaylightSavings != null)
                    hash = hash * 59 + this.LenientDaylightSavings.GetHashCode();
                if (this.MaximumDuration != null)
                    hash = hash * 59 + this.MaximumDuration.GetHashCode();
                if (this.MaximumInterpolation != null)
                    hash = hash * 59 + this.MaximumInterpolation.GetHashCode();
                if (this.MaximumInterpolationRow != null)
                    hash = hash * 59 + this.MaximumInterpolationRow.GetHashCode();
                if (this.Name != null)
                    hash = hash * 59 + this.Name.GetHashCode();
                if (this.NamePrefix != null)
                    hash = hash * 59 + this.NamePrefix.GetHashCode();
                if (this.NameRow != null)
                    hash = hash * 59 + this.NameRow.GetHashCode();
                if (this.NameSuffix != null)
                    hash = hash * 59 + this.NameSuffix.GetHashCode();
                if (this.Properties != null)
                    foreach (var item in this.Properties)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.ScopedTo != null)
                    hash = hash * 59 + this.ScopedTo.GetHashCode();
                if (this.TimeZone != null)
                    hash = hash * 59 + this.TimeZone.GetHashCode();
                if (this.UploadFilename != null)
                    hash = hash * 59 + this.UploadFilename.GetHashCode();
                if (this.ValidationMode != null)
                    hash = hash * 59 + this.ValidationMode.GetHashCode();
                if (this.ValueColumnIndices != null)
                    hash = hash * 59 + this.ValueColumnIndices.GetHashCode();
                if (this.ValueColumnNames != null)
                    hash = hash * 59 + this.ValueColumnNames.GetHashCode();
                if (this.ValueUom != null)
                    hash = hash * 59 + this.ValueUom.GetHashCode();
                if (this.ValueUomRow != null)
                    hash = hash * 59 + this.ValueUomRow.GetHashCode();
                // The field order in this chain must stay the same as the field set in Equals: a
                // field compared there but left out here would still be consistent, but a field
                // hashed here and not compared there would let equal instances hash differently.
                return hash;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> System.ComponentModel.DataAnnotations.IValidatableObject.Validate(ValidationContext validationContext)
        {
            // Yields no results, so validation of this object always passes. Combinations such as
            // a Condition without ConditionName, or MaximumInterpolation with step interpolation,
            // are not checked here.
            yield break;
        }
    }

}
