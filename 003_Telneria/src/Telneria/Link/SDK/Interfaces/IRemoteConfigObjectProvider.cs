using Telneria.Link.SDK;
using System;

namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// An <see cref="IRemoteConfigObjectProvider"/> is an <see cref="IConfigObjectProvider"/> that loads and saves
    /// configuration from Telneria, either via the SDK or via direct REST calls. It implements <see cref="IRemoteConfigChangeListener"/> in order
    /// to receive callbacks if the configuration objects that are of interest to it change, and can filter these
    /// events appropriately.
    /// </summary>
    public interface IRemoteConfigObjectProvider : IConfigObjectProvider, IRemoteConfigChangeListener
    {
        /// <summary>
        /// Initializes the instance with the appropriate context.
        /// </summary>
        /// <param name="apiProvider">API provider to use to actually transport bytes.</param>
        /// <param name="agentName">Name of the agent.</param>
        void Initialize(ITelneriaApiProvider apiProvider, string agentName);

        /// <summary>
        /// Registers a change callback that will be called when appropriate configuration objects are changed.
        /// </summary>
        /// <param name="callback">Change callback.</param>
        void RegisterChangeCallback(string name, Action<string> callback);

        /// <summary>
        /// Unregisters a change callback that has previously been registered.
        /// </summary>
        void UnregisterChangeCallback(string name);
    }
}
