namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// What a config provider found for a name: the object (null when nothing is stored) and
    /// the provider it came from, which is where it gets saved back to.
    /// </summary>
    public class ConfigObjectWrapper
    {
        public ConfigObjectWrapper(ConfigObject configObject, IConfigObjectProvider source)
        {
            ConfigObject = configObject;
            Source = source;
        }

        public ConfigObject ConfigObject { get; }

        public IConfigObjectProvider Source { get; }
    }
}
