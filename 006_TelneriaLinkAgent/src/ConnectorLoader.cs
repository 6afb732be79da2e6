/*
 * Finds connector assemblies by expanding each configured search pattern against the executing
 * assembly's directory, loads them, and instantiates each non-abstract exported type that
 * implements IConnector or IConnectorV2. V2 instances are wrapped in ConnectorV2Host so callers
 * receive a single list of IConnector. Initialize must set the search paths before
 * LoadConnectorDLLs runs. Failures are logged and skipped at the level where they occur: a DLL
 * that will not load, a type that will not construct, or an error while scanning a DLL. Connectors
 * are unique by Name, and the first one loaded wins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using log4net;
using Telneria.Link.Agent.Interfaces;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Agent
{
    public class ConnectorLoader : IConnectorLoader
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public string[] ConnectorSearchPaths { get; private set; }

        public void Initialize(string[] connectorSearchPaths)
        {
            ConnectorSearchPaths = connectorSearchPaths;
        }

        public List<IConnector> LoadConnectorDLLs()
        {
            var executablePath = Assembly.GetExecutingAssembly().Location;
            var connectorList = new List<IConnector>();

            // A null ConnectorSearchPaths, left when Initialize was never called, makes this
            // foreach throw.
            foreach (var connectorDllPath in ConnectorSearchPaths)
            {
                log.InfoFormat("Searching for connectors using path: '{0}'", connectorDllPath);
                // Sorting also decides duplicates: if A.dll and B.dll both provide a connector
                // named X, A.dll is loaded first and its X is kept.
                var paths = FileSystemGlob.Find(connectorDllPath, Path.GetDirectoryName(executablePath))
					// Make sure that we go in alphabetical order
					.OrderBy(s => s);

                // Set by the first path yielded, so only an empty match list triggers the message
                // at the end of this iteration.
                var matches = false;
                foreach (var dll in paths)
                {
                    matches = true;
                    log.InfoFormat("Loading candidate DLL: '{0}'", dll);
                    Assembly assembly = null;
                    try
                    {
                        assembly = Assembly.UnsafeLoadFrom(dll);
                    }
                    catch (Exception e)
                    {
                        log.ErrorFormat("Could not load assembly '{0}':\n{1}", dll, e);
                        continue;
                    }

					// Becomes true at the first non-abstract exported type; the message below is
					// logged only when a DLL has none.
					var foundConnectorType = false;
					try
                    {
                        foreach (var type in assembly.GetExportedTypes())
                        {
                            if (type.IsAbstract)
                            {
                                continue;
                            }

                            foundConnectorType = true;

	                        var duplicate = false;
	                        IConnector connector = null;

	                        // IConnector is checked first, so a type implementing both interfaces
	                        // is used directly and not wrapped. CreateInstance needs a public
	                        // parameterless constructor; a failure skips only this type.
	                        if (type.GetInterfaces().Contains(typeof(IConnector)))
	                        {
		                        try
		                        {
			                        connector = (IConnector) Activator.CreateInstance(type);
		                        }
		                        catch (Exception e)
		                        {
			                        log.ErrorFormat("Could not instantiate class '{0}', exception:\n{1}", type, e);
			                        continue;
		                        }
	                        }
	                        else if (type.GetInterfaces().Contains(typeof(IConnectorV2)))
	                        {
		                        IConnectorV2 connectorV2;

		                        try
		                        {
			                        connectorV2 = (IConnectorV2) Activator.CreateInstance(type);
		                        }
		                        catch (Exception e)
		                        {
			                        log.ErrorFormat("Could not instantiate class '{0}', exception:\n{1}", type, e);
			                        continue;
		                        }

		                        // Wrap the V2 implementation with a class that's compatible with the old IConnector interface
		                        connector = new ConnectorV2Host(connectorV2);
	                        }

	                        if (connector != null)
                            {
                                // Names are compared with case-sensitive ordinal Equals against
                                // every connector kept so far, including earlier types from the
                                // same DLL.
                                foreach (var loadedConnector in connectorList)
                                {
                                    if (loadedConnector.Name.Equals(connector.Name))
                                    {
                                        log.InfoFormat("Connector '{0}' already loaded",
                                            connector.Name);
                                        duplicate = true;
                                        break;
                                    }
                                }

                                if (!duplicate)
                                {
                                    connectorList.Add(connector);
                                    log.InfoFormat("Successfully loaded Connector '{0}'", connector.Name);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception from GetExportedTypes or from a connector's Name abandons
                        // the rest of this DLL but keeps connectors already added from it; the
                        // continue also skips the no-types message.
                        log.ErrorFormat("Error loading connector '{0}':\n{1}", dll, e);
                        continue;
                    }

                    if (!foundConnectorType)
                    {
                        log.InfoFormat("No types found in DLL '{0}' that implement IConnector interface", dll);
                    }
                }

                if (!matches)
                {
                    log.InfoFormat("No matching DLLs found on search path '{0}'", connectorDllPath);
                }
            }

            // Empty, not null, when no pattern matches or nothing loads.
            return connectorList;
        }
    }
}
