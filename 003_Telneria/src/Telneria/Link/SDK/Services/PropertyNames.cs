/*
 * Fixes the display names that property transforms use as the Property of an input or output;
 * PropertyTransformer matches on the Type name to find the transforms that apply to one item type.
 */
namespace Telneria.Link.SDK.Services
{
    /// <summary>
    /// Display names by which property transforms read and write the standard fields of items.
    /// </summary>
    public static class PropertyNames
    {
        /// <summary>
        /// Matched with case-sensitive string equality when transforms are selected by type.
        /// </summary>
        public const string Type = "Type";
        /// <summary>
        /// A capsule transform can match on this name even though the Data ID is not a capsule
        /// property.
        /// </summary>
        public const string DataId = "Data ID";
        public const string DatasourceClass = "Datasource Class";
        public const string DatasourceId = "Datasource ID";
        public const string HostId = "Host ID";
        public const string Description = "Description";
        public const string Formula = "Formula";
        /// <summary>
        /// Unlike the other names, this one has no spaces, so an input or output must spell it
        /// exactly this way to match.
        /// </summary>
        public const string FormulaParameters = "FormulaParameters";
        public const string HistoricalDataVersion = "Historical Data Version";
        public const string MaximumDuration = "Maximum Duration";
        public const string Name = "Name";
        public const string PreviousDataId = "Previous Data ID";
        public const string ReplaceCapsuleProperties = "Replace Capsule Properties";
        public const string ScopedTo = "Scoped To";
        public const string SyncToken = "Sync Token";
        public const string SourceSecurityString = "Source Security String";
        public const string SecurityString = "Security String";
        public const string UnitOfMeasure = "Unit Of Measure";
        public const string InterpolationMethod = "Interpolation Method";
        public const string KeyUnitOfMeasure = "Key Unit Of Measure";
        public const string MaximumInterpolation = "Maximum Interpolation";
        public const string NumberFormat = "Number Format";
        public const string ValueUnitOfMeasure = "Value Unit Of Measure";
    }
}
