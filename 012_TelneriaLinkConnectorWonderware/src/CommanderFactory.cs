/*
 * Chooses the Wonderware commander for a connection mode. A SQL commander is always built; in SDK
 * mode it is passed, together with a new SdkAccess, into the SDK commander that is returned.
 */
using Telneria.Link.Connector.Wonderware.Interfaces;
using Telneria.Link.Connector.Wonderware.Resources;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.Wonderware
{
    public class CommanderFactory : ICommanderFactory
    {

        public virtual IWonderwareCommander CreateCommander(string connectionMode)
        {
            var sqlServerApi = new WonderwareSqlCommander(new SqlConnectionWrapper(), new SqlCommandHandlerWrapper());
            // Any other mode, including null, returns the plain SQL commander.
            if (connectionMode == TelneriaConnectionModes.SDK)
            {
                var sdkApi = new SdkAccess(new SdkApiHistorianWrapper(), Constants.GeneralTimeout);
                return new WonderwareSdkCommander(sdkApi, sqlServerApi);
            }            
            
            return sqlServerApi;
        }
    }
}
