namespace Telneria.Link.Connector.Wonderware.Resources
{
    /// <summary>
    /// Values written into the sample connections of a new config. Blank credentials mean
    /// integrated security.
    /// </summary>
    public static class WonderwareDefaults
    {
        public static string Username => "";

        public static string Password => "";

        public static string SqlPort => "1433";
    }
}
