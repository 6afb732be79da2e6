/*
 * Holds signal property names as string constants, so each name keeps one exact spelling, spaces
 * and case included.
 */
namespace Telneria.Utilities { 

    /// <summary>
    /// Being const, each value is compiled into the code that uses it, so changing one needs those
    /// callers rebuilt too.
    /// </summary>
    public static class ReservedSignalProperties {
        public const string Guid = "GUID";
        public const string Id = "ID";
        public const string DatasourceClass = "Datasource Class";
        public const string DatasourceID = "Datasource ID";
        public const string DataId = "Data ID";
        public const string Name = "Name";
        public const string Description = "Description";
        public const string InterpolationMethod = "Interpolation Method";
        public const string MaximumInterpolation = "Maximum Interpolation";
        public const string SourceMaximumInterpolation = "Source Maximum Interpolation";
        public const string OverrideMaximumInterpolation = "Override Maximum Interpolation";
        public const string KeyUom = "Key Unit Of Measure";
        public const string ValueUom = "Value Unit Of Measure";
        public const string Formula = "Formula";
        public const string UIConfig = "UIConfig";
        public const string SyncToken = "Sync Token";
    }
}
