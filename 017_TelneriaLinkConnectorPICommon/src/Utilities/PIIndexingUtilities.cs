/*
 * Turns PI points and AF attributes into SignalWithIdInputV1 records for indexing, and offers
 * helpers for the property lists and schedules that indexing uses. Each builder lists named
 * actions, each of which fills one field or adds one property. processActions runs them in order
 * and logs and skips any that throw, so one bad attribute costs only its own property. The AF
 * builder first builds from the attribute's PI point, if it has one, and then overwrites name,
 * description, units, interpolation and display settings from the AF attribute. Both builders
 * finish by deriving NumberFormat from the "Display Digits" property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using OSIsoft.AF;
using OSIsoft.AF.Asset;
using OSIsoft.AF.PI;
using Constants = Telneria.Link.SDK.Utilities.Constants;
using Telneria.Link.Connector.PI.Common.Interfaces;
using log4net;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;
using Telneria.Link.Connector.PI.Common.CurrentAFSDK;

namespace Telneria.Link.Connector.PI.Common.Utilities
{
    public class PIIndexingUtilities
    {
        /// <summary>
        /// One logger shared by every static method of the class.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Worked out once, when the type initializes, from the installed AF SDK version; it gates
        /// whether AF display digits are read at all.
        /// </summary>
        private static readonly bool supportsDisplayDigits = new PISystems().Version.FromVersionString().IsAtLeast(AFSDKVersion.V_2_10_0);
        /// <summary>
        /// Shared instance that turns PI security strings into identity/rights pairs for
        /// buildTelneriaSecurityString.
        /// </summary>
        private static readonly PIVersioningUtilities piVersioningUtilities = new PIVersioningUtilities();

        /// <summary>
        /// Builds the signal from the point's attributes, then stamps the fields that tie it to its
        /// source: the point ID as DataId, a fixed datasource class, and the caller's datasource ID
        /// and sync token.
        /// </summary>
        public static SignalWithIdInputV1 SeriesInputFromPIPoint(IPIPoint point, string datasourceID, SecurityAttributeSpec securityAttributeSpec, string syncToken, List<UserSpecifiedProperty> userSpecifiedProperties)
        {
            var signal = buildProperties(point, securityAttributeSpec, userSpecifiedProperties);
            signal.DataId = point.ID.ToString();
            signal.DatasourceClass = "OSIsoft PI";
            signal.DatasourceId = datasourceID;
            signal.SyncToken = syncToken;
            return signal;
        }

        /// <summary>
        /// Signals built this way get no DataId, datasource or sync token here; only the PI-point
        /// entry point sets them.
        /// </summary>
        public static SignalWithIdInputV1 SeriesInputFromAFAttribute(IAFAttribute afAttribute, SecurityAttributeSpec securityAttributeSpec,
            Action<IPIPoint> piPointTracker, List<UserSpecifiedProperty> userSpecifiedProperties)
        {
            return buildProperties(afAttribute, securityAttributeSpec, piPointTracker, userSpecifiedProperties);
        }

        /// <summary>
        /// Throws on the first property name missing from the default attribute list, so a property
        /// outside the bulk-loaded set fails loudly instead of causing a fetch per point.
        /// </summary>
        public static void CheckIfAttributesAreLoaded(List<ScalarPropertyV1> attributes)
        {
            foreach (var attribute in attributes)
            {
                if (!PIConstants.DefaultPIPointAttributes.Contains(attribute.Name))
                {
                    throw new InvalidOperationException("You have requested a PI attribute that is not in the query list that was sent to the server. " +
                                                        "This is an extremely inefficient thing to do. " +
                                                        "Add your attribute to PIUtilities.DefaultPIPointAttributes.");
                }
            }
        }

        /// <summary>
        /// User names come first, followed by the defaults; duplicates between the two are kept. A
        /// null list yields only a copy of the defaults.
        /// </summary>
        public static List<string> GetAllPropertiesToLoad(List<string> userSpecifiedProperties)
        {
            if (userSpecifiedProperties != null)
            {
                return new List<string>(userSpecifiedProperties.Concat(PIConstants.DefaultPIPointAttributes));
            }
            return PIConstants.DefaultPIPointAttributes.ToList();
        }

        /// <summary>
        /// Projects each user property to its PI attribute name; a null list passes through as
        /// null, so only the defaults are loaded.
        /// </summary>
        private static List<string> GetAllPropertiesToLoad(List<UserSpecifiedProperty> userSpecifiedProperties)
        {
            return GetAllPropertiesToLoad(userSpecifiedProperties?.Select(p => p.PIAttributeName)?.ToList());
        }

        /// <summary>
        /// Validates user properties against the public field names of PICommonPointAttributes.
        /// Names are first matched to those fields ignoring case and surrounding spaces, so "
        /// descriptor " becomes "Descriptor". The first invalid entry throws ArgumentException and
        /// aborts the whole list rather than being dropped.
        /// </summary>
        public static List<UserSpecifiedProperty> CleanUserSpecifiedPropertiesList(List<UserSpecifiedProperty> additionalProperties)
        {
            var cleanList = new List<UserSpecifiedProperty>();
            // Field names, not field values: users name the constant, and
            // addUserSpecifiedPropertiesToActions later reads the field to get the real PI
            // attribute name.
            var piAttributeNames = typeof(PICommonPointAttributes).GetFields().Select(field => field.Name).ToList();
            foreach (var property in additionalProperties)
            {
                var cleanProperty = new KeyValuePair<string, string>(
                    property.TelneriaPropertyName,
                    cleanUserSpecifiedAttributeName(property.PIAttributeName, piAttributeNames)
                );
                if (isValidPIAttribute(cleanProperty, piAttributeNames))
                {
                    cleanList.Add(new UserSpecifiedProperty(cleanProperty.Key, cleanProperty.Value));
                }
            }
            return cleanList;
        }

        public static TimeSpan ParseIncrementalIndexingFrequency(string frequency)
        {
            // The pattern is not anchored, and \w also matches digits. "15 m" gives 15 minutes,
            // and "1h30m" gives 1 hour, because the unit group takes "h30m".
            var incrementalIndexingRegex = new Regex(@"\s*(\d+)\s*(\w+)\s*");
            var frequencyMatch = incrementalIndexingRegex.Match(frequency);
            if (!frequencyMatch.Success)
            {
                log.ErrorFormat("Could not parse index schedule frequency '{0}', setting to default (1h)", frequency);
                // Re-matching the literal "1h" gives the groups that the rest of the method reads,
                // so the no-match path behaves like an explicit one-hour setting.
                frequency = "1h";
                frequencyMatch = incrementalIndexingRegex.Match(frequency);
            }
            var frequencyValue = int.Parse(frequencyMatch.Groups[1].Value);
            var frequencyUnits = frequencyMatch.Groups[2].Value.ToLower();
            // This only warns and does not return. A week value such as "2w" matches none of the
            // prefixes below and ends at the one-hour default.
            if (frequencyUnits.StartsWith("w") || frequencyUnits.StartsWith("mo"))
            {
                log.WarnFormat("Units of week (w) or month (mo) are not supported for incremental indexing");
            }

            // Only the unit's first letters are checked, so "d", "day" and "days" are all days.
            // The order decides overlaps, so an "m" prefix is tested only after "d" and "h".
            if (frequencyUnits.StartsWith("d"))
            {
                return TimeSpan.FromDays(frequencyValue);
            }

            if (frequencyUnits.StartsWith("h"))
            {
                return TimeSpan.FromHours(frequencyValue);
            }

            if (frequencyUnits.StartsWith("m"))
            {
                return TimeSpan.FromMinutes(frequencyValue);
            }

            if (frequencyUnits.StartsWith("s"))
            {
                return TimeSpan.FromSeconds(frequencyValue);
            }

            // Reached for units with no supported prefix, including "w"; the frequency is logged
            // and one hour is used.
            log.ErrorFormat("Unrecognized time unit on incremental indexing frequency '{0}', setting to default (1h). Supported units: d, h, m, s", frequency);
            return TimeSpan.FromHours(1);
        }

        /// <summary>
        /// Appends one deferred action per user property. Each action runs later, inside
        /// processActions, with the other actions of the same signal.
        /// </summary>
        private static void addUserSpecifiedPropertiesToActions(List<UserSpecifiedProperty> userSpecifiedProperties,
            IPIPoint point, SignalWithIdInputV1 seriesInput, List<KeyValuePair<string, Action>> actions)
        {
            foreach (var property in userSpecifiedProperties)
            {
                // The property's PI attribute name is the name of a public static field on
                // PICommonPointAttributes. The field's string value is the attribute actually
                // read. A missing or non-string field yields null.
                var piAttribute = typeof(PICommonPointAttributes).GetField(property.PIAttributeName, BindingFlags.Static | BindingFlags.Public)?.GetValue(null) as string;
                if (piAttribute == null)
                {
                    log.WarnFormat("Could not get property {0}", property.PIAttributeName);
                    // An unknown name is logged and skipped, so the signal still gets every other
                    // property.
                    continue;
                }

                // The local function captures this iteration's property and the shared
                // seriesInput. Its value is added under the user's Telneria property name.
                void action() => addScalarProperty(seriesInput.AdditionalProperties, point, piAttribute, property.TelneriaPropertyName);
                actions.Add(new KeyValuePair<string, Action>(property.TelneriaPropertyName, action));
            }
        }

        /// <summary>
        /// If the attribute has no PI point, or the point can't be read, the result starts empty
        /// with PILinear interpolation. Only the AF-derived actions below then fill it.
        /// </summary>
        private static SignalWithIdInputV1 buildProperties(IAFAttribute afAttribute, SecurityAttributeSpec securityAttributeSpec,
            Action<IPIPoint> piPointTracker, List<UserSpecifiedProperty> userSpecifiedProperties)
        {
            var seriesInput = new SignalWithIdInputV1();
            seriesInput.InterpolationMethod = "PILinear";
            // The freshly built object is given a property list here so that the AF actions can
            // add to it even when no PI-derived signal replaces it.
            if (seriesInput.AdditionalProperties == null)
            {
                seriesInput.AdditionalProperties = new List<ScalarPropertyV1>();
            }

            IPIPoint piPoint;
            try
            {
                // Reading the data reference or its PIPoint can throw for some attributes. That
                // case is treated like having no point and is traced rather than warned.
                piPoint = afAttribute.DataReference?.PIPoint;
            }
            catch (Exception ex)
            {
                log.TraceFormat("Unable to load PI Point for {0}: {1}", afAttribute.GetPath(), ex.Message);
                piPoint = null;
            }

            if (piPoint != null)
            {
                try
                {
                    // The first build uses only what the point already has loaded. If no property
                    // named "pointsource" comes back, the full attribute list is bulk-loaded and
                    // the signal rebuilt, so the extra load happens only when needed.
                    seriesInput = buildProperties(piPoint, securityAttributeSpec, userSpecifiedProperties);
                    if (!seriesInput.AdditionalProperties.Exists(p => p.Name == "pointsource"))
                    {
                        piPoint.LoadAttributes(GetAllPropertiesToLoad(userSpecifiedProperties).ToArray());
                        seriesInput = buildProperties(piPoint, securityAttributeSpec, userSpecifiedProperties);
                    }
                }
                catch (Exception ex)
                {
                    // Failures here keep whatever seriesInput holds at that moment (the fresh
                    // object, or the first build), and the AF actions still run on it.
                    log.WarnFormat("Unable to load PI Point properties for {0}: {1}", afAttribute.GetPath(), ex);
                }
            }

            // These actions run after the PI build, so the AF name, description and units replace
            // the PI values, and the AF path is added beside "PI Path".
            var actions = new List<KeyValuePair<string, Action>>
            {
                new KeyValuePair<string, Action>("Name", () =>
                {
                    seriesInput.Name = afAttribute.Name;
                }),
                new KeyValuePair<string, Action>("Description", () =>
                {
                    seriesInput.Description = afAttribute.Description;
                }),
                new KeyValuePair<string, Action>("UOM", () =>
                {
                    // The PI point's unit, set by the PI build, is the fallback when the AF
                    // attribute has no UOM of its own.
                    var piPointUnitOfMeasure = seriesInput.ValueUnitOfMeasure;
                    seriesInput.ValueUnitOfMeasure = GetUnitOfMeasure(piPointUnitOfMeasure, afAttribute);
                }),
                new KeyValuePair<string, Action>("Interpolation Method", () =>
                {
                    // Runs after the UOM action, so an attribute that resolved to "string" units
                    // is forced to Step.
                    if (afAttribute.Step || seriesInput.ValueUnitOfMeasure == "string")
                    {
                        seriesInput.InterpolationMethod = "Step";
                    }
                    else if (Type.GetTypeCode(afAttribute.Type) != TypeCode.Object)
                    {
                        var hasLinearInterpolation = Type.GetTypeCode(afAttribute.Type) == TypeCode.Single ||
                                                     Type.GetTypeCode(afAttribute.Type) == TypeCode.Double ||
                                                     Type.GetTypeCode(afAttribute.Type) == TypeCode.Decimal ||
                                                     Type.GetTypeCode(afAttribute.Type) == TypeCode.DateTime;
                        seriesInput.InterpolationMethod = hasLinearInterpolation ? "PILinear" : "Step";
                    }
                }),
                new KeyValuePair<string, Action>("AF Path", () =>
                {
                    seriesInput.AdditionalProperties.Add(new ScalarPropertyV1
                    {
                        Name = "AF Path",
                        Value = afAttribute.GetPath()
                    });
                }),
                new KeyValuePair<string, Action>("Display Units", () =>
                {
                    // Replaces the PI engineering-units value that the PI build may have added, so
                    // the property appears once. Without an AF default UOM, the PI value stays as
                    // it is.
                    var displayUnitsProperty = seriesInput.AdditionalProperties.Find(p => p.Name == "Display Units");
                    if (displayUnitsProperty != null && afAttribute.DefaultUOM != null)
                    {
                        displayUnitsProperty.Value = afAttribute.DefaultUOM.Abbreviation;
                    }
                    else if (afAttribute.DefaultUOM != null)
                    {
                        seriesInput.AdditionalProperties.Add(new ScalarPropertyV1
                        {
                            Name = "Display Units",
                            Value = afAttribute.DefaultUOM.Abbreviation
                        });
                    }
                }),
                new KeyValuePair<string, Action>("Display Digits", () =>
                {
                    // When the PI build added "Display Digits", the AF value replaces it only if
                    // it differs from the default digits constant. When the PI build added none,
                    // the AF value is added whenever the SDK version supports it.
                    var displayDigitsProperty = seriesInput.AdditionalProperties.Find(p => p.Name == "Display Digits");
                    if (displayDigitsProperty != null)
                    {
                        if (supportsDisplayDigits && afAttribute.DisplayDigits != PIConstants.DEFAULT_DISPLAY_DIGITS)
                        {
                            displayDigitsProperty.Value = afAttribute.DisplayDigits;
                        }
                    }
                    else if (supportsDisplayDigits)
                    {
                        seriesInput.AdditionalProperties.Add(new ScalarPropertyV1
                        {
                            Name = "Display Digits",
                            Value = afAttribute.DisplayDigits
                        });
                    }
                })
            };

            // The attribute's path identifies the signal in any warnings or slow-query logs.
            processActions(actions, afAttribute.GetPath());
            // Runs last, so NumberFormat reflects the final "Display Digits" value, AF or PI.
            addNumberFormat(seriesInput);

            return seriesInput;
        }

        /// <summary>
        /// Gets the unit of measure for the given attribute. Note: If the attribute is a capsule property, ensure
        /// that the attribute is loaded to avoid getting the unit of measure for the root attribute rather than
        /// the child (capsule) attribute.
        /// </summary>
        /// <param name="piPointUnitOfMeasure"></param>
        /// <param name="afAttribute"></param>
        /// <param name="forCapsuleProperty">Set to true if this unit of measure is for a capsule property rather than the numeric PI Point value (default false).</param>
        /// <returns></returns>
        public static string GetUnitOfMeasure(string piPointUnitOfMeasure, IAFAttribute afAttribute, bool forCapsuleProperty = false)
        {
            // Precedence: AF default UOM, then AF source UOM, then the PI point's unit. The PI
            // "string" unit is dropped to null when the AF type is anything other than object. For
            // example, a double attribute with no UOM on a string point gets null here, and a
            // double type then keeps null.
            var unitSymbol = afAttribute.DefaultUOM?.Abbreviation ?? afAttribute.SourceUOM?.Abbreviation ??
                             ((piPointUnitOfMeasure == "string" && afAttribute.Type != typeof(object)) ? null : piPointUnitOfMeasure);

            // The type checks override every UOM found above. Enumerations and strings become
            // "string", and DateTime becomes "ns", or "string" for capsule properties.
            if (afAttribute.Type == typeof(AFEnumerationValue))
            {
                unitSymbol = "string";
            }
            else if (Type.GetTypeCode(afAttribute.Type) == TypeCode.String)
            {
                unitSymbol = "string";
            }
            else if (Type.GetTypeCode(afAttribute.Type) == TypeCode.DateTime)
            {
                unitSymbol = forCapsuleProperty ? "string" : "ns";
            }

            return unitSymbol;
        }

        public static string GetPIPointUnitOfMeasure(IPIPoint point)
        {
            // A missing attribute comes back from getAttribute as null, which becomes an empty
            // string here and then null below.
            var unitSymbol = Convert.ToString(getAttribute(point, PICommonPointAttributes.EngineeringUnits));

            if (string.IsNullOrWhiteSpace(unitSymbol))
            {
                unitSymbol = null;
            }

            // The point type wins over engineering units: string and digital points report
            // "string", and timestamp points report "ns".
            if (point.PointType == PIPointType.String || point.PointType == PIPointType.Digital)
            {
                unitSymbol = "string";
            }
            else if (point.PointType == PIPointType.Timestamp)
            {
                unitSymbol = "ns";
            }

            return unitSymbol;
        }

        /// <summary>
        /// Each built-in action is keyed by the property it fills, and that key appears in
        /// warnings. User-specified actions are appended after the security action, so their
        /// properties follow the built-in ones in AdditionalProperties.
        /// </summary>
        private static SignalWithIdInputV1 buildProperties(IPIPoint point, SecurityAttributeSpec securityAttributeSpec,
            List<UserSpecifiedProperty> userSpecifiedProperties)
        {
            var seriesInput = new SignalWithIdInputV1();
            seriesInput.AdditionalProperties = new List<ScalarPropertyV1>();

            var actions = new List<KeyValuePair<string, Action>>
            {
                new KeyValuePair<string, Action>("Name", () => seriesInput.Name = point.Name),
                new KeyValuePair<string, Action>(PICommonPointAttributes.Descriptor,
                    () => seriesInput.Description = Convert.ToString(getAttribute(point, PICommonPointAttributes.Descriptor))),
                new KeyValuePair<string, Action>(PICommonPointAttributes.PointType, () =>
                {
                    // Step when the point is flagged step or its type is outside the
                    // linear-interpolation set; PILinear otherwise.
                    seriesInput.InterpolationMethod = point.Step || !PIConstants.PILinearInterpolationTypes.Contains(point.PointType) ? "Step" : "PILinear";
                }),
                new KeyValuePair<string, Action>(PICommonPointAttributes.EngineeringUnits, () =>
                {
                    seriesInput.ValueUnitOfMeasure = GetPIPointUnitOfMeasure(point);
                }),
                new KeyValuePair<string, Action>("PI Path", () =>
                {
                    seriesInput.AdditionalProperties.Add(new ScalarPropertyV1
                    {
                        Name = "PI Path",
                        Value = point.GetPath()
                    });
                }),
                new KeyValuePair<string, Action>("Display Units",
                    () => addScalarProperty(seriesInput.AdditionalProperties, point, PICommonPointAttributes.EngineeringUnits, "Display Units")),
                new KeyValuePair<string, Action>("Extended Descriptor",
                    () => addScalarProperty(seriesInput.AdditionalProperties, point, PICommonPointAttributes.ExtendedDescriptor, "Extended Descriptor")),
                new KeyValuePair<string, Action>("Point Source",
                    () => addScalarProperty(seriesInput.AdditionalProperties, point, "pointsource", "Point Source")),
                new KeyValuePair<string, Action>("Instrument Tag",
                    () => addScalarProperty(seriesInput.AdditionalProperties, point, PICommonPointAttributes.InstrumentTag, "Instrument Tag")),
                new KeyValuePair<string, Action>("Exception Maximum",
                    () => addScalarProperty(seriesInput.AdditionalProperties, point, PICommonPointAttributes.ExceptionMaximum, "Exception Maximum")),
                new KeyValuePair<string, Action>("Compressing",
                    () => addScalarProperty(seriesInput.AdditionalProperties, point, PICommonPointAttributes.Compressing, "Compressing")),
                new KeyValuePair<string, Action>("Compression Maximum",
                    () => addScalarProperty(seriesInput.AdditionalProperties, point, PICommonPointAttributes.CompressionMaximum, "Compression Maximum")),
                new KeyValuePair<string, Action>("Display Digits",
                    () => addScalarProperty(seriesInput.AdditionalProperties, point, PICommonPointAttributes.DisplayDigits, "Display Digits"))
            };

            // With security off, the signal carries a fixed marker and no point security
            // attributes are requested.
            if (securityAttributeSpec.IncludeSecurityAttribute)
            {
                actions.Add(new KeyValuePair<string, Action>("Security String", () =>
                    addSecurityStringsFromPIPoint(point, securityAttributeSpec, seriesInput)));
            }
            else
            {
                actions.Add(new KeyValuePair<string, Action>("Security String", () => seriesInput.SecurityString = Constants.SECURITY_STRING_NOT_USED));
            }


            // Runs before any action has added properties, so it checks only what the list already
            // holds.
            CheckIfAttributesAreLoaded(seriesInput.AdditionalProperties);

            if (userSpecifiedProperties != null)
            {
                addUserSpecifiedPropertiesToActions(userSpecifiedProperties, point, seriesInput, actions);
            }

            // Runs every queued action against the same seriesInput. The point's path labels any
            // warnings.
            processActions(actions, point.GetPath());
            addNumberFormat(seriesInput);

            return seriesInput;
        }

        private static void addSecurityStringsFromPIPoint(IPIPoint point, SecurityAttributeSpec securityAttributeSpec, SignalWithIdInputV1 seriesInput)
        {
            IDictionary<string, object> securityAttributes = null;
            // Both security attributes are requested in one call, and both must be present to
            // build the permission string.
            securityAttributes = point.GetAttributes(new[] { PICommonPointAttributes.DataSecurity, PICommonPointAttributes.PointSecurity });
            if (securityAttributes.TryGetValue(PICommonPointAttributes.PointSecurity, out var psec) &&
                securityAttributes.TryGetValue(PICommonPointAttributes.DataSecurity, out var dsec))
            {
                // The raw PI strings are kept as dsec='...' psec='...' next to the translated
                // Telneria string.
                seriesInput.SourceSecurityString = string.Format("dsec='{0}' psec='{1}'", dsec, psec);
                seriesInput.SecurityString = buildTelneriaSecurityString(point, dsec.ToString(), psec.ToString(), securityAttributeSpec);
            }
            else
            {
                log.ErrorFormat("Unable to get ptsecurity & datasecurity for '{0}'", point.Name);
                // On failure the source string keeps its usual shape with empty values, and the
                // Telneria security string is empty.
                seriesInput.SourceSecurityString = "dsec='' psec=''";
                seriesInput.SecurityString = "";
            }
        }

        /// <summary>
        /// Builds one permission per identity found in either security string. Data security rights
        /// become ReadData/WriteData, and point security rights become ReadMetadata/WriteMetadata.
        /// For example, an identity with ReadWrite in data security and Read in point security gets
        /// ReadData, WriteData and ReadMetadata.
        /// </summary>
        private static string buildTelneriaSecurityString(IPIPoint point, string piDatasecurityString, string piPointsecurityString, SecurityAttributeSpec securityAttributeSpec)
        {
            var dataSecurityRights = piVersioningUtilities.GetSecurityRights(piDatasecurityString)
                .ToDictionary(e => e.Key, e => e.Value);
            var pointSecurityRights = piVersioningUtilities.GetSecurityRights(piPointsecurityString)
                .ToDictionary(e => e.Key, e => e.Value);
            var permissions = new List<TelneriaPermission>();
            // Distinct merges identities named in both strings, so each identity yields at most
            // one permission.
            foreach (var key in dataSecurityRights.Keys.Concat(pointSecurityRights.Keys).Distinct())
            {
                var telneriaPermission = new TelneriaPermission();
                // The "piworld" identity, matched ignoring case, is replaced by the configured
                // mapping. It is not prefixed with a datasource.
                if (securityAttributeSpec.PIWorldMapping != null && key.ToLower().Equals("piworld"))
                {
                    telneriaPermission.Identity = securityAttributeSpec.PIWorldMapping;
                }
                else
                {
                    telneriaPermission.Identity = key;
                    // Other identities are qualified as "OSIsoft PI/{datasourceId}/{identity}"
                    // when the point's server ID has a mapped datasource; otherwise they stay
                    // bare.
                    if (securityAttributeSpec.DatasourceIdForPIServerID != null &&
                        securityAttributeSpec.DatasourceIdForPIServerID.TryGetValue(point.Server.UniqueID, out var datasourceId))
                    {
                        telneriaPermission.Identity = $"OSIsoft PI/{datasourceId}/{key}";
                    }
                }

                if (dataSecurityRights.TryGetValue(key, out var rights))
                {
                    // These are exact comparisons, so only the Read, Write and ReadWrite values
                    // grant anything here.
                    if (rights == AFSecurityRights.Read || rights == AFSecurityRights.ReadWrite)
                    {
                        telneriaPermission.ReadData = true;
                    }

                    if (rights == AFSecurityRights.Write || rights == AFSecurityRights.ReadWrite)
                    {
                        telneriaPermission.WriteData = true;
                    }
                }

                if (pointSecurityRights.TryGetValue(key, out rights))
                {
                    if (rights == AFSecurityRights.Read || rights == AFSecurityRights.ReadWrite)
                    {
                        telneriaPermission.ReadMetadata = true;
                    }

                    if (rights == AFSecurityRights.Write || rights == AFSecurityRights.ReadWrite)
                    {
                        telneriaPermission.WriteMetadata = true;
                    }
                }

                // Identities granted nothing are left out, and the rest are joined with "|".
                if (!telneriaPermission.IsEmpty())
                {
                    permissions.Add(telneriaPermission);
                }
            }

            return string.Join("|", permissions.Select(r => r.ToTelneriaString()));
        }

        /// <summary>
        /// Runs every action even when some fail. Any exception other than
        /// ThreadInterruptedException is logged as a warning with the action's key and the
        /// identifier, and the loop goes on.
        /// </summary>
        private static void processActions(List<KeyValuePair<string, Action>> actions, string identifier)
        {
            var timer = new Stopwatch();
            foreach (var action in actions)
            {
                timer.Start();
                try
                {
                    action.Value();
                }
                catch (ThreadInterruptedException)
                {
                    // Rethrown so an interrupted indexing thread stops instead of having the
                    // interrupt logged as a property failure.
                    throw;
                }
                catch (Exception e)
                {
                    log.WarnFormat("Could not add property '{0}' for '{1}' to signal due to exception: {2}", action.Key, identifier, e.Message);
                }

                timer.Stop();
                // Each action is timed on its own, because Reset clears the stopwatch after every
                // check, and only actions over one second are logged.
                if (timer.Elapsed.TotalMilliseconds > 1000)
                {
                    log.DebugFormat("Slow property query for '{0}': Took {1} milliseconds for property {2}",
                        identifier, timer.Elapsed.TotalMilliseconds, action.Key);
                }

                timer.Reset();
            }
        }

        private static void addNumberFormat(SignalWithIdInputV1 seriesInput)
        {
            var digitsProperty = seriesInput.AdditionalProperties.Find(x => x.Name == "Display Digits");
            if (digitsProperty != null)
            {
                // Negative digits mean significant figures and others mean decimal places. For
                // example, -3 gives "SigFig:3", 0 gives "#,##0" and 2 gives "#,##0.00".
                var digits = Convert.ToInt32(digitsProperty.Value);

                string numberFormat = null;
                if (digits < 0)
                {
                    numberFormat = "SigFig:" + Math.Abs(digits);
                }
                else if (digits == 0)
                {
                    numberFormat = "#,##0";
                }
                else
                {
                    numberFormat = "#,##0." + new string('0', digits);
                }

                if (numberFormat != null)
                {
                    seriesInput.NumberFormat = numberFormat;
                }
            }
        }

        /// <summary>
        /// Throws instead of returning false, so one bad entry fails the whole
        /// CleanUserSpecifiedPropertiesList call. The reserved-name check lowercases the key, so it
        /// ignores case if the reserved list is lowercase.
        /// </summary>
        private static bool isValidPIAttribute(KeyValuePair<string, string> attribute, List<string> attributeNames)
        {
            if (attribute.Key == null || attribute.Value == null)
            {
                throw new ArgumentException("Additional property key/value cannot be null");
            }

            if (!attributeNames.Contains(attribute.Value))
            {
                throw new ArgumentException($"{attribute.Value} is not a PI attribute. Possible properties are: " + string.Join(", ", attributeNames));
            }

            if (PIConstants.ReservedSignalProperties.Contains(attribute.Key.ToLower()))
            {
                throw new ArgumentException(
                    $"{attribute.Key} is a reserved property name. Possible properties are: {string.Join(", ", attributeNames)}");
            }

            return true;
        }

        private static string cleanUserSpecifiedAttributeName(string value, List<string> attributeNames)
        {
            // A null or unmatched name is returned unchanged, so isValidPIAttribute reports it
            // with the original spelling.
            var matchedName = attributeNames.FirstOrDefault(a => a.ToLower().Equals(value?.Trim(' ').ToLower()));
            if (matchedName != null)
            {
                return matchedName;
            }

            return value;
        }

        /// <summary>
        /// A KeyNotFoundException, as raised when the attribute is not available on the point,
        /// becomes null. Other exceptions reach the caller.
        /// </summary>
        private static object getAttribute(IPIPoint point, string attributeName)
        {
            try
            {
                return point.GetAttribute(attributeName);
            }
            catch (KeyNotFoundException)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds nothing when the value is null or renders as an empty string. Only
        /// ThreadInterruptedException is caught and rethrown, so other failures propagate to
        /// processActions and are logged there.
        /// </summary>
        private static void addScalarProperty(List<ScalarPropertyV1> properties, IPIPoint point, string attribute, string name)
        {
            try
            {
                var value = getAttribute(point, attribute);
                if (value != null && value.ToString().Length > 0)
                {
                    long? valueLong;
                    try
                    {
                        // Both conversions are attempted so the value's numeric kind can be chosen
                        // below; a failed conversion just leaves that candidate null.
                        valueLong = Convert.ToInt64(value);
                    }
                    catch (Exception)
                    {
                        valueLong = null;
                    }

                    double? valueDouble;
                    try
                    {
                        valueDouble = Convert.ToDouble(value);
                    }
                    catch (Exception)
                    {
                        valueDouble = null;
                    }

                    // Strings are kept as they are, even numeric ones, so "12" stays text.
                    if (value is string)
                    {
                        properties.Add(new ScalarPropertyV1
                        {
                            Name = name,
                            Value = value
                        });
                    }
                    else if (valueLong != null && (valueDouble == null || valueDouble == valueLong))
                    {
                        properties.Add(new ScalarPropertyV1
                        {
                            Name = name,
                            Value = valueLong
                        });
                    }
                    else if (valueDouble != null)
                    {
                        properties.Add(new ScalarPropertyV1
                        {
                            Name = name,
                            Value = valueDouble
                        });
                    }
                    else
                    {
                        // Values that convert to neither number are logged at debug level and
                        // stored as their ToString text.
                        log.Debug($"PIPoint Attribute {attribute} of PIPoint {point.Name} was of type {value.GetType()}; " +
                                  $"property value {value} converted to string {value.ToString()} before posting.");
                        properties.Add(new ScalarPropertyV1
                        {
                            Name = name,
                            Value = value.ToString()
                        });
                    }
                }
            }
            catch (ThreadInterruptedException)
            {
                throw;
            }
        }
    }
}
