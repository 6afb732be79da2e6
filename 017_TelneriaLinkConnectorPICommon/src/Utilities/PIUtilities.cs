/*
 * Static helpers for the PI and AF connectors: time conversion, version comparison, wrapping AF
 * SDK objects in the connector's interfaces, and connection handling.
 * DisconnectOnCertainExceptions links PI calls to a shared ServerDisconnect.
 * BaseAFConnection.Monitor later reads its flags to report the connection as lost and possibly
 * request an agent restart.
 */
using log4net;
using OSIsoft.AF;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.EventFrame;
using OSIsoft.AF.PI;
using OSIsoft.AF.Search;
using OSIsoft.AF.Time;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.SDK.Services;
using System;
using PIConstants = Telneria.Link.Connector.PI.Common.PIConstants;
using ServerDisconnect = Telneria.Link.Connector.PI.Common.ServerDisconnect;

namespace Telneria.Link.Connector.PI.Common.Utilities
{
    public class PIUtilities
    {
        // ReSharper disable once AssignNullToNotNullAttribute
        protected static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static string LocalAfServerWarning(IPISystem server, bool isEventFrames = false)
        {
            // The JSON tip holds the server's name and unique ID, which a user can paste as the
            // additional configuration when adding the connection by hand.
            var addConnectionTip = JsonConfigObjectMapper.ToJson(new
                                   {
                                       afServerName = server.Name,
                                       afServerId = server.UniqueID
                                   })
                                   .ToString();
            // For event frames, the suffix is inserted into both the connector name and the
            // suggested datasource name.
            var eventFrameString = isEventFrames ? " Event Frames" : "";
            return "Agent's AF Connections list includes the agent's host as an Asset Server. " +
                   "Connection must be added manually if desired. " +
                   "To do so, select \"Add Connection\" from the Datasources tab of the Administration page in Telneria. " +
                   $" Select the agent, \".NET Agent: {server.Name}\", in the Agent name field, " +
                   $"then select \"OSIsoft AF{eventFrameString}\" in the Connector field. Enter {server.Name}{eventFrameString} as the Datasource name " +
                   $"and the following as the Additional configuration: \n{addConnectionTip}";
        }

        public static String EncodeDateTimeUTC(DateTime dateTime)
        {
            // ToUniversalTime treats a DateTime of Unspecified kind as local time, and "o" emits
            // the round-trip format ending in Z, which DecodeDateTimeUTC reads back.
            return dateTime.ToUniversalTime().ToString("o");
        }

        public static DateTime DecodeDateTimeUTC(String str)
        {
            // RoundtripKind keeps the zone the string states. A trailing Z parses as UTC and comes
            // back unchanged, an offset is converted to UTC, and a string with no zone is treated
            // as local time by ToUniversalTime.
            var dateTime = DateTime.Parse(str, null, System.Globalization.DateTimeStyles.RoundtripKind);
            return dateTime.ToUniversalTime();
        }

        /// <summary>
        /// The data ID must be the point's numeric ID as text; Int32.Parse throws on non-numeric or
        /// out-of-range input.
        /// </summary>
        public static IPIPoint PIPointFromDataID(IPIServer piServer, string dataId)
        {
            // if we want the ability to find multiple points with different names, we can implement this here
            return piServer.FindPIPoint(Int32.Parse(dataId));
        }

        /// <summary>
        /// Return whether or not a given object is indexed as an AFAttribute representing a PIPoint,
        /// vs. just an AFAttribute representing some user-defined data
        /// </summary>
        public static bool IsAttributePIPoint(IAFAttribute attribute)
        {
            // A null attribute or a null data reference yields false through the null-conditional
            // chain.
            return attribute?.DataReference?.Name == "PI Point";
        }

        public static IPIPoint GetPIPoint(PIPoint piPoint)
        {
            return new Wrapper.Real.PIPoint(piPoint);
        }

        public static IAFElement GetAFElement(AFElement afElement)
        {
            return Wrapper.Real.AFElement.wrap(afElement);
        }

