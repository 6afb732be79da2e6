namespace Telneria.Link.Connector.DAS.Properties
{
    /// <summary>
    /// Fixed strings of the DAS connector: its datasource class, the tag source it reads by default, the type and
    /// interpolation names it gives signals, and the locator endpoint it looks up in the client configuration file.
    /// </summary>
    internal static class Resources
    {
        internal static string DATASOURCE_CLASS => "DAS";
        internal static string DATASOURCE_NAME => "DAS";
        internal static string ASSET_MANAGER => "ASSET_MANAGER";
        internal static string TELNERIA_TYPE_DOUBLE => "double";
        internal static string TELNERIA_TYPE_INTEGER => "integer";
        internal static string TELNERIA_TYPE_BOOLEAN => "boolean";
        internal static string TELNERIA_TYPE_STRING => "string";
        internal static string TELNERIA_INTERPOLATION_LINEAR => "linear";
        internal static string KEY_DAS_TYPE_PROPERTY_NAME => "Datastore Tag Type";
        internal static string DEFAULT_DAS_SERVICE_ENDPOINT => "DataAccessServiceLocatorEndPoint";
    }
}
