/*
 * Connects AF attributes to series and condition values served through the shared sdk wrapper, and
 * feeds new values to AF data pipes by polling. Each attribute's ConfigString is parsed into an
 * AttributeDetails object. On first read that object resolves ActualGuid, swapping the series id
 * against an asset found from an AF element path when one is set. Reads pass ActualGuid to
 * different sdk calls depending on IsCondition. EventSource polls each signed-up attribute through
 * EventPipeValues and publishes the results as Add events. The static config and sdk are only
 * assigned when the telneriaDrConfig getter first runs, and ConfigString's setter does that, so
 * configuration must be set before any read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
using OSIsoft.AF;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.Time;
using OSIsoft.AF.PI;
using System.Linq;
using Newtonsoft.Json;
using System.Diagnostics;

namespace Telneria.Link.DataReference.AF
{
    /// <summary>
    /// AF registers and finds this data reference by its Guid, so the Guid must stay stable for
    /// attributes that already use it.
    /// </summary>
    [Serializable]
    [Guid("B187DD97-3159-400E-93F1-D1115A92B5B8")]
    [Description("Telneria ; Facilitate access to Telneria calculations in OSIsoft tools")]
    public class TelneriaDataReference : AFDataReference
    {
        #region private variables

        /// <summary>
        /// Static, so one config object is shared by every instance in the process, and the
        /// PISystem of the first instance to reach the getter is the one used.
        /// </summary>
        static TelneriaDataReferenceConfig _telneriaDrConfig;

        #endregion

        #region public properties

        /// <summary>
        /// Lazily creates the shared config with double-checked locking and, in the same step,
        /// assigns the static sdk and hands it the config. The setter replaces only the field;
        /// sdk.DRConfig keeps the object it already holds.
        /// </summary>
        internal TelneriaDataReferenceConfig telneriaDrConfig
        {
            get
            {

                if (_telneriaDrConfig == null)
                {

                    // The second null check inside the lock stops two threads that both saw null
                    // from each creating a config and resetting sdk.
                    lock (padlock)
                    {
                        if (_telneriaDrConfig == null)
                        {
                            _telneriaDrConfig = new TelneriaDataReferenceConfig(PISystem);
                            sdk = TelneriaWrapper.Instance;
                            sdk.DRConfig = _telneriaDrConfig;
                        }
                    }
                }
                return _telneriaDrConfig;
            }
            set
            {
                _telneriaDrConfig = value;
            }
        }

        #endregion

        #region construction

        public TelneriaDataReference() : base() { }


        #endregion

        #region reading

        /// <summary>
        /// Conditions always report stepped. For series, the result is computed once from the sdk's
        /// interpolation text: "step" or "none" gives true, anything else false. It is then cached
        /// in isStepped until ConfigString clears it.
        /// </summary>
        public override bool Step
        {
            get
            {
                if (!attributeConfig.IsCondition)
                {
                    if (!isStepped.HasValue)
                        isStepped = ((
                            sdk.GetInterpolation(attributeConfig.ActualGuid) == "step"
                            || sdk.GetInterpolation(attributeConfig.ActualGuid) == "none") ? (bool?)true : (bool?)false);

                    return isStepped.Value;
                }
                else return true;
            }
        }


        // constructor used by server
        public TelneriaDataReference(string name, string desc) : base(name, desc) { }

        /// <summary>
        /// Attributes using this reference can sit on elements and on event frames.
        /// </summary>
        public override AFDataReferenceContext SupportedContexts
        {
            get
            {
                return AFDataReferenceContext.Element | AFDataReferenceContext.EventFrame;
            }
        }

        /// <summary>
        /// Only reading is offered; AF will not route value writes to this reference.
        /// </summary>
        public override AFDataReferenceMethod SupportedMethods
        {
            get
            {
                return AFDataReferenceMethod.GetValue | AFDataReferenceMethod.GetValues;
            }
        }

        /// <summary>
        /// Advertising EventPipe is what lets AF build a data pipe through CreateDataPipe, which
        /// then polls EventPipeValues.
        /// </summary>
        public override AFDataMethods SupportedDataMethods
        {
            get
            {
                return DefaultSupportedDataMethods | AFDataMethods.EventPipe |
                AFDataMethods.InterpolatedValue | AFDataMethods.InterpolatedValues |
                   AFDataMethods.RecordedValue | AFDataMethods.RecordedValues |
                    AFDataMethods.PlotValues | AFDataMethods.RecordedValuesFilterExpression
                     | AFDataMethods.InterpolatedValues | AFDataMethods.RecordedValuesWithTimes
                       | AFDataMethods.RegularTimeDuration;
            }
        }

        /// <summary>
        //Gets a suitable representation of "current" value.  which was added in AF 2.1

        //If your data source protects its data, then either impersonate the context user or map the context user 
        //to a valid PI or Data Server user explicitly. Failing to impersonate or map the user may result in
        //security exceptions. 
        /// </summary>
        /// <param name="context">An optional context object for element-relative references being calculated,
        //usually, an element. May be null.</param>
        /// <param name="timeContext">Object of type AFTime or AFTimeRange specifying the time or end time of the current time range.
        //If the time context is unspecified by the caller, timeContext is null.</param>
        /// <param name="inputAttributes">List of attributes corresponding to the inputs used. May be null.</param>
        /// <param name="inputValues">Values of inputs corresponding to the optional list of inputAttributes. May be null.</param>
        /// <returns>AFValue representing a snapshot at the time specified by timeContext.</returns>
        public override AFValue GetValue(object context, object timeContext, AFAttributeList inputAttributes, AFValues inputValues)
        {
            // The license is checked before the configuration, so an unlicensed call fails even
            // when the attribute is not configured.
            sdk.CheckLicense();

            // The first call resolves and caches ActualGuid. The check returns false when no
            // SeriesGuid was configured, and can throw when the element path does not resolve.
            if (!attributeConfig.CheckConfiguredandSwap())
                throw new Exception("Atrribute configuration not valid");
            DateTime time;
            // With no time context, the value is read at the current UTC time.
            if (timeContext == null)
            {
                time = DateTime.UtcNow;
            }
            else
            {
                // Only an exact AFTime or AFTimeRange is accepted; for a range 08:00–09:00 the
                // value is read at 09:00.
                Type t = timeContext.GetType();
                if (t == typeof(AFTime))
                    time = ((AFTime)timeContext).UtcTime;
                else if (t == typeof(AFTimeRange))
                    time = ((AFTimeRange)timeContext).EndTime.UtcTime;
                else throw new Exception("invalid type for GetValue time");
            }

            AFValue ret;
            // The round-trip "o" format keeps full tick precision, and because UtcTime has UTC
            // kind the text ends in Z.
            string timeParam = time.ToString("o");

            if (attributeConfig.IsCondition)
            {
                // The condition path takes the DateTime and the capsule lookback, while the series
                // path takes the formatted text.
                ret = sdk.GetSingleCapsuleValue(attributeConfig.ActualGuid, time, attributeConfig.RemoveUncertain, attributeConfig.CapsuleLookback);
            }
            else
            {
                ret = sdk.GetSingleSeriesValue(attributeConfig.ActualGuid, timeParam, attributeConfig.RemoveUncertain);
            }
            return ret;

        }
        /// <summary>
        /// Gets AFValues containing data for trends, reports, and other calculations. 
        // This method returns the data specified by the time range and number of values.
        //If your data source protects its data, then either impersonate the context user or map the context user 
        // to a valid PI or Data Server user explicitly. Failing to impersonate or map the user may result 
        // in security exceptions.
        /// </summary>
        /// <param name="context">An optional context object for element-relative references being calculated, 
        /// usually, an element. May be null</param>
        /// <param name="timeContext">Object of type AFTime or AFTimeRange specifying the time or end
        /// time of the current time range in which values are requested. If the time context is unspecified by the caller,
        /// timeContext is null.</param>
        /// <param name="numberOfValues">The maximum number of values requested.</param>
        /// <param name="inputAttributes">List of attributes corresponding to the inputs used. May be null.</param>
        /// <param name="inputValues">Values of inputs corresponding to the optional list of inputAttributes. May be null.</param>
        /// <returns>Returns an AFValues object representing an array of values for the method call.</returns>
        public override AFValues GetValues(object context, AFTimeRange timeContext, int numberOfValues,
                AFAttributeList inputAttributes, AFValues[] inputValues)
        {

            sdk.CheckLicense();

            if (!attributeConfig.CheckConfiguredandSwap())
                throw new Exception("Attribute configuration not valid");

            // Both ends of the range are converted to UTC DateTime before they are passed to the
            // sdk.
            DateTime start = timeContext.StartTime.UtcTime;
            DateTime end = timeContext.EndTime.UtcTime;

            if (attributeConfig.IsCondition)
            {
                // Conditions ignore numberOfValues and always use interpolated boundaries.
                return sdk.GetConditionAsValues(attributeConfig.ActualGuid, start, end, AFBoundaryType.Interpolated, attributeConfig.RemoveUncertain);
            }
            else
            {
                // For series, numberOfValues and the per-attribute or global PiTrend setting shape
                // the result.
                return sdk.GetSignalAsValues(attributeConfig.ActualGuid, start, end, numberOfValues, attributeConfig.PiTrend);
            }
        }

        /// <summary>
        /// Called by EventSource for each poll. It uses ActualGuid as it stands, which ConfigString
        /// and the read methods set through CheckConfiguredandSwap.
        /// </summary>
        public AFValues EventPipeValues(AFTimeRange timeRange)
        {
            sdk.CheckLicense();

            AFValues pipeVals;
            if (attributeConfig.IsCondition)
            {
                // Conditions use Inside boundaries here, unlike GetValues, so no interpolated edge
                // points are produced.
                pipeVals = sdk.GetConditionAsValues(attributeConfig.ActualGuid, timeRange.StartTime.UtcTime, timeRange.EndTime.UtcTime, AFBoundaryType.Inside, attributeConfig.RemoveUncertain);
            }
            else
            {
                pipeVals = sdk.GetSignalAsCertainValues(attributeConfig.ActualGuid, timeRange.StartTime.UtcTime, timeRange.EndTime.UtcTime, attributeConfig.RemoveUncertain);
            }

            //remove points at exactly start (or before) and at exactly end(or after)
            if (pipeVals.Count > 0)
            {
                // Only the first and the last value are checked, each once. For a range
                // 10:00–10:05 with values at 09:59, 10:02 and 10:06, the 09:59 and 10:06 values
                // are removed.
                if (pipeVals[0].Timestamp < timeRange.StartTime) pipeVals.RemoveAt(0);
                if (pipeVals.Count > 0)
                {
                    int last = pipeVals.Count - 1;
                    if (pipeVals[last].Timestamp > timeRange.EndTime)
                        pipeVals.RemoveAt(last);
                }
            }
            return pipeVals;

        }



        /// <summary>
        /// Factory that AF calls to get the event source behind the EventPipe data method.
        /// </summary>
        public static object CreateDataPipe()
        {
            return new EventSource();
        }

        #endregion
        /// <summary>
        /// Only the time range and boundary type reach the sdk; the filter, input and maxCount
        /// arguments are not passed on.
        /// </summary>
        public override AFValues RecordedValues(AFTimeRange timeRange, AFBoundaryType boundaryType, string filterExpression, bool includeFilteredValues, AFAttributeList inputAttributes, AFValues[] inputValues, List<AFTime> inputTimes, int maxCount = 0)
        {
            sdk.CheckLicense();

            if (!attributeConfig.CheckConfiguredandSwap())
                throw new Exception("Attribute configuration not valid");

            string stype;
            DateTime start = timeRange.StartTime.UtcTime;
            DateTime end = timeRange.EndTime.UtcTime;

            if (attributeConfig.IsCondition)
            {
                // Marks the reference stepped, matching what Step already returns for conditions.
                isStepped = true;
                return sdk.GetConditionAsValues(attributeConfig.ActualGuid, start, end, boundaryType, attributeConfig.RemoveUncertain);
            }
            else
            {
                // Maps AF boundary types to the sdk's words: Interpolated gives "Interpolate",
                // Inside gives "Inclusive", and every other type gives "Outside".
                if (boundaryType == AFBoundaryType.Interpolated)
                    stype = "Interpolate";
                else if (boundaryType == AFBoundaryType.Inside)
                    stype = "Inclusive";
                else stype = "Outside";

                return sdk.GetSignalAsRawValues(attributeConfig.ActualGuid, start, end, stype);
            }

        }
        #region configuration

        /// <summary>
        /// AF shows this form when the user edits the data reference.
        /// </summary>
        public override Type EditorType
        {
            get
            {
                return typeof(SearchForm);
            }
        }

        /// <summary>
        /// Returns the short key:value form built by AttributeDetails.ToString, or null before any
        /// configuration is set.
        /// </summary>
        public override string ConfigString
        {
            get
            {
                return attributeConfig?.ToString();
            }
            set
            {
                // Reading telneriaDrConfig here is what creates the shared config and sdk on first
                // use, before the parsed details need them.
                attributeConfig = new AttributeDetails(value, this, telneriaDrConfig);
                // Guid resolution and the name refresh both call the sdk, so they run only once
                // the attribute is attached and the string is non-empty. Clearing isStepped makes
                // Step ask the sdk again for the new series.
                if (Attribute != null && !String.IsNullOrEmpty(value))
                {
                    attributeConfig.CheckConfiguredandSwap();
                    attributeConfig.CheckName();
                    isStepped = null;
                }
                // Saved on every set, including an empty value.
                SaveConfigChanges();
            }
        }

        public virtual void SaveConfigChanges()
        {
            base.SaveConfigChanges();
        }


        public override AFAttribute Attribute
        {
            get
            {
                return base.Attribute;
            }
            set
            {
                base.Attribute = value;
            }
        }

        #endregion

        /// <summary>
        /// Null until ConfigString is first set; every read method dereferences it.
        /// </summary>
        internal AttributeDetails attributeConfig;
        /// <summary>
        /// Shared by all instances and by EventSource through the attribute casts; it is assigned
        /// in the telneriaDrConfig getter.
        /// </summary>
        internal static TelneriaWrapper sdk;
        /// <summary>
        /// Caches the Step result; null means it has not been computed yet.
        /// </summary>
        private bool? isStepped;

        /// <summary>
        /// Holds one attribute's settings. It accepts either JSON or comma-separated key:value
        /// text, and writes back the key:value form with defaults left out.
        /// </summary>
        public class AttributeDetails
        {
            /// <summary>
            /// These defaults are also left out by ToString, so a value equal to them never appears
            /// in the config string.
            /// </summary>
            internal static readonly int defaultCapsuleLookback = 15;
            internal static readonly int defaultMinpoll = 10;

            private bool _PiTrend;

            public string SeriesName { get; set; }


            TelneriaDataReference parent { get; set; }

            public string SeriesGuid { get; set; }

            public string ActualGuid { get; set; }

            public bool IsCondition { get; set; }

            public string Element { get; set; }

            public string SwapId { get; set; }

            public int MinPoll { get; set; }

            public bool RemoveUncertain { get; set; }

            public int CapsuleLookback { get; set; }

            bool Overide { get; set; }
            /// <summary>
            /// Follows the global DrConfig.PiTrendformat unless overridden. Setting a value equal
            /// to the global clears the override. Example: with the global set to true, setting
            /// false makes Overide true and returns false; setting true again clears Overide, so
            /// later global changes are followed.
            /// </summary>
            public bool PiTrend
            {
                get
                {
                    if (!Overide)
                        return DrConfig.PiTrendformat;

                    return _PiTrend;

                }
                set
                {
                    _PiTrend = value;
                    Overide = !(_PiTrend == DrConfig.PiTrendformat);
                }
            }

            TelneriaDataReferenceConfig DrConfig { get; set; }

            /// <summary>
            /// DrConfig is assigned before parsing because the PiTrend setter, reached from both
            /// JSON and key:value input, reads it.
            /// </summary>
            internal AttributeDetails(string value, TelneriaDataReference _parent, TelneriaDataReferenceConfig DataReferenceConfig)
            {
                parent = _parent;
                DrConfig = DataReferenceConfig;
                ActualGuid = null;
                CapsuleLookback = defaultCapsuleLookback;
                MinPoll = defaultMinpoll;
                //default to poll at least every 10 seconds
                if (value != null && !String.IsNullOrEmpty(value))
                {
                    // A leading '{' is the only test for JSON; Json.NET populates the public
                    // settable properties of this object.
                    if (value[0] == '{')
                    {
                        //this is json
                        JsonConvert.PopulateObject(value, this);
                    }
                    else
                        try
                        {
                            // Each comma-separated item is split at ':' and only the first two
                            // pieces are kept, so a value that contains ':' is cut short. An item
                            // without ':' is joined back to the item before it. A repeated key
                            // throws, and the catch below shows a message box and leaves the
                            // defaults in place.
                            Dictionary<string, string> parts = value.Split(',')
                                .Aggregate(new List<string>(), (acc, item) =>
                                {
                                    if (acc.Count == 0 || item.IndexOf(':') >= 0) acc.Add(item);
                                    else acc[acc.Count - 1] += "," + item;
                                    return acc;
                                })
                                .Select(item => item.Split(':')).ToDictionary(pair => pair[0], pair => pair[1], StringComparer.OrdinalIgnoreCase);

                            // The dictionary uses OrdinalIgnoreCase, so "removeChangeable" written
                            // by ToString matches the "RemoveChangeable" lookup below.
                            Element = parts.ContainsKey("element") ? parts["element"] : null;
                            // Convert.ToBoolean throws on text other than true or false, such as
                            // "yes", which sends control to the catch.
                            IsCondition = parts.ContainsKey("isCondition") ? Convert.ToBoolean(parts["isCondition"]) : false;
                            SeriesGuid = parts.ContainsKey("seriesGuid") ? parts["seriesGuid"] : null;
                            SeriesName = parts.ContainsKey("seriesName") ? parts["seriesName"] : null;
                            SwapId = parts.ContainsKey("swapId") ? parts["swapId"] : null;
                            int minpoll = AttributeDetails.defaultMinpoll;
                            if (parts.ContainsKey("minPoll"))
                            {
                                // A failed TryParse sets its out value to 0, so "minPoll:abc"
                                // gives MinPoll 0, which turns off the throttle in
                                // EventSource.GetEvents.
                                Int32.TryParse(parts["minPoll"], out minpoll);
                            }
                            MinPoll = minpoll;

                            Overide = false;
                            bool pitrend;
                            // Going through the PiTrend setter recomputes Overide against the
                            // global, so an explicit value equal to the global leaves no override.
                            if (parts.ContainsKey("PiTrend") && Boolean.TryParse(parts["PiTrend"], out pitrend))
                            {
                                PiTrend = pitrend;
                                Overide = true;
                                Overide = !(_PiTrend == DrConfig.PiTrendformat);
                            }
                            RemoveUncertain = false;
                            bool removeChangeable;
                            if (parts.ContainsKey("RemoveChangeable") && Boolean.TryParse(parts["RemoveChangeable"], out removeChangeable))
                            {
                                RemoveUncertain = removeChangeable;
                            }
                            // Reset here, and replaced only when the text parses as an integer.
                            CapsuleLookback = defaultCapsuleLookback;
                            int capPeriod;
                            if (parts.ContainsKey("CapsuleLookback") && Int32.TryParse(parts["CapsuleLookback"], out capPeriod))
                            {
                                CapsuleLookback = capPeriod;
                            }
                        }
                        catch
                        {
                            // Parse errors are shown rather than thrown, so the object is still
                            // built with whatever was set.
                            System.Windows.Forms.MessageBox.Show(String.Format(" AF configuration string '{0}' invalid", value));
                        }
                }
            }

            /// <summary>
            /// Applies the values chosen in the editor; Element, SwapId and ActualGuid are left as
            /// they are.
            /// </summary>
            public void Copy(string series, string id, bool isCondition, bool trend, bool removeUncertain, int min, int cap)
            {
                IsCondition = isCondition;
                SeriesName = series;
                SeriesGuid = id;
                PiTrend = trend;
                RemoveUncertain = removeUncertain;
                MinPoll = min;
                CapsuleLookback = cap;
            }

            /// <summary>
            /// Writes pairs in a fixed order, skipping empty strings, false flags and values equal
            /// to their defaults. Example: SeriesName Flow, SeriesGuid abc and MinPoll 30 give
            /// "seriesName:Flow,seriesGuid:abc,minPoll:30".
            /// </summary>
            public override string ToString()
            {
                var sb = new StringBuilder();
                if (!String.IsNullOrEmpty(SeriesName))
                {
                    sb.Append("seriesName:");
                    sb.Append(SeriesName);
                }
                if (!String.IsNullOrEmpty(SeriesGuid))
                {
                    if (sb.Length > 0) sb.Append(',');
                    sb.Append("seriesGuid:");
                    sb.Append(SeriesGuid);
                }
                if (!String.IsNullOrEmpty(Element))
                {
                    if (sb.Length > 0) sb.Append(',');
                    sb.Append("element:");
                    sb.Append(Element);
                }
                if (!String.IsNullOrEmpty(SwapId))
                {
                    if (sb.Length > 0) sb.Append(',');
                    sb.Append("swapId:");
                    sb.Append(SwapId);
                }
                if (RemoveUncertain)
                {
                    if (sb.Length > 0) sb.Append(',');
                    sb.Append("removeChangeable:");
                    sb.Append(RemoveUncertain.ToString());
                }

                if (IsCondition)
                {
                    if (sb.Length > 0) sb.Append(',');
                    sb.Append("isCondition:");
                    sb.Append(IsCondition.ToString());
                }

                if (MinPoll != AttributeDetails.defaultMinpoll)
                {
                    if (sb.Length > 0) sb.Append(',');
                    sb.Append("minPoll:");
                    sb.Append(MinPoll.ToString());
                }

                // PiTrend is written only when it differs from the global, so clearing the
                // override also drops it from the string.
                if (DrConfig.PiTrendformat != PiTrend)
                {
                    if (sb.Length > 0) sb.Append(',');
                    sb.Append("PiTrend:");
                    sb.Append(PiTrend.ToString());
                }

                if (CapsuleLookback != AttributeDetails.defaultCapsuleLookback)
                {
                    if (sb.Length > 0) sb.Append(',');
                    sb.Append("CapsuleLookback:");
                    sb.Append(CapsuleLookback.ToString());
                }
                return sb.ToString();
            }

            /// <summary>
            /// Once ActualGuid is set it is returned as is, so each AttributeDetails resolves at
            /// most once. With an Element, the substituted path is looked up as an asset id, and
            /// the sdk swaps SwapId for that id in the series; without one, the series guid is used
            /// directly.
            /// </summary>
            internal bool CheckConfiguredandSwap()
            {
                if (ActualGuid != null)
                    return true;

                if (String.IsNullOrEmpty(SeriesGuid)) return false;

                //This should be evaluated even if search is done, since the location may have changed
                if (!String.IsNullOrEmpty(Element))
                {
                    string eid = ParseAFPath(Element);
                    // The message shows the path after substitution, which is the text that was
                    // looked up.
                    if (eid == null)
                        throw new Exception(String.Format("could not find \"{0}\" in Telneria assets", SubstituteParameters(Element, parent, null, null)));
                    ActualGuid = TelneriaDataReference.sdk.DoSwap(SeriesGuid, new List<Tuple<string, string>> { Tuple.Create<string, string>(SwapId, eid) });
                }
                else
                    ActualGuid = SeriesGuid;

                return true;
            }
            /// <summary>
            /// Applies AF substitution parameters such as %Element%, with the owning data reference
            /// as context, before asking the sdk for the asset id. Returns null for an empty path.
            /// </summary>
            internal string ParseAFPath(string path)
            {
                string npath = null;

                if (!String.IsNullOrEmpty(path))
                {
                    npath = SubstituteParameters(path, parent, null, null);
                    return TelneriaDataReference.sdk.GetAssetIdFromPath(npath);
                }
                return null;
            }

            /// <summary>
            /// Keeps SeriesName in step with the name the sdk reports for SeriesGuid, using the
            /// configured guid rather than the swapped one.
            /// </summary>
            internal void CheckName()
            {
                string name = TelneriaDataReference.sdk.GetNameFromGuid(SeriesGuid);
                if (SeriesName != name)
                {
                    SeriesName = name;
                }

            }
        }

        private static readonly Object padlock = new Object();

    }

    /// <summary>
    /// Polls each signed-up attribute on AF's event-pipe schedule and publishes new values,
    /// tracking per attribute where the last read ended.
    /// </summary>
    class EventSource : AFEventSource
    {
        /// <summary>
        /// lastCalled drives the MinPoll throttle; lastEvent is the start of the next query range.
        /// </summary>
        class pipeTimes
        {
            internal AFTime lastCalled;
            internal AFTime lastEvent;
            internal pipeTimes(AFTime start, AFTime eval)
            {
                lastCalled = new AFTime((DateTime)eval);
                lastEvent = new AFTime((DateTime)start);
            }
        }
        Dictionary<AFAttribute, pipeTimes> _lastTimes;
        /// <summary>
        /// "*" is fixed at construction, so an attribute added later still has its first query
        /// start from the time the pipe was created.
        /// </summary>
        AFTime _startTime;

        /// <summary>
        /// Conditional("DEBUG") removes these calls, arguments included, from release builds.
        /// </summary>
        [Conditional("DEBUG")]
        private void starttimer(ref Stopwatch s)
        {
            s = new Stopwatch();
            s.Reset();
            s.Start();
        }

        [Conditional("DEBUG")]
        private void report(string comment, Stopwatch s)
        {
            s.Stop();
        }



        public EventSource()
        {
            _lastTimes = new Dictionary<AFAttribute, pipeTimes>();
            // Every event is published through the base class's PublishEvent.
            publish = new Publisher(PublishEvent);
            _startTime = new AFTime("*");
        }

        /// <summary>
        /// Pauses and resumes the stopwatch without resetting its elapsed time.
        /// </summary>
        private void progress(string comment, ref Stopwatch s)
        {
            s.Stop();
            s.Start();
        }

        private Publisher publish { get; set; }

        /// <summary>
        /// Walks the signed-up attributes and publishes each new value as an Add event. Every
        /// signup must carry a TelneriaDataReference, or the casts throw. The return value is
        /// always false.
        /// </summary>
        protected override bool GetEvents()
        {
            // One evaluation time is used for every attribute in the pass, so all ranges end at
            // the same instant.
            AFTime evaluationTime = AFTime.Now;
            IEnumerable<AFAttribute> ats = this.Signups;

            int vals = 0;
            int itrs = 0;
            foreach (AFAttribute at in ats)
            {
                if (at == null) continue;

                pipeTimes ptimes;
                // A newly seen attribute is read at once, with no throttle, from the pipe start
                // time.
                if (!_lastTimes.ContainsKey(at))
                {
                    ptimes = new pipeTimes(_startTime, evaluationTime);
                    _lastTimes.Add(at, ptimes);
                }
                else
                {
                    ptimes = _lastTimes[at];
                    // Skips attributes polled too recently. Example: with MinPoll 10 and the last
                    // call at 100 s, a pass at 108 s skips and one at 111 s reads. A MinPoll of 0
                    // or less never skips.
                    if (((TelneriaDataReference)at.DataReference).attributeConfig.MinPoll > 0 &&
                    (evaluationTime.UtcSeconds - ptimes.lastCalled.UtcSeconds) <= ((TelneriaDataReference)at.DataReference).attributeConfig.MinPoll)
                        continue;
                }
                // Updated before the read, so a read that throws still counts toward the throttle.
                ptimes.lastCalled = evaluationTime;
                AFTimeRange timeRange = new AFTimeRange(ptimes.lastEvent, evaluationTime);
                itrs++;
                AFValues vs = ((TelneriaDataReference)at.DataReference).EventPipeValues(timeRange);
                AFTime newLast = ptimes.lastEvent;
                if (vs.Count >= 1)
                {
                    foreach (AFValue val in vs)
                    {
                        if (val.Timestamp > newLast)
                            newLast = val.Timestamp;
                        vals++;
                        AFDataPipeEvent ev = new AFDataPipeEvent(AFDataPipeAction.Add, val);
                        publish(at, ev);
                    }

                    // The next start is one tick past the newest timestamp, so that value is not
                    // published again. With no values lastEvent stays put and the next range
                    // simply grows.
                    _lastTimes[at].lastEvent = newLast + TimeSpan.FromTicks(1);
                }
            }
            // The return value is always false.
            return false;
        }

        /// <summary>
        /// Dropping the dictionary discards every attribute's saved times.
        /// </summary>
        protected override void Dispose(bool disposing)
        { _lastTimes = null; }

        /// <summary>
        /// Matches the signature of PublishEvent, which the constructor binds.
        /// </summary>
        public delegate void Publisher(AFAttribute af, AFDataPipeEvent ev);
    }
}
