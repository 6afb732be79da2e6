/*
 * Wraps the Telneria SDK for an AF data reference: it logs in, keeps one authorized ApiClient, and
 * turns Telneria items, signals and capsule conditions into AF values. Each server call gets its
 * client through getApiClient, which logs in again once 60 seconds have passed since the last
 * attempt and allows at most one login attempt every 10 seconds, using static state shared by all
 * callers. An ApiException with code 401 from a wrapped call clears the cached client, so the next
 * call logs in again. Samples and formula results are read in pages of 1000 until the server
 * reports no next page. Sample keys are converted to DateTime before they become AFValues, and
 * DRConfig must be set before any server call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using Telneria.Link.DataReference.AF.Wrapper;
using Telneria.Sdk.Api;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using Math = System.Math;

namespace Telneria.Link.DataReference.AF
{
    /// <summary>
    /// Used as a process-wide singleton through Instance. The login state (client, last attempt
    /// time, lock) is static, while the config, the license timer and the SDK provider belong to
    /// the instance.
    /// </summary>
    sealed class TelneriaWrapper
    {
        /// <summary>
        /// Based on the licensing model, the same user can log in multiple times. But let's not take risk of the unlikely
        /// corner case that the license model changes in the future. The cost of unnecessary initial logins is small. It's
        /// really the constant logging and cpu to create objects to log that is expensive and we want to avoid.
        /// </summary>
        private const long connectionRefreshInterval = 60 * 1000;

        /// <summary>
        /// We don't want DR to ddl the Telneria Server with login requests. Those requests are CPU intensive. So we prevent bad
        /// configs from causing more some number of attempts each minute
        /// </summary>
        private const long connectionRetryInterval = 10 * 1000; 

        /// <summary>
        /// Shared authorized client. It is null before the first login, after a 401 and after a
        /// config change, and a null value forces a new login on the next getApiClient call.
        /// </summary>
        private static ApiClient _apiClient;

        // Milliseconds of a monotonic clock; kernel32's GetTickCount64 is there only on Windows.
        private static ulong GetTickCount64() => (ulong) (Stopwatch.GetTimestamp() / (Stopwatch.Frequency / 1000));

        /// <summary>
        /// Lazy creation through the parameterless constructor; Lazy's default mode builds only one
        /// instance even when threads race.
        /// </summary>
        public static TelneriaWrapper Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// With the Conditional attribute, calls to this helper and the two below are removed from
        /// builds where DEBUG is not defined, so they cost nothing in release.
        /// </summary>
        [Conditional("DEBUG")]
        private void startTimer(ref Stopwatch s)
        {
            // Assigns through ref so the caller's variable holds the new running Stopwatch.
            s = new Stopwatch();
            s.Reset();
            s.Start();
        }

        [Conditional("DEBUG")]
        private void report(string comment, Stopwatch s)
        {
            s.Stop();
        }

        [Conditional("DEBUG")]
        private void progress(string comment, ref Stopwatch s)
        {
            // Stop followed by Start resumes the same Stopwatch without resetting it, so the
            // elapsed time keeps growing.
            s.Stop();
            s.Start();
        }

        private TelneriaDataReferenceConfig _drConfig;

        /// <summary>
        /// This needs to be populated before the other methods can be called. In fact, any other method will throw if this
        /// property is null
        /// </summary>
        public TelneriaDataReferenceConfig DRConfig
        {
            get
            {
                return _drConfig;
            }
            set
            {
                // Each assignment subscribes forceReconnect to the new config's OnChange, so
                // editing the config drops the cached client and lifts the retry throttle. A null
                // value throws here because the subscription dereferences it.
                _drConfig = value;
                DRConfig.OnChange += forceReconnect;
            }
        }

        /// <summary>
        /// Sdk ApiClient has an implicit auth token setting. Since all access to the Sdk will require a call to
        /// GetAuthorizedApiClient, we can use that opportunity to update the auth token, without duplicating the load of the
        /// config file
        /// </summary>
        private ApiClient getApiClient()
        {
            // Unlocked fast path. setApiClient checks the same condition again under the lock, so
            // only one thread logs in when several see an expired client at once.
            if (shouldRefreshConnection())
                setApiClient();
            return _apiClient;
        }

        /// <summary>
        /// Tick-count time of the last login attempt, successful or not. long.MinValue means
        /// "never" and makes hasElapsed true for any interval, since adding a positive interval to
        /// MinValue cannot overflow.
        /// </summary>
        private static long lastConnectAttempt = long.MinValue;

        /// <param name="milliseconds"> Time in milliseconds </param>
        private static bool hasElapsed(long milliseconds)
        {
            // Compares against the monotonic millisecond clock. For example, with a last attempt
            // at 5,000 and an interval of 10,000, this is true only once the clock passes 15,000.
            return lastConnectAttempt + milliseconds < (long) GetTickCount64();
        }

        private static bool shouldRefreshConnection()
        {
            // A refresh is due when there is no client or 60 seconds have passed since the last
            // attempt, so a healthy client is replaced by a fresh login about once a minute.
            return _apiClient == null || hasElapsed(connectionRefreshInterval);
        }

        private static readonly object apiLock = new object();

        /// <summary>
        /// Sets the apiClient to an authorized client if it has expired
        /// </summary>
        private void setApiClient()
        {
            lock (apiLock)
            {
                // Checked again inside the lock because another thread may have logged in while
                // this one waited.
                if (shouldRefreshConnection())
                    _apiClient = getAuthorizedApiClient(DRConfig);
                
            }
        }

        public void InvalidateApi(int code)
        {
            // Only 401 drops the client. Other error codes leave the cached client and the
            // throttle as they are.
            if (code == 401)
                forceReconnect();
        }

        private void forceReconnect()
        {
            _apiClient = null;
            // Resetting the attempt time lets the next call log in at once, without waiting out
            // the 10-second retry throttle.
            lastConnectAttempt = long.MinValue;
        }

        private ApiClient getAuthorizedApiClient(TelneriaDataReferenceConfig config)
        {
            // A call that needs a login within 10 seconds of the previous attempt fails
            // immediately. While the client is null, every call in that window throws this
            // exception instead of contacting the server.
            if (!hasElapsed(connectionRetryInterval))
                throw new Exception(
                    $"Retrying too soon.  Login attempts to Telneria server are throttled to every {(int) connectionRetryInterval} ms");
            // The config is reloaded on every login, so changed settings are picked up at the next
            // refresh.
            config.readConfig();
            // Recorded before the login request, so a failed attempt also starts both the retry
            // and refresh intervals.
            lastConnectAttempt = (long) GetTickCount64();

            ApiClient r = new ApiClient(config.Url);
            var api = SDKInterface.GetAuthApi(r);
            // The configured timeout is multiplied by valuesPerLoop (1000). For example, a TimeOut
            // of 30 becomes 30000.
            api.Configuration.Timeout = config.TimeOut * valuesPerLoop;
            var authInput = new AuthInputV1();
            // The user name is lower-cased before it is sent. The password is sent unchanged.
            authInput.Username = config.User.ToLower();
            authInput.Password = config.Password;
            authInput.AuthProviderClass = config.DatasourceClass;
            authInput.AuthProviderId = config.DatasourceId;
            UserOutputV1 o;
            try
            {
                o = api.Login(authInput);
            }
            catch (ApiException ex)
            {
                // A 401 here clears the client, and the next line immediately resets the attempt
                // time to now, so a failed login is still throttled for 10 seconds.
                InvalidateApi(ex.ErrorCode);
                lastConnectAttempt = (long) GetTickCount64();
                throw;
            }

            // A non-null StatusMessage on the login response counts as failure, even when no
            // exception was raised.
            if (o.StatusMessage != null)
                throw new Exception(o.StatusMessage);
            // Returns the client passed to the auth API. Per the comment on getApiClient, that
            // client carries the auth token set by the login.
            return r;
        }

        public string GetNameFromGuid(string gui)
        {
            ItemOutputV1 o;
            ItemsApi api = SDKInterface.GetItemsApi(getApiClient());
            try
            {
                // An ApiException is wrapped with a fixed message, while a StatusMessage failure
                // throws a plain Exception that the catch below does not intercept.
                o = api.GetItemAndAllProperties(gui);
                if (o.StatusMessage != null)
                    throw new Exception(o.StatusMessage);
                return o.Name;
            }
            catch (ApiException ex)
            {
                InvalidateApi(ex.ErrorCode);
                throw new Exception("Cannot get Item name", ex);
            }
        }

        public ItemSearchPreviewPaginatedListV1 SearchItems(List<string> pattern, List<string> searchFor, int offset = 0)
        {
            ItemsApi api = SDKInterface.GetItemsApi(getApiClient());
            try
            {
                // Asks for the page at the given offset with at most 200 results. Callers page
                // further by passing larger offsets.
                return api.SearchItems(pattern, new List<string>(), "", searchFor, null, offset, 200);
            }
            catch (ApiException ex)
            {
                InvalidateApi(ex.ErrorCode);
                throw new Exception("failed to list items", ex);
            }
        }

        public bool CheckAssetDependencies(string id)
        {
            ItemsApi api = SDKInterface.GetItemsApi(getApiClient());

            ItemDependencyOutputV1 dependencies;
            try
            {
                dependencies = api.GetFormulaDependencies(id);
            }
            catch (ApiException ex)
            {
                InvalidateApi(ex.ErrorCode);
                throw new Exception("failed to Check asset dependencies", ex);
            }

            // look into the list of parameters. Return false if the formula has no references. Note that in Telneria, an array with single element null
            // when there are no local parameters. This is the reason for having this useless loop.
            bool o = false;
            // True as soon as any dependency has at least one ancestor. Dependencies with no
            // ancestors, such as the placeholder entry the comment above describes, never make it
            // true.
            foreach (var d in dependencies.Dependencies)
            {
                if (d.Ancestors.Count > 0)
                {
                    o = true;
                    break;
                }
            }

            return o;
        }

        public List<AssetDependencies> GetDependencyList(string id)
        {
            ItemsApi api = SDKInterface.GetItemsApi(getApiClient());

            ItemDependencyOutputV1 dependencies;
            try
            {
                dependencies = api.GetFormulaDependencies(id);
            }
            catch (ApiException ex)
            {
                InvalidateApi(ex.ErrorCode);
                throw new Exception("failed to Check asset dependencies", ex);
            }

            var assetList = new List<AssetDependencies>();

            // Builds one backslash-joined ancestor path per dependency and keeps only the first
            // entry for each path. For example, ancestors Plant then Line1 become "Plant\Line1",
            // paired with Line1's Id, because id2 ends on the last ancestor in the loop.
            foreach (var d in dependencies.Dependencies)
            {
                // Only a default; entries are added only when there are ancestors, and then the
                // loop has overwritten it.
                string id2 = "0";
                if (d.Ancestors.Count > 0)
                {
                    var s = new System.Text.StringBuilder();
                    foreach (var a in d.Ancestors)
                    {
                        if (s.Length > 0)
                            s.Append(@"\");
                        s.Append(a.Name);
                        id2 = a.Id;
                    }

                    // Duplicates are detected by path name only, so a second dependency with the
                    // same path but another Id is dropped.
                    if (assetList.FindIndex(a => a.name == s.ToString()) == -1)
                        assetList.Add(new AssetDependencies(s.ToString(), id2));
                }
            }

            return assetList;
        }

        public string DoSwap(string seriesGuid, List<Tuple<string, string>> swaps)
        {
            var s = new List<SwapInputV1>();

            // Item1 of each tuple is the item swapped out and Item2 the item swapped in, in the
            // order given.
            foreach (var t in swaps)
            {
                var o = new SwapInputV1();
                o.SwapOut = t.Item1;
                o.SwapIn = t.Item2;
                s.Add(o);
            }

            var api = SDKInterface.GetItemsApi(getApiClient());
            ItemPreviewV1 output;
            try
            {
                output = api.FindSwap(seriesGuid, s);
            }
            catch (ApiException ex)
            {
                InvalidateApi(ex.ErrorCode);
                throw new Exception("failed to perform asset swap", ex);
            }

            // The Id of the item the server found for the swapped series.
            return output.Id;
        }

        public Tuple<string, string> GetItemWorkbook(string itemId)
        {
            var api = SDKInterface.GetItemsApi(getApiClient());
            // This lookup sits outside the try, so an ApiException here reaches the caller
            // unwrapped and does not reset the client on a 401.
            var item = api.GetItemAndAllProperties(itemId);
            if (item.ScopedTo == null)
                return Tuple.Create("", "<PUBLIC>");
            try
            {
                var wb = SDKInterface.GetWorkbooksApi(getApiClient());
                var o = wb.GetWorkbook(item.ScopedTo);
                return Tuple.Create(o.Name, o.Owner.Name);
            }
            catch (ApiException ex)
            {
                InvalidateApi(ex.ErrorCode);
                throw new Exception($"failed to find workbook for item {itemId}", ex);
            }
        }

        /// <returns> Null if res is empty. Else, return the path up until where we have consumed all elements of path </returns>
        private string findPathFromRoot(ITreesApi tree, List<string> res, string[] elements)
        {
            // Depth-first search with backtracking. working holds candidate ids whose names match
            // elements[level - 1], and level is the index of the next name to match. For "A\B\C"
            // with roots [r1, r2]: r1 has no child named B, so r1 is removed; r2 has child b1, so
            // the empty remainder is pushed and the search goes down to [b1] at level 2; b1 has
            // child c1, giving [c1] at level 3, which equals the element count, so c1 is returned.
            int level = 1; //alreadyfound the root
            var stack = new Stack<List<string>>();
            // working is the caller's list itself, and RemoveAt below empties it as candidates are
            // used up.
            var working = res;

            while (true)
            {
                if (working.Count() > 0) //go left
                {
                    // Once every element has been matched, the first remaining candidate at this
                    // depth is the answer, even if other candidates would also match.
                    if (level >= elements.Count())
                        return working[0]; //we have found it
                    //Now start a queue to enque and parse all the children
                    var q = Enumerable.Empty<string>();

                    int offset = 0;
                    AssetTreeOutputV1 output;
                    do
                    {
                        // Children are read 40 at a time, and only children of type "Asset" whose
                        // name matches the next path element are kept.
                        output = tree.GetTree(working[0], null, offset, 40);
                        offset += 40;
                        q = q.Concat(
                            output.Children.Where(child => child.Name == elements[level] && child.Type == "Asset")
                                .Select(child => child.Id));
                    } while (output.Next != null);

                    // The candidate just expanded is removed, so a later pop resumes with its
                    // remaining siblings.
                    working.RemoveAt(0);
                    if (q.Count() > 0)
                    {
                        // The siblings still to try are pushed so the search can come back to them
                        // if this branch runs out.
                        stack.Push(working);
                        working = q.ToList();
                        level++;
                    }
                }
                else if (stack.Count > 0) //go up
                {
                    // Going back up restores the siblings of the branch that ran out and steps
                    // back one path element.
                    working = stack.Pop();
                    level--;
                }

                else
                    break;
            }

            return null;
        }

        public string GetAssetIdFromPath(string path)
        {
            // The path is split on backslashes, so the first element must match a root node's name
            // exactly and each later element a child's name.
            var elements = path.Split('\\');

            try
            {
                var treeApi = SDKInterface.GetTreesApi(getApiClient());
                var rootTree = treeApi.GetTreeRootNodes(null, null, null, new List<string>(), false);

                if (rootTree != null)
                {
                    if (rootTree.Children.Count > 0)
                    {
                        var q = rootTree.Children.Where(c => c.Name == elements[0] && c.Type == "Asset")
                            .Select(c => c.Id);
                        if (q.Count() > 0)
                        {
                            // Returns the Id of the first branch whose names match the whole path,
                            // or null when none does.
                            return findPathFromRoot(treeApi, q.ToList(), elements);
                        }
                    }
                }

                // Null also covers a missing root tree or no root asset with the first element's
                // name.
                return null;
            }
            catch (ApiException ex)
            {
                InvalidateApi(ex.ErrorCode);
                throw new Exception($"failed to find Telneria asset path corresponding to  {path}", ex);
            }
        }

        private List<CapsuleV1> sdkRunCapsuleFormula(string Id, string formula, string startTime, string endTime)
        {
            int offset = 0;
            bool next;
            var ret = new List<CapsuleV1>();

            var formulasApi = SDKInterface.GetFormulasApi(getApiClient());
            do
            {
                FormulaRunOutputV1 output;
                try
                {
                    // The item is bound to $a through the "a=" parameter. offset counts pages, so
                    // page n starts at n × 1000 and holds up to 1000 capsules.
                    output = formulasApi.RunFormula(startTime, endTime, formula, null, new List<string> {"a=" + Id},
                        null, null, null, valuesPerLoop * offset++, valuesPerLoop);
                }
                catch (ApiException ex)
                {
                    InvalidateApi(ex.ErrorCode);
                    throw new Exception($"failed to run Telneria formula {Id}", ex);
                }

                if (output?.Capsules?.Capsules?.Count > 0)
                    ret.AddRange(output.Capsules.Capsules);
                // Paging stops when the server gives no Next link or returns no capsule set at
                // all.
                next = output?.Capsules?.Next != null;
            } while (next);

            return ret;
        }

        public AFValue GetSingleSeriesValue(string guid, string TimeStr, bool removeUncertain)
        {
            var api = SDKInterface.GetSignalsApi(getApiClient());
            GetSampleOutputV1 output = null;

            bool retry = false;
            try
            {
                // First asks for an interpolated value at the given time.
                output = api.GetSample(guid, TimeStr, "Interpolate");
            }
            catch (ApiException ex)
            {
                // PI data references synthesize values on 404.  If we explicitly throw the 404...it will ensure "Bad Value" is returned
                if (ex.ErrorCode == 404)
                    retry = true;
                else
                {
                    InvalidateApi(ex.ErrorCode);
                    throw;
                }
            }

            if (output?.StatusMessage != null)
                throw new Exception(output.StatusMessage);

            // Falls back to the last recorded value at or before the time when interpolation
            // failed with 404, returned nothing, or returned a null value.
            if (retry || output == null || output.Sample?.Value == null)
            {
                GetSampleOutputV1 output2 = null;
                try
                {
                    output2 = api.GetSample(guid, TimeStr, "AtOrBefore");
                }
                catch (ApiException ex)
                {
                    InvalidateApi(ex.ErrorCode);
                    throw new Exception($"Failed to get sample for item {guid} at/before time {TimeStr}", ex);
                }

                if (output2.Sample?.Value != null)
                    return telneriaSampleToAFValue(output2.Sample);
                // interpolation fails to find a value. This may be because we are querying past the end of the signal
                // In this case, return a "no data" value. This will happen after the last value was recorded.
                return AFValue.CreateSystemStateValue(AFSystemStateCode.NoData, getDateTimeFromSdk(TimeStr));
            }

            return telneriaSampleToAFValue(output.Sample);
        }

        public AFValue GetSingleCapsuleValue(string Id, DateTimeOffset Time, bool removeUncertainValues, int lookback)
        {
            // The window runs from lookback minutes before Time up to Time. Only the last capsule
            // returned is examined.
            string startTimeStr = Time.AddMinutes(-lookback).ToString("o");
            string endTimeStr = Time.ToString("o");
            var capsules = sdkRunCapsuleFormula(Id, "$a", startTimeStr, endTimeStr);
            if (capsules.Count > 0)
            {
                var c = capsules[capsules.Count - 1];
                bool e = c.IsUncertain.GetValueOrDefault();
                // With removeUncertainValues set, an uncertain last capsule gives 0, even if it
                // would otherwise cover Time.
                if (removeUncertainValues && e)
                    return new AFValue(0, new OSIsoft.AF.Time.AFTime(Time.DateTime));
                if (capsules.Count > 0)
                {
                    // Gives 1 when the last capsule is uncertain, has no end, or ends after Time.
                    // For example, with Time at 10:00, a capsule ending at 10:15 gives 1, and one
                    // ending at 09:30 falls through to 0.
                    if (e || c.End == null || Time.UtcDateTime < getDateTimeFromSdk(c.End))
                        return new AFValue(1, new OSIsoft.AF.Time.AFTime(Time.DateTime));
                }
            }

            return new AFValue(0, new OSIsoft.AF.Time.AFTime(Time.DateTime));
        }

        /// <summary>
        /// Turns capsules into a 0/1 step series for AF. The boundary type decides whether values
        /// are clipped to the range (Interpolated), use the capsules' real times outside it
        /// (Outside), or cover only events inside it (Inside). For 00:00–10:00 with one capsule
        /// from 02:00 to 05:00 and Interpolated, the result is 0 at 00:00, 1 at 02:00, 0 at 05:00
        /// and 0 at 10:00.
        /// </summary>
        public AFValues GetConditionAsValues(string Id, DateTime startTime, DateTime endTime, AFBoundaryType boundary,
            bool uncertain)
        {
            var ret = new AFValues();
            string startTimeStr = startTime.ToString("o");
            string endTimeStr = endTime.ToString("o");

            List<CapsuleV1> capsules = sdkRunCapsuleFormula(Id, "$a.merge(0,true)", startTimeStr, endTimeStr);
            DateTime capsuleEndTime;
            bool first = true;

            // With no capsules, Inside gives an empty list, and the other boundary types give a
            // flat 0 from startTime to endTime.
            if (capsules.Count == 0 && boundary != AFBoundaryType.Inside)
            {
                ret.Add(new AFValue(0, new OSIsoft.AF.Time.AFTime(startTime))); //false section for  trend below start
                ret.Add(new AFValue(0, new OSIsoft.AF.Time.AFTime(endTime))); //false section for  trend up to end
                return ret;
            }

            foreach (var c in capsules)
            {
                if (c.Start != null)
                {
                    DateTime t = getDateTimeFromSdk(c.Start);
                    // A capsule that began before the range: Outside reports 1 at its real start,
                    // Interpolated clips it to 1 at startTime, and Inside adds nothing.
                    if (t < startTime)
                    {
                        if (boundary != AFBoundaryType.Inside)
                        {
                            if (boundary == AFBoundaryType.Outside)
                                ret.Add(new AFValue(1, new OSIsoft.AF.Time.AFTime(t)));
                            else if (boundary == AFBoundaryType.Interpolated)
                                ret.Add(new AFValue(1, new OSIsoft.AF.Time.AFTime(startTime)));
                        }
                    }
                    else
                    {
                        if (boundary == AFBoundaryType.Inside)
                            ret.Add(new AFValue(1, new OSIsoft.AF.Time.AFTime(t)));
                        else
                        {
                            // Only the first capsule can add a leading 0 at startTime, and only if
                            // it starts strictly after startTime.
                            if (startTime < t && first)
                                ret.Add(new AFValue(0, new OSIsoft.AF.Time.AFTime(startTime)));
                            ret.Add(new AFValue(1, new OSIsoft.AF.Time.AFTime(t)));
                        }
                    }
                }
                else
                {
                    // A capsule without a start is treated as active from startTime, except with
                    // Inside.
                    if (boundary != AFBoundaryType.Inside)
                        ret.Add(new AFValue(1, new OSIsoft.AF.Time.AFTime(startTime)));
                }

                // Cleared after every capsule, including one without a start, so only the first
                // capsule can add the leading 0.
                first = false;

                // A capsule that is open or uncertain is held at 1 to endTime for boundary types
                // other than Inside; no 0 is emitted for it.
                if (c.End == null || (c.IsUncertain.HasValue && c.IsUncertain.Value))
                {
                    if (boundary != AFBoundaryType.Inside)
                        ret.Add(new AFValue(1, new OSIsoft.AF.Time.AFTime(endTime)));
                }
                else
                {
                    // A capsule ending inside the range drops to 0 at its end. With non-Inside
                    // boundaries a 0 at endTime is also added after the last capsule.
                    if ((capsuleEndTime = getDateTimeFromSdk(c.End)) <= endTime)
                    {
                        ret.Add(new AFValue(0, new OSIsoft.AF.Time.AFTime(capsuleEndTime)));
                        // The last capsule is found by reference, so a 0 at endTime is appended
                        // only after the final capsule.
                        if (boundary != AFBoundaryType.Inside && ReferenceEquals(c, capsules[capsules.Count - 1]))
                            ret.Add(new AFValue(0, new OSIsoft.AF.Time.AFTime(endTime)));
                    }
                    else
                    {
                        // A capsule that runs past endTime: Interpolated clips it to 1 at endTime,
                        // Outside reports 0 at its real end after the range, and Inside adds
                        // nothing.
                        if (boundary == AFBoundaryType.Interpolated)
                            ret.Add(new AFValue(1, new OSIsoft.AF.Time.AFTime(endTime)));
                        else if (boundary == AFBoundaryType.Outside)
                            ret.Add(new AFValue(0, new OSIsoft.AF.Time.AFTime(capsuleEndTime)));
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// numberOfValues picks the mode: positive values use a spikecatcher formula with that many
        /// buckets, 0 reads raw samples, -2 or less reads that many evenly spaced interpolated
        /// points, and -1 returns null. PiTrend only affects the trailing sample on the last page
        /// of the positive case.
        /// </summary>
        public AFValues GetSignalAsValues(string Id, DateTime startTime, DateTime endTime, int numberOfValues,
            bool PiTrend)
        {
            string startTimeStr = startTime.ToString("o");
            string endTimeStr = endTime.ToString("o");
            int offset = 0;
            bool next = true;
            AFValues ret = new AFValues();
            GetSamplesOutputV1 output;

            do
            {
                if (numberOfValues > 0)
                {
                    var formulasApi = SDKInterface.GetFormulasApi(getApiClient());
                    TimeSpan tspan = endTime - startTime;
                    // The bucket width is the span divided by numberOfValues, in 100-ns ticks. For
                    // example, 1 hour and 100 values give 36 s, which is 360,000,000 ticks.
                    TimeSpan sampleSpan = TimeSpan.FromTicks(tspan.Ticks / numberOfValues);
                    // Writing "00" after the tick count multiplies it by 100, turning 100-ns ticks
                    // into nanoseconds. 360,000,000 ticks become "36000000000ns".
                    var formula = String.Format(@"$a.spikecatcher({0}00ns)", sampleSpan.Ticks);
                    FormulaRunOutputV1 result;
                    try
                    {
                        result = formulasApi.RunFormula(startTimeStr, endTimeStr, formula, null,
                            new List<string> {"a=" + Id},
                            null, null, null, valuesPerLoop * offset++, valuesPerLoop);
                    }
                    catch (ApiException ex)
                    {
                        InvalidateApi(ex.ErrorCode);
                        throw new Exception($"Failed to get samples for item {Id}  between {startTime}-{endTime}", ex);
                    }

                    // A null result returns null and discards any pages already collected.
                    if (result == null)
                        return null;
                    output = result.Samples;

                    next = output?.Next != null;
                    int count = output?.Samples?.Count ?? 0;
                    for (int i = 0; i < count; i++)
                    {
                        var s = output.Samples[i];
                        AFValue value = telneriaSampleToAFValue(output.Samples[i]);

                        //The last value of the last "page" might be a null value which AF expects for the end
                        //that value will be removed so the length of the trend segment looks correct.
                        //Unless its the only sample
                        if (PiTrend && i == count - 1 && !next)
                            if (s.IsUncertain.GetValueOrDefault() && s.Value == null)
                                continue;

                        ret.Add(value);
                    }
                }
                else
                {
                    string period;
                    if (numberOfValues == 0) //asking for Raw values
                        period = null;
                    else if (numberOfValues <= -2) //asking for Plot values
                    {
                        // Plot mode spaces points evenly with |numberOfValues| - 1 intervals. For
                        // example, 1 hour with -5 gives 3600 / 4 = 900, sent as "900s" with
                        // InvariantCulture, so a comma decimal separator cannot appear.
                        double sampleSpan = (endTime - startTime).TotalSeconds / (Math.Abs(numberOfValues) - 1);
                        period = sampleSpan.ToString(CultureInfo.InvariantCulture) + "s";
                    }
                    else return null;

                    var signalsApi = SDKInterface.GetSignalsApi(getApiClient());
                    try
                    {
                        // Raw mode (0) sends no period and the "Inclusive" boundary; plot mode
                        // sends the period and "Interpolate".
                        output = signalsApi.GetSamples(Id, startTimeStr, endTimeStr, period, false,
                            numberOfValues == 0 ? "Inclusive" : "Interpolate", null, null, valuesPerLoop * offset++,
                            valuesPerLoop);
                    }
                    catch (ApiException ex)
                    {
                        InvalidateApi(ex.ErrorCode);
                        throw new Exception($"Failed to get samples for item {Id}  between {startTime}-{endTime}", ex);
                    }

                    if (output == null)
                        return null;

                    foreach (var s in output.Samples)
                        ret.Add(telneriaSampleToAFValue(s));

                    next = output?.Next != null;
                }
            } while (next);

            return ret;
        }

        public AFValues GetSignalAsRawValues(string Id, DateTimeOffset startTime, DateTimeOffset endTime,
            string boundary)
        {
            string startTimeStr = startTime.ToString("o");
            string endTimeStr = endTime.ToString("o");
            int offset = 0;
            bool next = true;
            AFValues ret = new AFValues();

            do
            {
                // The client is fetched on every page, so a long read can pass through a refresh
                // between pages.
                var signalsApi = SDKInterface.GetSignalsApi(getApiClient());
                GetSamplesOutputV1 output;
                try
                {
                    // A period of "0" is passed, and the boundary string goes to the server
                    // unchanged.
                    output = signalsApi.GetSamples(Id, startTimeStr, endTimeStr, "0", false, boundary, null, null,
                        valuesPerLoop * offset++, valuesPerLoop);
                }
                catch (ApiException ex)
                {
                    InvalidateApi(ex.ErrorCode);
                    throw new Exception($"Failed to get raw values for item {Id}  between {startTimeStr}-{endTimeStr}", ex);
                }

                // A null page ends the read and returns the values gathered so far, unlike
                // GetSignalAsValues, which returns null.
                if (output == null)
                    return ret;
                foreach (var s in output.Samples)
                    ret.Add(telneriaSampleToAFValue(s));

                next = output?.Next != null;
            } while (next);

            return ret;
        }

        public AFValues GetSignalAsCertainValues(string Id, DateTimeOffset startTime, DateTimeOffset endTime,
            bool removeUncertain)
        {
            GetSamplesOutputV1 output;
            var formulasApi = SDKInterface.GetFormulasApi(getApiClient());
            string startTimeStr = startTime.ToString("o");
            string endTimeStr = endTime.ToString("o");
            int offset = 0;
            bool next = true;
            AFValues ret = new AFValues();
            do
            {
                FormulaRunOutputV1 result;
                try
                {
                    // "$a" with the item bound to a returns the signal's samples unchanged, 1000
                    // per page.
                    result = formulasApi.RunFormula(startTimeStr, endTimeStr, "$a", null, new List<string> {"a=" + Id},
                        null, null, null, valuesPerLoop * offset++, valuesPerLoop);
                }
                catch (ApiException ex)
                {
                    InvalidateApi(ex.ErrorCode);
                    throw new Exception($"Failed to get samples for item {Id}  between {startTime}-{endTime}", ex);
                }

                if (result == null)
                    return ret;
                output = result.Samples;

                next = output?.Next != null;

                int count = output?.Samples?.Count ?? 0;
                for (int i = 0; i < count; i++)
                {
                    var s = output.Samples[i];
                    // Uncertain samples are dropped only when removeUncertain is set; a missing
                    // IsUncertain counts as certain.
                    if (s.IsUncertain.GetValueOrDefault() && removeUncertain)
                        continue;
                    ret.Add(telneriaSampleToAFValue(s));
                }
            } while (next);

            return ret;
        }

        public void CheckConnectivity()
        {
            var api = SDKInterface.GetSystemApi(getApiClient());
            // Any failure propagates to the caller as thrown by the SDK; nothing here catches it
            // or resets the client.
            api.GetPing();
        }

        private AFValue telneriaSampleToAFValue(SampleOutputV1 sample)
        {
            DateTime key = getDateTimeFromSdk(sample.Key);
            // A null sample value becomes a NoData state at the sample's own time rather than
            // being skipped.
            if (sample.Value != null)
                return new AFValue(sample.Value, new OSIsoft.AF.Time.AFTime(key));
            return AFValue.CreateSystemStateValue(AFSystemStateCode.NoData, new OSIsoft.AF.Time.AFTime(key));
        }

        /// <summary>
        /// Accepts a string, DateTime or long. Any other runtime type throws, and a null argument
        /// throws at GetType.
        /// </summary>
        private DateTime getDateTimeFromSdk(object time)
        {
            DateTime dt;
            DateTime dtEpoch = new DateTime(1970, 1, 1);

            Type t = time.GetType();
            if (t == typeof(string))
                dt = DateTime.Parse(((string) time).Replace("?", ""), null, DateTimeStyles.RoundtripKind);
            else if (t == typeof(DateTime))
                dt = (DateTime) time;
            else if (t == typeof(long))
                dt = dtEpoch + TimeSpan.FromTicks((long) time / 100);
            else
                throw new Exception($"Unexpected type for time:{t.Name}");
            return dt;
        }

        public string GetInterpolation(string Id)
        {
            var api = SDKInterface.GetSignalsApi(getApiClient());
            SignalOutputV1 signal = api.GetSignal(Id);
            // Returns the server's interpolation method string for the signal as is.
            return signal.InterpolationMethod;
        }

        /// <summary>
        /// Static cache of the licensed feature found on the last poll, shared by every instance,
        /// while the lock and timer below belong to the instance.
        /// </summary>
        internal static Telneria.Sdk.Model.LicensedFeatureStatusOutputV1 licensedFeature = null;

        TimeSpan timeBetweenLicenseCheck = TimeSpan.FromSeconds(15); // Repolling every 15 seconds
        Stopwatch stopwatchSinceLicenseCheck = Stopwatch.StartNew();
        object checkLicenseLock = new object();
        
        public void CheckLicense()
        {

            // Polls the server when nothing is cached or the interval has passed. Because a
            // missing feature leaves the cache null, every call polls again until one is found. A
            // found but non-valid feature is reused from the cache for 15 seconds, and a valid one
            // for 10 minutes.
            lock (checkLicenseLock)
            {
                //This routine can get called frequently enough that this could degrade performance, so cache the license and only periodically check it if everything
                //is correct.
                if (licensedFeature == null || stopwatchSinceLicenseCheck.Elapsed > timeBetweenLicenseCheck)
                {
                    var api = SDKInterface.GetSystemApi(getApiClient());
                    var system = api.GetLicense();

                    // Finds the feature by exact name; List.Find returns null when no entry
                    // matches.
                    licensedFeature = system.AdditionalFeatures.Find(f => f.Name == AFDataReferenceLicensedFeatureName);
                    // The timer restarts only when the server was polled, so cached checks do not
                    // extend the interval.
                    stopwatchSinceLicenseCheck.Restart();
                }

                // Re-check license in 15 seconds if there isn't a valid license, e.g. because there is no license,
                // a disabled license or an expired license. 15 seconds is short enough so that people don't have
                // to wait too long after fixing the license.
                timeBetweenLicenseCheck = TimeSpan.FromSeconds(15);

                if (licensedFeature == null)
                    throw new Exception("No license for AF_Data_Reference on this Telneria Server");

                if (licensedFeature.Validity != LicensedFeatureStatusOutputV1.ValidityEnum.Valid)
                    throw new Exception("License for AF_Data_Reference is " + licensedFeature.Validity);

                // Once a valid license is found, don't check again for 10 minutes.
                timeBetweenLicenseCheck = TimeSpan.FromMinutes(10);
            }

        }

        /// <summary>
        /// Created on first access to Instance, through TelneriaWrapper's parameterless
        /// constructor.
        /// </summary>
        private static Lazy<TelneriaWrapper> _instance = new Lazy<TelneriaWrapper>();

        /// <summary>
        /// The feature name matched exactly against the server's additional licensed features.
        /// </summary>
        internal const string AFDataReferenceLicensedFeatureName = "AF_Data_Reference";
        /// <summary>
        /// Page size for every paged read, and the multiplier applied to the configured timeout at
        /// login.
        /// </summary>
        private const int valuesPerLoop = 1000;
        /// <summary>
        /// Every SDK API object is created through this provider, which can be replaced, with a
        /// client from getApiClient.
        /// </summary>
        public ISdkProvider SDKInterface = new DefaultSdkProvider();
    }
}
