/*
 * Looks up a client endpoint by name in the given configuration and maps its binding name to a new
 * binding object. It can then overlay a named binding configuration from the same file, and
 * finally pairs the binding with the caller's address. A missing endpoint or an unsupported
 * binding name throws InvalidOperationException.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;

namespace DataAccessServiceClientLibrary
{
    /// <summary>
    /// Builds a channel factory for an endpoint named in a mapped configuration file: the endpoint's binding and
    /// binding configuration are read from the file, the address is the one given. Mono's System.ServiceModel has no
    /// ConfigurationChannelFactory, so ClientServices builds its factories here.
    /// </summary>
    internal static class ConfigFactory
    {
        internal static ChannelFactory<T> Create<T>(string endpointConfigurationName, Configuration configuration, EndpointAddress endpointAddress)
        {
            var clientSection = (ClientSection)configuration.GetSection("system.serviceModel/client");
            ChannelEndpointElement endpoint = null;
            foreach (ChannelEndpointElement element in clientSection.Endpoints)
            {
                if (element.Name == endpointConfigurationName)
                {
                    endpoint = element;
                    // The first endpoint with a matching name wins, so any later duplicates are
                    // ignored.
                    break;
                }
            }
            if (endpoint == null)
            {
                throw new InvalidOperationException("No endpoint named " + endpointConfigurationName + " in " + configuration.FilePath);
            }

            Binding binding;
            // C# string switches are case-sensitive, so "BasicHttpBinding" matches no case and
            // falls to the throw.
            switch (endpoint.Binding)
            {
                case "basicHttpBinding":
                    binding = new BasicHttpBinding();
                    break;
                case "netTcpBinding":
                    binding = new NetTcpBinding();
                    break;
                case "wsHttpBinding":
                    binding = new WSHttpBinding();
                    break;
                default:
                    throw new InvalidOperationException("Binding " + endpoint.Binding + " of endpoint " + endpointConfigurationName + " is not supported");
            }

            // With no binding configuration, the binding keeps its constructor defaults.
            if (!string.IsNullOrEmpty(endpoint.BindingConfiguration))
            {
                var bindings = (BindingsSection)configuration.GetSection("system.serviceModel/bindings");
                foreach (var configured in bindings[endpoint.Binding].ConfiguredBindings)
                {
                    // If no configured binding has this name, nothing is applied and no error is
                    // raised, so a misspelled name silently leaves the defaults in place.
                    if (configured.Name == endpoint.BindingConfiguration)
                    {
                        configured.ApplyConfiguration(binding);
                    }
                }
            }
            return new ChannelFactory<T>(binding, endpointAddress);
        }
    }
}
