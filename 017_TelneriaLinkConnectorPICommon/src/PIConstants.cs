/*
 * Holds the shared names, defaults and lookup lists used by the PI and AF connector code. The
 * three property names are the keys that PIAuthPropertiesManager writes and deletes on the
 * datasource. The two attribute lists are built by reflection over the public static fields of a
 * type, so they follow whatever fields that type declares.
 */
using OSIsoft.AF.PI;
using Telneria.Link.SDK.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Telneria.Utilities;

namespace Telneria.Link.Connector.PI.Common
{
    public class PIConstants
    {
        /// <summary>
        /// These three names must match between the store and delete paths in
        /// PIAuthPropertiesManager, because deletion is done by name.
        /// </summary>
        public const string ReferencedDatasourceIdPropertyName = "Referenced Datasource ID";
        public const string ReferencedDatasourceClassPropertyName = "Referenced Datasource Class";
        public const string AdditionalGroupsToSyncPropertyName = "Additional Groups To Sync";

        // This is the name of the world identity in AF
        public const string AFWORLD_IDENTITY_NAME = "world";

        // This is the name of the world identity in PI
        public const string PIWORLD_IDENTITY_NAME = "piworld";

        public const string PIServerIDPropertyName = "PI Server ID";
        
        public const string PIDatasourceClass = "OSIsoft PI";
        public const string AFDatasourceClass = "OSIsoft AF";
        public const string AFEventFramesDatasourceClass = "OSIsoft AF Event Frames";

        public const int DEFAULT_DISPLAY_DIGITS = -5;

        public const string ServerDiscoveryLogMessage =
            "Server discovery is disabled. If you want the connector to find newly-added {0} servers, " +
            "temporarily re-enable server discovery by setting ServerDiscoveryEnabled to true, setting it back " +
            "to false when the new servers have been added to the configuration.";

        /// <summary>
        /// Wrapped as read-only so shared callers cannot change the list.
        /// </summary>
        public static readonly ReadOnlyCollection<string> DefaultPIPointAttributes = 
            new List<string>{ "changedate","descriptor","exdesc",
                             "engunits", "pointsource", "instrumenttag","excmax","compmax",
                             "displaydigits", "step", "datasecurity", "ptsecurity" }.AsReadOnly();

        /// <summary>
        /// Each public static field must hold a non-null string, or the cast or ToLower fails
        /// during type initialization. The values are lowercased, unlike PIPointAttributes, so
        /// comparisons against them need lowercase input.
        /// </summary>
        public static readonly ReadOnlyCollection<string> ReservedSignalProperties = 
            typeof(ReservedSignalProperties).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Select(f => ((string) f.GetValue(null))).Select(f => f.ToLower()).ToList().AsReadOnly();

        /// <summary>
        /// Not lowercased, so the values keep the casing of the library constants.
        /// </summary>
        public static readonly ReadOnlyCollection<string> PIPointAttributes =
            typeof(OSIsoft.AF.PI.PICommonPointAttributes).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Select(f => ((string) f.GetValue(null))).ToList().AsReadOnly();

        public static readonly ReadOnlyCollection<PIPointType> PILinearInterpolationTypes =
            new List<PIPointType>() { PIPointType.Float16, PIPointType.Float32, PIPointType.Float64, PIPointType.Timestamp }.AsReadOnly();

        /// <summary>
        /// Takes the DateTime for TimeInstant zero, rounded up to 100 ns, then adds one tick so the
        /// result lies strictly after that instant.
        /// </summary>
        public static readonly DateTime PiMinimumTime = new TimeInstant(0L).ToDateTimeRoundUpTo100ns().AddTicks(1);

        public static class PIStatusCodes
        {
            /// <summary>
            /// Named status codes that callers can compare against error codes returned by the PI
            /// API.
            /// </summary>
            public static readonly int
                EventCollectionExceededMaximumAllowed = -11091,
                PIPointNotFound = -12011,
                PinetRpcResolverOffline = -10733,
                PinetBrokenConnection = -10734;
        }
    }
}