        public static IAFDatabase GetAFDatabase(AFDatabase afDatabase)
        {
            return new Wrapper.Real.AFDatabase(afDatabase);
        }

        /// <summary>
        /// Compares the first three dot-separated parts numerically, most significant first; extra
        /// parts are ignored and fewer than three throws. Example: "2.10.5" against "2.9.0" has
        /// equal majors and 10 &gt; 9, so the result is true, where a plain string comparison would
        /// say false.
        /// </summary>
        public static bool IsAFSDKVersionEqualOrHigher(string afsdkVersion, string comparedToVersion)
        {
            var versionParts = afsdkVersion.Split('.');
            var majorAFSDKVersion = Convert.ToInt32(versionParts[0]);
            var minorAFSDKVersion = Convert.ToInt32(versionParts[1]);
            var maintenanceAFSDKVersion = Convert.ToInt32(versionParts[2]);

            versionParts = comparedToVersion.Split('.');
            var majorComparedToAFSDKVersion = Convert.ToInt32(versionParts[0]);
            var minorComparedToAFSDKVersion = Convert.ToInt32(versionParts[1]);
            var maintenanceComparedToAFSDKVersion = Convert.ToInt32(versionParts[2]);

            if (majorAFSDKVersion == majorComparedToAFSDKVersion)
            {
                if (minorAFSDKVersion == minorComparedToAFSDKVersion)
                {
                    return maintenanceAFSDKVersion >= maintenanceComparedToAFSDKVersion;
                }
                return minorAFSDKVersion > minorComparedToAFSDKVersion;
            }
            return majorAFSDKVersion > majorComparedToAFSDKVersion;
        }

        /// <summary>
        /// Clamp a given DateTime to the possible values of AFTime
        /// </summary>
        /// <param name="dateTime">DateTime to possibly clamp down</param>
        /// <returns>given DateTime converted to an AFTime, and clamped down to the limits of AFTime if needed</returns>
        public static AFTime ClampDateTimeToAFTime(DateTime dateTime)
        {
            // The input is compared as given against the UTC form of each limit, and a value
            // outside the range is replaced by that limit.
            if (dateTime < AFTime.MinValue.UtcTime)
                return AFTime.MinValue;

            if (dateTime > AFTime.MaxValue.UtcTime)
                return AFTime.MaxValue;

            return new AFTime(dateTime);
        }

        public static void DisconnectOnCertainExceptions(Action action, ServerDisconnect serverDisconnect)
        {
            try
            {
                action.Invoke();
                // The restart timer is reset only when the action completes without throwing.
                serverDisconnect.ResetAgentRestartTimer();
            }
            catch (PIException e)
            {
                // Either status code sets DisconnectRequested, so the next Monitor call reports
                // the connection as lost. Other PIException codes and other exception types leave
                // the flag untouched, and every exception is rethrown with its stack intact.
                if (e.StatusCode == PIConstants.PIStatusCodes.PinetRpcResolverOffline)
                {
                    log.Debug("Disconnecting because PI Archive Subsystem appears to be offline");
                    serverDisconnect.DisconnectRequested = true;
                }

                if (e.StatusCode == PIConstants.PIStatusCodes.PinetBrokenConnection)
                {
                    log.Debug("Disconnecting because of PINET Broken Connection");
                    serverDisconnect.DisconnectRequested = true;
                }

                // re-raise
                throw;
            }
        }

        public static void SetConnectionPreference(IPIServers piServers, IPISystems piSystems = null)
        {
            // RequirePrimary is applied to every PI server; AF systems are changed only when a
            // collection is passed.
            foreach (var server in piServers.GetServers()) server.ConnectionInfo.Preference = AFConnectionPreference.RequirePrimary;

            if (piSystems == null) return;
            foreach (var system in piSystems.GetSystems()) system.ConnectionInfo.Preference = AFConnectionPreference.RequirePrimary;
        }
    }
}
