// Stand-in for Opc.Server, Opc.Factory and Opc.IBrowsePosition of the OPC .NET API: the server base class the
// enumerator returns, the factory that reaches a server, and a position in a paged browse.
using System;

namespace Opc
{
    public interface IBrowsePosition : IDisposable, ICloneable
    {
    }

    /// <summary>Makes the connection to the server named by a URL.</summary>
    public abstract class Factory : IDisposable
    {
        /// <summary>Opens the server at the URL with the given credentials; throws when it cannot be reached.</summary>
        internal abstract OpcCom.HdaServerData CreateInstance(URL url, ConnectData connectData);

        public virtual void Dispose()
        {
        }
    }

    public class Server : IDisposable
    {
        protected Factory factory;
        private URL url;

        public Server(Factory factory, URL url)
        {
            this.factory = factory;
            Url = url;
        }

        public string Name { get; set; }

        public URL Url
        {
            get { return url; }
            set
            {
                url = value;
                if (Name == null && value != null)
                    Name = value.Path;
            }
        }

        public virtual bool IsConnected
        {
            get { return false; }
        }

        public virtual void Connect()
        {
            Connect(null);
        }

        public virtual void Connect(ConnectData connectData)
        {
            throw new NotSupportedException("This server does not accept connections: " + url);
        }

        public virtual void Disconnect()
        {
        }

        public virtual void Dispose()
        {
            Disconnect();
        }
    }
}
