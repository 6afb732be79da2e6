/*
 * Test double that returns a fixed server array, or throws a configured exception instead.
 */
using System;
using Opc;
using Opc.Hda;
using Telneria.Link.Connector.HDA.Wrapper.GalneLin.Com;

namespace Telneria.Link.Connector.HDA.Wrapper.Sim.Com
{
	public class ServerEnumerator : GalneLin.Com.ServerEnumerator
    {
        public ServerEnumerator(GalneLin.Server[] availableServers)
	    {
            this.availableServers = availableServers;
        }

	    /// <summary>
	    /// The exception stays set and is thrown on every later enumeration until null is passed.
	    /// </summary>
	    public void ThrowGetAvailableServersException(Exception e)
	    {
	        throwGetAvailableServersException = e;
	    }

	    public GalneLin.Server[] GetAvailableServers(Specification specification)
	    {
	        if (throwGetAvailableServersException != null)
	        {
	            throw throwGetAvailableServersException;
	        }
	        // Returns the same array given at construction, ignoring the specification.
	        return availableServers;
	    }

	    private readonly GalneLin.Server[] availableServers;
	    private Exception throwGetAvailableServersException;
    }
}
