using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.SDK
{
    /// <summary>
    /// Creates the SDK's configuration services for the agent; a test can override a method to
    /// hand in its own.
    /// </summary>
    public class ClassFactory
    {
        public virtual IFileConfigObjectProvider CreateFileConfigObjectProvider()
        {
            return new FileConfigObjectProvider();
        }

        public virtual IFileConfigObjectProvider CreateNoOpFileConfigObjectProvider()
        {
            return new NoOpFileConfigObjectProvider();
        }

        public virtual IRemoteConfigObjectProvider CreateRemoteConfigObjectProvider()
        {
            return new RemoteConfigObjectProvider();
        }

        public virtual IConfigService CreateConfigService()
        {
            return new ConfigService();
        }
    }
}
