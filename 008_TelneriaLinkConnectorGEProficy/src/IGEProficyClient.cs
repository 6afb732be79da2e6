using System.Collections.Generic;
using log4net;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.GEProficy
{
    /// <summary>
    /// Client of one historian server, as GEProficyConnection uses it. Timestamps are nanoseconds
    /// since the Unix epoch.
    /// </summary>
    public interface IGEProficyClient
    {
        void SetLogger(ILog log);

        void Connect(string host, string user, string password);

        /// <summary>
        /// With a tag, the check reads that tag; without one, it only checks the login.
        /// </summary>
        bool IsConnected(string tag);

        void Disconnect();

        /// <summary>
        /// Puts one signal per tag matching the mask; a null mask lists every tag. The DataId is
        /// the tag name.
        /// </summary>
        void GetTagList(string tagMask, IDatasourceConnectionServiceV2 connectionService);

        /// <summary>
        /// Forward: up to count samples ascending from startNs inclusive. Backward: up to count
        /// samples newest first, before startNs.
        /// </summary>
        List<Sample> GetRawDataByCount(string tag, long startNs, int count, bool forward);
    }
}
