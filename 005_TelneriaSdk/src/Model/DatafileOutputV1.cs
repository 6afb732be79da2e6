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
    /// Data model for one uploaded datafile: its import settings, ownership and status. Every
    /// member is nullable and carries EmitDefaultValue=false, so a null member is left out of the
    /// JSON entirely instead of being written as null. A false or 0 is still written, because the
    /// default of a nullable type is null, not false. Because the class is marked DataContract,
    /// Newtonsoft.Json serializes only DataMember members, under the camelCase Name given there,
    /// not the C# property name. Each nested enum starts at 1, so no named member equals 0, and an
    /// absent setting stays null instead of reading as a real choice. The enums carry
    /// StringEnumConverter, so they travel as their EnumMember text: MONTHDAYYEAR24HRCLOCK goes
    /// over the wire as "MONTH_DAY_YEAR_24HRCLOCK". Renaming a C# enum member keeps the JSON
    /// unchanged, but editing an EnumMember value changes it. A new property has to be added in
    /// five places to stay consistent: the constructor, ToString, Equals, GetHashCode and its own
    /// DataMember declaration.
    /// </summary>
    [DataContract]
    public class DatafileOutputV1 :  IEquatable<DatafileOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Defines FieldDelimiter
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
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
            Tab = 3        }
        /// <summary>
        /// Gets or Sets FieldDelimiter
        /// </summary>
        [DataMember(Name="fieldDelimiter", EmitDefaultValue=false)]
        public FieldDelimiterEnum? FieldDelimiter { get; set; }
        /// <summary>
        /// Defines ItemType
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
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
            SupportedItemType = 3        }
        /// <summary>
        /// Gets or Sets ItemType
        /// </summary>
        [DataMember(Name="itemType", EmitDefaultValue=false)]
        public ItemTypeEnum? ItemType { get; set; }
        /// <summary>
        /// Defines KeyFormat
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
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
            KeyFormatType = 5        }
        /// <summary>
        /// Gets or Sets KeyFormat
        /// </summary>
        [DataMember(Name="keyFormat", EmitDefaultValue=false)]
        public KeyFormatEnum? KeyFormat { get; set; }
        /// <summary>
        /// Defines ValidationMode
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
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
            Invalid = 3        }
        /// <summary>
        /// Gets or Sets ValidationMode
        /// </summary>
        [DataMember(Name="validationMode", EmitDefaultValue=false)]
        public ValidationModeEnum? ValidationMode { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatafileOutputV1" /> class with default values.
        /// </summary>
        public DatafileOutputV1() : this(AdditionalProperties: null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatafileOutputV1" /> class.
        /// </summary>
        /// <param name="AdditionalProperties">AdditionalProperties.</param>
        /// <param name="Append">Append (default to false).</param>
        /// <param name="ConditionName">For signals in a signal set, the value of this field defines which active condition each sample is \&quot;tagged\&quot; with. (example: My Condition Name).</param>
        /// <param name="CreatedAt">CreatedAt.</param>
        /// <param name="DataId">DataId.</param>
        /// <param name="DatasourceClass">DatasourceClass.</param>
        /// <param name="DatasourceId">DatasourceId.</param>
        /// <param name="DayFirstDefault">DayFirstDefault (default to false).</param>
        /// <param name="Description">Description.</param>
        /// <param name="DescriptionRow">DescriptionRow.</param>
        /// <param name="EffectivePermissions">EffectivePermissions.</param>
        /// <param name="EndColumnIndex">For CSV datafiles only. When specified, limits value/condition columns which are processed to end at this column index; 0-based. If not set, all columns until the end of the CSV are processed..</param>
        /// <param name="EndColumnName">Name of the final column to read data from. Optional..</param>
        /// <param name="FieldDelimiter">FieldDelimiter.</param>
        /// <param name="Filename">File associated with this datafile record. (example: my_data.csv).</param>
        /// <param name="FirstDataRow">FirstDataRow.</param>
        /// <param name="Id">Id.</param>
        /// <param name="InterpolationMethod">InterpolationMethod.</param>
        /// <param name="InterpolationMethodRow">InterpolationMethodRow.</param>
        /// <param name="IsArchived">IsArchived (default to false).</param>
        /// <param name="IsRedacted">IsRedacted (default to false).</param>
        /// <param name="ItemType">ItemType.</param>
        /// <param name="KeyColumnIndex">Index of the CSV column containing timestamps. Note that these timestamps are the same for all signals within the file. (example: 0).</param>
        /// <param name="KeyColumnName">Name of the CSV column containing timestamps. (example: My Timestamps).</param>
        /// <param name="KeyFormat">KeyFormat.</param>
        /// <param name="LenientDaylightSavings">LenientDaylightSavings (default to false).</param>
        /// <param name="MaximumDuration">MaximumDuration.</param>
        /// <param name="MaximumInterpolation">MaximumInterpolation.</param>
        /// <param name="MaximumInterpolationRow">MaximumInterpolationRow.</param>
        /// <param name="Name">Fallback name of the uploaded datafile; which is usually the filename minus any extension..</param>
        /// <param name="NamePrefix">Any prefix to be applied to signal/output names. Names will be of the form: NamePrefix + name + NameSuffix. (example: My Values: ).</param>
        /// <param name="NameRow">Index of the row (not column) containing names for each signal. By default, the first row, Row 1, is used. (example: 1).</param>
        /// <param name="NameSuffix">Any suffix to be applied to signal/output names. Names will be of the form: NamePrefix + name + NameSuffix. (example: . My Values).</param>
        /// <param name="ScopedTo">For signals in a signal set, only Telneria content under this specified workbook will have access to the datum. Primarily used when uploading datafiles from Formula Parameters. Should be null, except for indirect use when CSV is uploaded from FormulaParameter. (example: 923a2c24-0e76-42cd-bdc9-6474c9cc601f).</param>
        /// <param name="StatusMessage">StatusMessage.</param>
        /// <param name="TimeZone">TimeZone.</param>
        /// <param name="TranslationKey">An id for a specific supported csv translation. A list of supported translation keys can be obtained with requests to api/csv-import except in certain circumstances, so consult the UI if unsure. Setting this field prevents the need for setting the many translation related fields (such as keyColumnName) and is a quicker validation of the schema. (example: rockwell).</param>
        /// <param name="Type">Type.</param>
        /// <param name="UpdatedAt">UpdatedAt.</param>
        /// <param name="ValidationMode">ValidationMode.</param>
        /// <param name="ValueColumnIndices">The column numbers, separated by commas, of value column  within the csv which may or may not represent a signal to be added  Optional and mutually exclusive with valueColumnNames, which is what  you will most like want since numbers are harder to keep track of, but  parallels the key columns index settings for situations where your not  sure what the column name should be.  currently only used for INPUTS wizard and columnIndices may\&quot; or \&quot;0\&quot; \&quot;1,2,3\&quot; (example: 1,2,3).</param>
        /// <param name="ValueColumnNames">The column names, separated by commas, of value column  within the csv which may or may not represent a signal to be added  Optional and mutually exclusive with valueColumnIndices, which is what  you will most like want since names are easier to keep track of, but  parallels the key columns index settings for situations where your not  sure what the column name should be. Value Columns names of \&quot;A Value Column Name\&quot; or \&quot;A Value Column Name,Another Value Column Name\&quot; (example: A Value Column Name,Another Value Column Name).</param>
        /// <param name="ValueUom">ValueUom.</param>
        /// <param name="ValueUomRow">ValueUomRow.</param>
        public DatafileOutputV1(List<ScalarPropertyV1> AdditionalProperties = null, bool? Append = false, string ConditionName = null, string CreatedAt = null, string DataId = null, string DatasourceClass = null, string DatasourceId = null, bool? DayFirstDefault = false, string Description = null, long? DescriptionRow = null, PermissionsV1 EffectivePermissions = null, long? EndColumnIndex = null, string EndColumnName = null, FieldDelimiterEnum? FieldDelimiter = null, string Filename = null, long? FirstDataRow = null, string Id = null, string InterpolationMethod = null, long? InterpolationMethodRow = null, bool? IsArchived = false, bool? IsRedacted = false, ItemTypeEnum? ItemType = null, long? KeyColumnIndex = null, string KeyColumnName = null, KeyFormatEnum? KeyFormat = null, bool? LenientDaylightSavings = false, string MaximumDuration = null, string MaximumInterpolation = null, long? MaximumInterpolationRow = null, string Name = null, string NamePrefix = null, long? NameRow = null, string NameSuffix = null, string ScopedTo = null, string StatusMessage = null, string TimeZone = null, string TranslationKey = null, string Type = null, string UpdatedAt = null, ValidationModeEnum? ValidationMode = null, string ValueColumnIndices = null, string ValueColumnNames = null, string ValueUom = null, long? ValueUomRow = null)
        {
            // Every argument is optional, and the parameterless constructor calls this one with
            // all defaults. Only the five bool flags are forced to false when null is passed.
            // Every other member keeps exactly what was passed, null included. Newtonsoft.Json
            // builds objects through the public parameterless constructor when one exists, so a
            // response that omits one of these flags still reads back as false rather than null.
            // The list is stored by reference, not copied. Later changes made through the caller's
            // list show up here, in Equals and in GetHashCode.
            this.AdditionalProperties = AdditionalProperties;
            // use default value if no "Append" provided
            if (Append == null)
            {
                // Collapsing null to false means a new instance writes "append": false into the
                // JSON instead of omitting the key.
                this.Append = false;
            }
            else
            {
                this.Append = Append;
            }
            this.ConditionName = ConditionName;
            this.CreatedAt = CreatedAt;
            this.DataId = DataId;
            this.DatasourceClass = DatasourceClass;
            this.DatasourceId = DatasourceId;
            // use default value if no "DayFirstDefault" provided
            if (DayFirstDefault == null)
            {
                // Same null-to-false rule as Append. Assigning the property afterwards can still
                // store null, so readers cannot assume this is never null.
                this.DayFirstDefault = false;
            }
            else
            {
                this.DayFirstDefault = DayFirstDefault;
            }
            this.Description = Description;
            // Row and column positions are stored as given. Nothing in this class checks their
            // range, so zero or negative values pass through unchanged.
            this.DescriptionRow = DescriptionRow;
            this.EffectivePermissions = EffectivePermissions;
            // By its summary this index is 0-based, while NameRow counts rows from 1. Copying a
            // number from one kind of setting to the other without adjusting shifts it by one.
            this.EndColumnIndex = EndColumnIndex;
            this.EndColumnName = EndColumnName;
            // Left null, the delimiter is dropped from the JSON rather than sent with a default
            // value.
            this.FieldDelimiter = FieldDelimiter;
            this.Filename = Filename;
            this.FirstDataRow = FirstDataRow;
            this.Id = Id;
            this.InterpolationMethod = InterpolationMethod;
            this.InterpolationMethodRow = InterpolationMethodRow;
            // use default value if no "IsArchived" provided
            if (IsArchived == null)
            {
                this.IsArchived = false;
            }
            else
            {
                this.IsArchived = IsArchived;
            }
            // use default value if no "IsRedacted" provided
            if (IsRedacted == null)
            {
                this.IsRedacted = false;
            }
            else
            {
                this.IsRedacted = IsRedacted;
            }
            this.ItemType = ItemType;
            this.KeyColumnIndex = KeyColumnIndex;
            this.KeyColumnName = KeyColumnName;
            this.KeyFormat = KeyFormat;
            // use default value if no "LenientDaylightSavings" provided
            if (LenientDaylightSavings == null)
            {
                this.LenientDaylightSavings = false;
            }
            else
            {
                this.LenientDaylightSavings = LenientDaylightSavings;
            }
            // Duration and interpolation limits are kept as opaque strings. This class neither
            // parses nor checks them.
            this.MaximumDuration = MaximumDuration;
            this.MaximumInterpolation = MaximumInterpolation;
            this.MaximumInterpolationRow = MaximumInterpolationRow;
            this.Name = Name;
            this.NamePrefix = NamePrefix;
            this.NameRow = NameRow;
            this.NameSuffix = NameSuffix;
            this.ScopedTo = ScopedTo;
            this.StatusMessage = StatusMessage;
            this.TimeZone = TimeZone;
            this.TranslationKey = TranslationKey;
            this.Type = Type;
            this.UpdatedAt = UpdatedAt;
            this.ValidationMode = ValidationMode;
            // Kept as one comma-separated string such as "1,2,3" and not split or checked here.
            // Although the two are described as mutually exclusive, nothing here stops both this
            // and ValueColumnNames from being set at once.
            this.ValueColumnIndices = ValueColumnIndices;
            this.ValueColumnNames = ValueColumnNames;
            this.ValueUom = ValueUom;
            this.ValueUomRow = ValueUomRow;
        }
        
        /// <summary>
        /// Gets or Sets AdditionalProperties
        /// </summary>
        [DataMember(Name="additionalProperties", EmitDefaultValue=false)]
        public List<ScalarPropertyV1> AdditionalProperties { get; set; }

        /// <summary>
        /// Gets or Sets Append
        /// </summary>
        [DataMember(Name="append", EmitDefaultValue=false)]
        public bool? Append { get; set; }

        /// <summary>
        /// For signals in a signal set, the value of this field defines which active condition each sample is \&quot;tagged\&quot; with.
        /// </summary>
        /// <value>For signals in a signal set, the value of this field defines which active condition each sample is \&quot;tagged\&quot; with.</value>
        [DataMember(Name="conditionName", EmitDefaultValue=false)]
        public string ConditionName { get; set; }

        /// <summary>
        /// Gets or Sets CreatedAt
        /// </summary>
        [DataMember(Name="createdAt", EmitDefaultValue=false)]
        public string CreatedAt { get; set; }

        /// <summary>
        /// Gets or Sets DataId
        /// </summary>
        [DataMember(Name="dataId", EmitDefaultValue=false)]
        public string DataId { get; set; }

        /// <summary>
        /// Gets or Sets DatasourceClass
        /// </summary>
        [DataMember(Name="datasourceClass", EmitDefaultValue=false)]
        public string DatasourceClass { get; set; }

        /// <summary>
        /// Gets or Sets DatasourceId
        /// </summary>
        [DataMember(Name="datasourceId", EmitDefaultValue=false)]
        public string DatasourceId { get; set; }

        /// <summary>
        /// Gets or Sets DayFirstDefault
        /// </summary>
        [DataMember(Name="dayFirstDefault", EmitDefaultValue=false)]
        public bool? DayFirstDefault { get; set; }

        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [DataMember(Name="description", EmitDefaultValue=false)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or Sets DescriptionRow
        /// </summary>
        [DataMember(Name="descriptionRow", EmitDefaultValue=false)]
        public long? DescriptionRow { get; set; }

        /// <summary>
        /// Gets or Sets EffectivePermissions
        /// </summary>
        [DataMember(Name="effectivePermissions", EmitDefaultValue=false)]
        public PermissionsV1 EffectivePermissions { get; set; }

        /// <summary>
        /// For CSV datafiles only. When specified, limits value/condition columns which are processed to end at this column index; 0-based. If not set, all columns until the end of the CSV are processed.
        /// </summary>
        /// <value>For CSV datafiles only. When specified, limits value/condition columns which are processed to end at this column index; 0-based. If not set, all columns until the end of the CSV are processed.</value>
        [DataMember(Name="endColumnIndex", EmitDefaultValue=false)]
        public long? EndColumnIndex { get; set; }

        /// <summary>
        /// Name of the final column to read data from. Optional.
        /// </summary>
        /// <value>Name of the final column to read data from. Optional.</value>
        [DataMember(Name="endColumnName", EmitDefaultValue=false)]
        public string EndColumnName { get; set; }

        /// <summary>
        /// File associated with this datafile record.
        /// </summary>
        /// <value>File associated with this datafile record.</value>
        [DataMember(Name="filename", EmitDefaultValue=false)]
        public string Filename { get; set; }

        /// <summary>
        /// Gets or Sets FirstDataRow
        /// </summary>
        [DataMember(Name="firstDataRow", EmitDefaultValue=false)]
        public long? FirstDataRow { get; set; }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or Sets InterpolationMethod
        /// </summary>
        [DataMember(Name="interpolationMethod", EmitDefaultValue=false)]
        public string InterpolationMethod { get; set; }

        /// <summary>
        /// Gets or Sets InterpolationMethodRow
        /// </summary>
        [DataMember(Name="interpolationMethodRow", EmitDefaultValue=false)]
        public long? InterpolationMethodRow { get; set; }

        /// <summary>
        /// Gets or Sets IsArchived
        /// </summary>
        [DataMember(Name="isArchived", EmitDefaultValue=false)]
        public bool? IsArchived { get; set; }

        /// <summary>
        /// Gets or Sets IsRedacted
        /// </summary>
        [DataMember(Name="isRedacted", EmitDefaultValue=false)]
        public bool? IsRedacted { get; set; }

        /// <summary>
        /// Index of the CSV column containing timestamps. Note that these timestamps are the same for all signals within the file.
        /// </summary>
        /// <value>Index of the CSV column containing timestamps. Note that these timestamps are the same for all signals within the file.</value>
        [DataMember(Name="keyColumnIndex", EmitDefaultValue=false)]
        public long? KeyColumnIndex { get; set; }

        /// <summary>
        /// Name of the CSV column containing timestamps.
        /// </summary>
        /// <value>Name of the CSV column containing timestamps.</value>
        [DataMember(Name="keyColumnName", EmitDefaultValue=false)]
        public string KeyColumnName { get; set; }

        /// <summary>
        /// Gets or Sets LenientDaylightSavings
        /// </summary>
        [DataMember(Name="lenientDaylightSavings", EmitDefaultValue=false)]
        public bool? LenientDaylightSavings { get; set; }

        /// <summary>
        /// Gets or Sets MaximumDuration
        /// </summary>
        [DataMember(Name="maximumDuration", EmitDefaultValue=false)]
        public string MaximumDuration { get; set; }

        /// <summary>
        /// Gets or Sets MaximumInterpolation
        /// </summary>
        [DataMember(Name="maximumInterpolation", EmitDefaultValue=false)]
        public string MaximumInterpolation { get; set; }

        /// <summary>
        /// Gets or Sets MaximumInterpolationRow
        /// </summary>
        [DataMember(Name="maximumInterpolationRow", EmitDefaultValue=false)]
        public long? MaximumInterpolationRow { get; set; }

        /// <summary>
        /// Fallback name of the uploaded datafile; which is usually the filename minus any extension.
        /// </summary>
        /// <value>Fallback name of the uploaded datafile; which is usually the filename minus any extension.</value>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Any prefix to be applied to signal/output names. Names will be of the form: NamePrefix + name + NameSuffix.
        /// </summary>
        /// <value>Any prefix to be applied to signal/output names. Names will be of the form: NamePrefix + name + NameSuffix.</value>
        [DataMember(Name="namePrefix", EmitDefaultValue=false)]
        public string NamePrefix { get; set; }

        /// <summary>
        /// Index of the row (not column) containing names for each signal. By default, the first row, Row 1, is used.
        /// </summary>
        /// <value>Index of the row (not column) containing names for each signal. By default, the first row, Row 1, is used.</value>
        [DataMember(Name="nameRow", EmitDefaultValue=false)]
        public long? NameRow { get; set; }

        /// <summary>
        /// Any suffix to be applied to signal/output names. Names will be of the form: NamePrefix + name + NameSuffix.
        /// </summary>
        /// <value>Any suffix to be applied to signal/output names. Names will be of the form: NamePrefix + name + NameSuffix.</value>
        [DataMember(Name="nameSuffix", EmitDefaultValue=false)]
        public string NameSuffix { get; set; }

        /// <summary>
        /// For signals in a signal set, only Telneria content under this specified workbook will have access to the datum. Primarily used when uploading datafiles from Formula Parameters. Should be null, except for indirect use when CSV is uploaded from FormulaParameter.
        /// </summary>
        /// <value>For signals in a signal set, only Telneria content under this specified workbook will have access to the datum. Primarily used when uploading datafiles from Formula Parameters. Should be null, except for indirect use when CSV is uploaded from FormulaParameter.</value>
        [DataMember(Name="scopedTo", EmitDefaultValue=false)]
        public string ScopedTo { get; set; }

        /// <summary>
        /// Gets or Sets StatusMessage
        /// </summary>
        [DataMember(Name="statusMessage", EmitDefaultValue=false)]
        public string StatusMessage { get; set; }

        /// <summary>
        /// Gets or Sets TimeZone
        /// </summary>
        [DataMember(Name="timeZone", EmitDefaultValue=false)]
        public string TimeZone { get; set; }

        /// <summary>
        /// An id for a specific supported csv translation. A list of supported translation keys can be obtained with requests to api/csv-import except in certain circumstances, so consult the UI if unsure. Setting this field prevents the need for setting the many translation related fields (such as keyColumnName) and is a quicker validation of the schema.
        /// </summary>
        /// <value>An id for a specific supported csv translation. A list of supported translation keys can be obtained with requests to api/csv-import except in certain circumstances, so consult the UI if unsure. Setting this field prevents the need for setting the many translation related fields (such as keyColumnName) and is a quicker validation of the schema.</value>
        [DataMember(Name="translationKey", EmitDefaultValue=false)]
        public string TranslationKey { get; set; }

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [DataMember(Name="type", EmitDefaultValue=false)]
        public string Type { get; set; }

        /// <summary>
        /// Gets or Sets UpdatedAt
        /// </summary>
        [DataMember(Name="updatedAt", EmitDefaultValue=false)]
        public string UpdatedAt { get; set; }

        /// <summary>
        /// The column numbers, separated by commas, of value column  within the csv which may or may not represent a signal to be added  Optional and mutually exclusive with valueColumnNames, which is what  you will most like want since numbers are harder to keep track of, but  parallels the key columns index settings for situations where your not  sure what the column name should be.  currently only used for INPUTS wizard and columnIndices may\&quot; or \&quot;0\&quot; \&quot;1,2,3\&quot;
        /// </summary>
        /// <value>The column numbers, separated by commas, of value column  within the csv which may or may not represent a signal to be added  Optional and mutually exclusive with valueColumnNames, which is what  you will most like want since numbers are harder to keep track of, but  parallels the key columns index settings for situations where your not  sure what the column name should be.  currently only used for INPUTS wizard and columnIndices may\&quot; or \&quot;0\&quot; \&quot;1,2,3\&quot;</value>
        [DataMember(Name="valueColumnIndices", EmitDefaultValue=false)]
        public string ValueColumnIndices { get; set; }

        /// <summary>
        /// The column names, separated by commas, of value column  within the csv which may or may not represent a signal to be added  Optional and mutually exclusive with valueColumnIndices, which is what  you will most like want since names are easier to keep track of, but  parallels the key columns index settings for situations where your not  sure what the column name should be. Value Columns names of \&quot;A Value Column Name\&quot; or \&quot;A Value Column Name,Another Value Column Name\&quot;
        /// </summary>
        /// <value>The column names, separated by commas, of value column  within the csv which may or may not represent a signal to be added  Optional and mutually exclusive with valueColumnIndices, which is what  you will most like want since names are easier to keep track of, but  parallels the key columns index settings for situations where your not  sure what the column name should be. Value Columns names of \&quot;A Value Column Name\&quot; or \&quot;A Value Column Name,Another Value Column Name\&quot;</value>
        [DataMember(Name="valueColumnNames", EmitDefaultValue=false)]
        public string ValueColumnNames { get; set; }

        /// <summary>
        /// Gets or Sets ValueUom
        /// </summary>
        [DataMember(Name="valueUom", EmitDefaultValue=false)]
        public string ValueUom { get; set; }

        /// <summary>
        /// Gets or Sets ValueUomRow
        /// </summary>
        [DataMember(Name="valueUomRow", EmitDefaultValue=false)]
        public long? ValueUomRow { get; set; }
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Readable dump meant for logs and debugging, not for parsing. Each member becomes a
            // line of the form "  Name: value" inside "class DatafileOutputV1 { ... }". A null
            // member prints nothing after the colon, so null and an empty string look the same.
            var sb = new StringBuilder();
            sb.Append("class DatafileOutputV1 {\n");
            // List<T> does not override ToString, so this prints the list's type name rather than
            // its elements.
            sb.Append("  AdditionalProperties: ").Append(AdditionalProperties).Append("\n");
            // Nullable bools print as "True" or "False", and as nothing when null.
            sb.Append("  Append: ").Append(Append).Append("\n");
            sb.Append("  ConditionName: ").Append(ConditionName).Append("\n");
            sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
            sb.Append("  DataId: ").Append(DataId).Append("\n");
            sb.Append("  DatasourceClass: ").Append(DatasourceClass).Append("\n");
            sb.Append("  DatasourceId: ").Append(DatasourceId).Append("\n");
            sb.Append("  DayFirstDefault: ").Append(DayFirstDefault).Append("\n");
            sb.Append("  Description: ").Append(Description).Append("\n");
            sb.Append("  DescriptionRow: ").Append(DescriptionRow).Append("\n");
            sb.Append("  EffectivePermissions: ").Append(EffectivePermissions).Append("\n");
            sb.Append("  EndColumnIndex: ").Append(EndColumnIndex).Append("\n");
            sb.Append("  EndColumnName: ").Append(EndColumnName).Append("\n");
            sb.Append("  FieldDelimiter: ").Append(FieldDelimiter).Append("\n");
            sb.Append("  Filename: ").Append(Filename).Append("\n");
            sb.Append("  FirstDataRow: ").Append(FirstDataRow).Append("\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  InterpolationMethod: ").Append(InterpolationMethod).Append("\n");
            sb.Append("  InterpolationMethodRow: ").Append(InterpolationMethodRow).Append("\n");
            sb.Append("  IsArchived: ").Append(IsArchived).Append("\n");
            sb.Append("  IsRedacted: ").Append(IsRedacted).Append("\n");
            sb.Append("  ItemType: ").Append(ItemType).Append("\n");
            sb.Append("  KeyColumnIndex: ").Append(KeyColumnIndex).Append("\n");
            sb.Append("  KeyColumnName: ").Append(KeyColumnName).Append("\n");
            // Enums print their C# member name, such as MONTHDAYYEAR12HRCLOCK, not the wire text
            // MONTH_DAY_YEAR_12HRCLOCK that ToJson produces.
            sb.Append("  KeyFormat: ").Append(KeyFormat).Append("\n");
            sb.Append("  LenientDaylightSavings: ").Append(LenientDaylightSavings).Append("\n");
            sb.Append("  MaximumDuration: ").Append(MaximumDuration).Append("\n");
            sb.Append("  MaximumInterpolation: ").Append(MaximumInterpolation).Append("\n");
            sb.Append("  MaximumInterpolationRow: ").Append(MaximumInterpolationRow).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  NamePrefix: ").Append(NamePrefix).Append("\n");
            sb.Append("  NameRow: ").Append(NameRow).Append("\n");
            sb.Append("  NameSuffix: ").Append(NameSuffix).Append("\n");
            sb.Append("  ScopedTo: ").Append(ScopedTo).Append("\n");
            sb.Append("  StatusMessage: ").Append(StatusMessage).Append("\n");
            sb.Append("  TimeZone: ").Append(TimeZone).Append("\n");
            sb.Append("  TranslationKey: ").Append(TranslationKey).Append("\n");
            sb.Append("  Type: ").Append(Type).Append("\n");
            sb.Append("  UpdatedAt: ").Append(UpdatedAt).Append("\n");
            sb.Append("  ValidationMode: ").Append(ValidationMode).Append("\n");
            sb.Append("  ValueColumnIndices: ").Append(ValueColumnIndices).Append("\n");
            sb.Append("  ValueColumnNames: ").Append(ValueColumnNames).Append("\n");
            sb.Append("  ValueUom: ").Append(ValueUom).Append("\n");
            sb.Append("  ValueUomRow: ").Append(ValueUomRow).Append("\n");
            // The result ends with a newline, so concatenated dumps stay on separate lines.
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // The output follows the attributes above: camelCase names from DataMember, enums as
            // their EnumMember text, null members omitted, indented layout. A default-constructed
            // instance therefore produces only the five false flags: append, dayFirstDefault,
            // isArchived, isRedacted and lenientDaylightSavings.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // "as" yields null for null and for any object that is not a DatafileOutputV1, and the
            // typed overload turns that into false. Instances of derived types pass the cast and
            // are compared on these members only.
            return Equals(obj as DatafileOutputV1);
        }

        /// <summary>
        /// Returns true if DatafileOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of DatafileOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DatafileOutputV1 other)
        {
            // The class defines no == operator, so this is a plain reference test against null.
            if (other == null)
                return false;

            // Every member takes part, compared in declaration order, and the first mismatch ends
            // the comparison. In each member's pair, == covers two nulls and, for strings and
            // nullable values, equal contents. A null on only one side is unequal. Strings compare
            // ordinally and case-sensitively, so "data.csv" and "Data.csv" differ. CreatedAt and
            // UpdatedAt compare as text, so the same instant written in two notations counts as
            // different. For AdditionalProperties, == only catches the same list instance;
            // otherwise both lists must hold pairwise equal elements in the same order. Two empty
            // lists are equal, but null and an empty list are not.
            return 
                (
                    AdditionalProperties == other.AdditionalProperties ||
                    AdditionalProperties != null &&
                    other.AdditionalProperties != null &&
                    AdditionalProperties.SequenceEqual(other.AdditionalProperties)
                ) && 
                (
                    Append == other.Append ||
                    Append != null &&
                    Append.Equals(other.Append)
                ) && 
                (
                    ConditionName == other.ConditionName ||
                    ConditionName != null &&
                    ConditionName.Equals(other.ConditionName)
                ) && 
                (
                    CreatedAt == other.CreatedAt ||
                    CreatedAt != null &&
                    CreatedAt.Equals(other.CreatedAt)
                ) && 
                (
                    DataId == other.DataId ||
                    DataId != null &&
                    DataId.Equals(other.DataId)
                ) && 
                (
                    DatasourceClass == other.DatasourceClass ||
                    DatasourceClass != null &&
                    DatasourceClass.Equals(other.DatasourceClass)
                ) && 
                (
                    DatasourceId == other.DatasourceId ||
                    DatasourceId != null &&
                    DatasourceId.Equals(other.DatasourceId)
                ) && 
                (
                    DayFirstDefault == other.DayFirstDefault ||
                    DayFirstDefault != null &&
                    DayFirstDefault.Equals(other.DayFirstDefault)
                ) && 
                (
                    Description == other.Description ||
                    Description != null &&
                    Description.Equals(other.Description)
                ) && 
                (
                    DescriptionRow == other.DescriptionRow ||
                    DescriptionRow != null &&
                    DescriptionRow.Equals(other.DescriptionRow)
                ) && 
                (
                    EffectivePermissions == other.EffectivePermissions ||
                    EffectivePermissions != null &&
                    EffectivePermissions.Equals(other.EffectivePermissions)
                ) && 
                (
                    EndColumnIndex == other.EndColumnIndex ||
                    EndColumnIndex != null &&
                    EndColumnIndex.Equals(other.EndColumnIndex)
                ) && 
                (
                    EndColumnName == other.EndColumnName ||
                    EndColumnName != null &&
                    EndColumnName.Equals(other.EndColumnName)
                ) && 
                (
                    FieldDelimiter == other.FieldDelimiter ||
                    FieldDelimiter != null &&
                    FieldDelimiter.Equals(other.FieldDelimiter)
                ) && 
                (
                    Filename == other.Filename ||
                    Filename != null &&
                    Filename.Equals(other.Filename)
                ) && 
                (
                    FirstDataRow == other.FirstDataRow ||
                    FirstDataRow != null &&
                    FirstDataRow.Equals(other.FirstDataRow)
                ) && 
                (
                    Id == other.Id ||
                    Id != null &&
                    Id.Equals(other.Id)
                ) && 
                (
                    InterpolationMethod == other.InterpolationMethod ||
                    InterpolationMethod != null &&
                    InterpolationMethod.Equals(other.InterpolationMethod)
                ) && 
                (
                    InterpolationMethodRow == other.InterpolationMethodRow ||
                    InterpolationMethodRow != null &&
                    InterpolationMethodRow.Equals(other.InterpolationMethodRow)
                ) && 
                (
                    IsArchived == other.IsArchived ||
                    IsArchived != null &&
                    IsArchived.Equals(other.IsArchived)
                ) && 
                (
                    IsRedacted == other.IsRedacted ||
                    IsRedacted != null &&
                    IsRedacted.Equals(other.IsRedacted)
                ) && 
                (
                    ItemType == other.ItemType ||
                    ItemType != null &&
                    ItemType.Equals(other.ItemType)
                ) && 
                (
                    KeyColumnIndex == other.KeyColumnIndex ||
                    KeyColumnIndex != null &&
                    KeyColumnIndex.Equals(other.KeyColumnIndex)
                ) && 
                (
                    KeyColumnName == other.KeyColumnName ||
                    KeyColumnName != null &&
                    KeyColumnName.Equals(other.KeyColumnName)
                ) && 
                (
                    KeyFormat == other.KeyFormat ||
                    KeyFormat != null &&
                    KeyFormat.Equals(other.KeyFormat)
                ) && 
                (
                    LenientDaylightSavings == other.LenientDaylightSavings ||
                    LenientDaylightSavings != null &&
                    LenientDaylightSavings.Equals(other.LenientDaylightSavings)
                ) && 
                (
                    MaximumDuration == other.MaximumDuration ||
                    MaximumDuration != null &&
                    MaximumDuration.Equals(other.MaximumDuration)
                ) && 
                (
                    MaximumInterpolation == other.MaximumInterpolation ||
                    MaximumInterpolation != null &&
                    MaximumInterpolation.Equals(other.MaximumInterpolation)
                ) && 
                (
                    MaximumInterpolationRow == other.MaximumInterpolationRow ||
                    MaximumInterpolationRow != null &&
                    MaximumInterpolationRow.Equals(other.MaximumInterpolationRow)
                ) && 
                (
                    Name == other.Name ||
                    Name != null &&
                    Name.Equals(other.Name)
                ) && 
                (
                    NamePrefix == other.NamePrefix ||
                    NamePrefix != null &&
                    NamePrefix.Equals(other.NamePrefix)
                ) && 
                (
                    NameRow == other.NameRow ||
                    NameRow != null &&
                    NameRow.Equals(other.NameRow)
                ) && 
                (
                    NameSuffix == other.NameSuffix ||
                    NameSuffix != null &&
                    NameSuffix.Equals(other.NameSuffix)
                ) && 
                (
                    ScopedTo == other.ScopedTo ||
                    ScopedTo != null &&
                    ScopedTo.Equals(other.ScopedTo)
                ) && 
                (
                    StatusMessage == other.StatusMessage ||
                    StatusMessage != null &&
                    StatusMessage.Equals(other.StatusMessage)
                ) && 
                (
                    TimeZone == other.TimeZone ||
                    TimeZone != null &&
                    TimeZone.Equals(other.TimeZone)
                ) && 
                (
                    TranslationKey == other.TranslationKey ||
                    TranslationKey != null &&
                    TranslationKey.Equals(other.TranslationKey)
                ) && 
                (
                    Type == other.Type ||
                    Type != null &&
                    Type.Equals(other.Type)
                ) && 
                (
                    UpdatedAt == other.UpdatedAt ||
                    UpdatedAt != null &&
                    UpdatedAt.Equals(other.UpdatedAt)
                ) && 
                (
                    ValidationMode == other.ValidationMode ||
                    ValidationMode != null &&
                    ValidationMode.Equals(other.ValidationMode)
                ) && 
                (
                    ValueColumnIndices == other.ValueColumnIndices ||
                    ValueColumnIndices != null &&
                    ValueColumnIndices.Equals(other.ValueColumnIndices)
                ) && 
                (
                    ValueColumnNames == other.ValueColumnNames ||
                    ValueColumnNames != null &&
                    ValueColumnNames.Equals(other.ValueColumnNames)
                ) && 
                (
                    ValueUom == other.ValueUom ||
                    ValueUom != null &&
                    ValueUom.Equals(other.ValueUom)
                ) && 
                (
                    ValueUomRow == other.ValueUomRow ||
                    ValueUomRow != null &&
                    ValueUomRow.Equals(other.ValueUomRow)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The explicit unchecked block keeps the multiply-and-add from throwing
            // OverflowException if the project is ever built with overflow checking turned on.
            unchecked // Overflow is fine, just wrap
            {
                // Starting at 41, each non-null member folds in as hash * 59 + its hash, in
                // declaration order; a list folds in each of its elements that way instead.
                // A null member is skipped entirely, but false hashes to 0 and
                // still multiplies, so null and false give different results. For a
                // default-constructed instance, where only the five flags are set and all are
                // false: 41 becomes 2419 after Append, then 142721, 8420539 and 496811801. After
                // LenientDaylightSavings it reaches 29311896259, which wraps to -752874813. Every
                // setter is public, so changing a member after the object is placed in a
                // Dictionary or HashSet changes its hash and the collection can no longer find it.
                int hash = 41;
                if (AdditionalProperties != null)
                    foreach (var item in AdditionalProperties)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (Append != null)
                    hash = hash * 59 + Append.GetHashCode();
                // String hash codes are not guaranteed to match across processes or runtimes. The
                // result is only fit for in-memory lookups and must not be stored or sent.
                if (ConditionName != null)
                    hash = hash * 59 + ConditionName.GetHashCode();
                if (CreatedAt != null)
                    hash = hash * 59 + CreatedAt.GetHashCode();
                if (DataId != null)
                    hash = hash * 59 + DataId.GetHashCode();
                if (DatasourceClass != null)
                    hash = hash * 59 + DatasourceClass.GetHashCode();
                if (DatasourceId != null)
                    hash = hash * 59 + DatasourceId.GetHashCode();
                if (DayFirstDefault != null)
                    hash = hash * 59 + DayFirstDefault.GetHashCode();
                if (Description != null)
                    hash = hash * 59 + Description.GetHashCode();
                if (DescriptionRow != null)
                    hash = hash * 59 + DescriptionRow.GetHashCode();
                if (EffectivePermissions != null)
                    hash = hash * 59 + EffectivePermissions.GetHashCode();
                if (EndColumnIndex != null)
                    hash = hash * 59 + EndColumnIndex.GetHashCode();
                if (EndColumnName != null)
                    hash = hash * 59 + EndColumnName.GetHashCode();
                if (FieldDelimiter != null)
                    hash = hash * 59 + FieldDelimiter.GetHashCode();
                if (Filename != null)
                    hash = hash * 59 + Filename.GetHashCode();
                if (FirstDataRow != null)
                    hash = hash * 59 + FirstDataRow.GetHashCode();
                if (Id != null)
                    hash = hash * 59 + Id.GetHashCode();
                if (InterpolationMethod != null)
                    hash = hash * 59 + InterpolationMethod.GetHashCode();
                if (InterpolationMethodRow != null)
                    hash = hash * 59 + InterpolationMethodRow.GetHashCode();
                if (IsArchived != null)
                    hash = hash * 59 + IsArchived.GetHashCode();
                if (IsRedacted != null)
                    hash = hash * 59 + IsRedacted.GetHashCode();
                if (ItemType != null)
                    hash = hash * 59 + ItemType.GetHashCode();
                if (KeyColumnIndex != null)
                    hash = hash * 59 + KeyColumnIndex.GetHashCode();
                if (KeyColumnName != null)
                    hash = hash * 59 + KeyColumnName.GetHashCode();
                if (KeyFormat != null)
                    hash = hash * 59 + KeyFormat.GetHashCode();
                if (LenientDaylightSavings != null)
                    hash = hash * 59 + LenientDaylightSavings.GetHashCode();
                if (MaximumDuration != null)
                    hash = hash * 59 + MaximumDuration.GetHashCode();
                if (MaximumInterpolation != null)
                    hash = hash * 59 + MaximumInterpolation.GetHashCode();
                if (MaximumInterpolationRow != null)
                    hash = hash * 59 + MaximumInterpolationRow.GetHashCode();
                if (Name != null)
                    hash = hash * 59 + Name.GetHashCode();
                if (NamePrefix != null)
                    hash = hash * 59 + NamePrefix.GetHashCode();
                if (NameRow != null)
                    hash = hash * 59 + NameRow.GetHashCode();
                if (NameSuffix != null)
                    hash = hash * 59 + NameSuffix.GetHashCode();
                if (ScopedTo != null)
                    hash = hash * 59 + ScopedTo.GetHashCode();
                if (StatusMessage != null)
                    hash = hash * 59 + StatusMessage.GetHashCode();
                if (TimeZone != null)
                    hash = hash * 59 + TimeZone.GetHashCode();
                if (TranslationKey != null)
                    hash = hash * 59 + TranslationKey.GetHashCode();
                if (Type != null)
                    hash = hash * 59 + Type.GetHashCode();
                if (UpdatedAt != null)
                    hash = hash * 59 + UpdatedAt.GetHashCode();
                if (ValidationMode != null)
                    hash = hash * 59 + ValidationMode.GetHashCode();
                if (ValueColumnIndices != null)
                    hash = hash * 59 + ValueColumnIndices.GetHashCode();
                if (ValueColumnNames != null)
                    hash = hash * 59 + ValueColumnNames.GetHashCode();
                if (ValueUom != null)
                    hash = hash * 59 + ValueUom.GetHashCode();
                if (ValueUomRow != null)
                    hash = hash * 59 + ValueUomRow.GetHashCode();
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
            // This is an iterator with no yield return, so it always produces an empty sequence.
            // Object-level validation through DataAnnotations therefore never reports an error for
            // this type, and no member carries a validation attribute either.
            yield break;
        }
    }
}
