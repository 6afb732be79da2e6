/*
 * Common contract for naming, addressing, connecting and disposing an OPC server, shared by the
 * real and simulated implementations.
 */
using Opc;

namespace Telneria.Link.Connector.HDA.Wrapper.GalneLin
{
	public interface Server
    {
        string Name { get; set; }
        URL Url { get; set; }
        bool IsConnected { get; }

        void Connect();
        void Connect(ConnectData connectData);
        void Disconnect();
        void Dispose();
    }
}
