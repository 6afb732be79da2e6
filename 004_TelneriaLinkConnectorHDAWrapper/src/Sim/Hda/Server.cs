/*
 * Simulates an HDA server from a recorded instance loaded from an XML file at construction.
 * Connect, Disconnect and GetStatus throw when the recording holds an error for them. Otherwise
 * they update a connected flag and count invocations for tests to inspect. Name and Url come from
 * the recording and ignore writes, and the timeout is always null. Tests can also inject a
 * one-shot IsConnected failure or force a disconnect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Opc;
using Opc.Hda;
using Telneria.Link.Connector.HDA.Wrapper.Instrumentation;
using Telneria.Link.Connector.HDA.Wrapper.GalneLin.Hda;

namespace Telneria.Link.Connector.HDA.Wrapper.Sim.Hda
{
	/// <summary>
	/// Simulates an OPC Server. This is read from an XML file that specifies how the OPC Server is expected
	/// to behave.
	/// </summary>
	public class Server : GalneLin.Hda.Server
	{
	    private readonly ServerInstance serverInstance;
	    private bool connected;
	    private ConnectData connectData;
	    private Exception exceptionToThrowOnIsConnected;
	    private AttributeCollection attributes = new AttributeCollection();

		public Server(string simulationFile)
		{
			SimulationFile = simulationFile;
			connected = false;
			serverInstance = Instrument.ReadFromXmlFile(simulationFile);
		}

	    public ServerInstance ServerInstance => serverInstance;
	    public readonly string SimulationFile;

	    public bool IsConnected
        {
            get
            {
                // The stored exception is cleared before throwing, so only the next read fails and
                // later reads return the flag again.
                if (exceptionToThrowOnIsConnected != null)
                {
                    var toThrow = exceptionToThrowOnIsConnected;
                    exceptionToThrowOnIsConnected = null;
                    throw toThrow;
                }
                return connected;
            }
        }

		public string Name
		{
			get { return serverInstance.Name; }
			set { }
		}

		public URL Url
		{
			get { return serverInstance.URL; }
			set { }
		}

        public TimeSpan? OpcApiCallTimeout
        {
            get { return null;  }
            set {}
        }

        /// <summary>
        /// Connect and disconnect counts rise only on success, while Dispose counts every call.
        /// </summary>
        public int ConnectInvocations { get; set; }
        public int DisconnectInvocations { get; set; }
        public int DisposeInvocations { get; set; }

        public ConnectData ConnectData => connectData;

        public Opc.Hda.Attribute[] GetAttributes()
        {
            var result = new List<Opc.Hda.Attribute>();
            foreach (var attribute in serverInstance.Attributes)
            {
                // Type.GetType returns null for a name it cannot resolve, so an unknown recorded
                // type yields a null DataType rather than an error.
                result.Add(new Opc.Hda.Attribute()
                {
                    DataType = (attribute.DataType == null) ? null : Type.GetType(attribute.DataType),
                    Description = attribute.Description,
                    ID = attribute.ID,
                    Name = attribute.Name
                });
            }
            return(result.ToArray());
        }

	    public void Connect()
	    {
	        // A failing connect leaves the connected flag, stored connect data and counter
	        // untouched.
	        if (serverInstance.ConnectCall.Error != null)
	        {
	            throw new Exception(serverInstance.ConnectCall.Error.Message);
	        }
	        connected = true;
	        ConnectInvocations++;
	    }

	    public void Connect(ConnectData connectData)
	    {
	        if (serverInstance.ConnectCall.Error != null)
	        {
	            throw new Exception(serverInstance.ConnectCall.Error.Message);
	        }
	        // Kept so tests can check the connect data the caller passed.
	        this.connectData = connectData;
	        connected = true;
	        ConnectInvocations++;
	    }

	    public void Disconnect()
	    {
	        if (serverInstance.DisconnectCall.Error != null)
	        {
	            throw new Exception(serverInstance.DisconnectCall.Error.Message);
	        }
	        connected = false;
	        DisconnectInvocations++;
	    }

	    public void Dispose()
	    {
	        DisposeInvocations++;
	    }

        public void ThrowExceptionOnIsConnected(Exception exceptionToThrowOnIsConnected)
        {
            this.exceptionToThrowOnIsConnected = exceptionToThrowOnIsConnected;
        }

        /// <summary>
        /// Drops the connection without raising the recorded disconnect error or counting a
        /// disconnect.
        /// </summary>
        public void ForceDisconnect()
        {
            connected = false;
        }

	    public IBrowser CreateBrowser(BrowseFilter[] filters, out ResultID[] results)
	    {
	        // Results come straight from the recording whatever filters were passed; the filters
	        // are handed to the simulated browser.
	        results = serverInstance.CreateBrowserCall.Value;
	        return(new Browser(serverInstance.BrowserInstance, filters));
        }

	    public bool IgnoreMaxValues { get; set; }

	    public GalneLin.Hda.Trend CreateTrend()
	    {
	        return(new Trend(this));
	    }

	    public Opc.Hda.ServerStatus GetStatus()
	    {
	        if (serverInstance.GetStatusCall.Error != null)
	        {
	            // The recorded error's result code is wrapped in a ResultIDException.
	            throw new ResultIDException(new ResultID((long) serverInstance.GetStatusCall.Error.ResultID.Code));
	        }
	        return serverInstance.GetStatusCall.Value;
	    }


	    public IdentifiedResult[] ValidateItems(ItemIdentifier[] items)
	    {
	        // Every item is echoed back as its own result without consulting the recording, so an
	        // empty array yields an empty array.
	        var result = new IdentifiedResult[items.Length];
	        for (var i = 0; i < items.Length; i++)
	        {
	            result[i] = new IdentifiedResult(items[i]);
            }
	        return (result);
	    }
    }
}
