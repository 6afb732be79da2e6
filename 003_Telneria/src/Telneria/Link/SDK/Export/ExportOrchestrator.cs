using log4net;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Api;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Telneria.Link.SDK.Export
{
    /// <summary>
    /// Runs one background thread that re-reads export directives on a timer and queues at most one
    /// export job per item on the shared export task scheduler. Initialize and Destroy bracket that
    /// thread's life.
    /// </summary>
    public class ExportOrchestrator
    {
        /// <summary>
        /// A null callback is allowed and is simply skipped in the main loop; putSamplesPageSize is
        /// both the page size asked of each formula request and the threshold for deciding that
        /// more pages remain.
        /// </summary>
        public ExportOrchestrator(IDatasourceConnectionV2 connection, IExportSamples exportSamplesInterface,
            IDatasourceConnectionServiceV2 connectionService,
            ExportConnectionConfigV1 config, int putSamplesPageSize, Action callback = null)
        {
            this.connection = connection;
            this.exportSamplesInterface = exportSamplesInterface;
            this.connectionService = connectionService;
            this.config = config;
            this.putSamplesPageSize = putSamplesPageSize;
            this.callback = callback;
            runningJobs = new ConcurrentDictionary<string, ExportJob>();
            completedJobs = new ConcurrentQueue<ExportJob>();
        }

        public string Name
        {
            get { return connection.DatasourceName; }
        }

        #region Public methods

        /// <summary>
        /// Throws if called twice without a Destroy in between, because Destroy is what clears
        /// mainLoopThread.
        /// </summary>
        public void Initialize()
        {
            if (mainLoopThread != null)
                throw new InvalidOperationException("ExportOrchestrator has already been initialized");

            // The event is reset so that a Destroy followed by Initialize does not make the new
            // loop exit at once.
            stopMainLoop.Reset();
            mainLoopThread = new Thread(mainLoop);
            mainLoopThread.Name = $"Export Orchestrator for '{Name}'";
            mainLoopThread.Start();
            log.Debug("Export Orchestrator initialized");
        }

        /// <summary>
        /// Stops the main loop first so no new jobs are queued, then cancels and waits for every
        /// job still in runningJobs. Calling this before Initialize throws, since mainLoopThread is
        /// null.
        /// </summary>
        public void Destroy()
        {
            // Shutdown the main loop
            stopMainLoop.Set();
            // Joins in 5 second slices only to log progress; this blocks until the loop actually
            // exits.
            while (!mainLoopThread.Join(TimeSpan.FromSeconds(5)))
            {
                log.Debug($"Export Orchestrator for '{Name}' waiting for main loop to shut down...");
            }

            mainLoopThread = null;
            // Shutdown the tasks
            foreach (ExportJob job in runningJobs.Values)
            {
                job.CancellationTokenSource.Cancel();
                try
                {
                    // Wait throws when the task was cancelled or faulted, which is expected here
                    // and is swallowed so the remaining jobs still get cancelled.
                    job.Task.Wait();
                }
                catch (Exception)
                {
                    // ignored
                }
            }
            log.Debug("Export Orchestrator destroyed");
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Each pass waits waitTime milliseconds or until stopMainLoop is set, whichever comes
        /// first. Passes are skipped while disconnected from the datasource or the server, but the
        /// statistics timer and the callback still run.
        /// </summary>
        internal void mainLoop()
        {
            IItemsApi itemsApi = connectionService.AgentService.ApiProvider.CreateItemsApi();

            // Timer to track how long it was since we printed the statistics about completed jobs
            Stopwatch completedJobsStatisticsTimer = new Stopwatch();
            // Timer to track how long it has been since we last refreshed the directives
            Stopwatch directiveRefreshTimer = new Stopwatch();

            // These variables store the directives read from the workbench and the objects that track their status
            Dictionary<string, ExportDirective> directives = null;
            Dictionary<string, ExportStatus> statuses = null;

            // Starts from an empty queue so statistics only cover jobs finished since this loop
            // began.
            completedJobs = new ConcurrentQueue<ExportJob>();
            completedJobsStatisticsTimer.Start();

            // Declare this outside the loop so we can use it in the catch in case we have an exception.
            int waitTime = 500;
            while (!stopMainLoop.WaitOne(waitTime))
            {
                try
                {
                    // Every five minutes the completed-jobs queue is drained into a single log
                    // line, which also keeps the queue from growing without bound.
                    if (completedJobsStatisticsTimer.Elapsed > TimeSpan.FromMinutes(5))
                    {
                        string message = dequeueCompletedJobs();
                        log.Debug(message);
                        completedJobsStatisticsTimer.Restart();
                    }

                    if (connectionService.ConnectionState != ConnectionState.Connected)
                        continue;

                    if (!connectionService.AgentService.IsTelneriaServerConnected)
                        continue;

                    // Directives are fetched on the first connected pass, then only after the
                    // configured refresh period; between refreshes the same directive and status
                    // objects are reused.
                    if (directives == null || directiveRefreshTimer.Elapsed > config.GetDirectiveRefreshFrequency())
                    {
                        RefreshDirectives refresh = refreshDirectives(itemsApi);
                        directives = refresh.Directives;
                        statuses = refresh.Statuses;
                        LogIfVerboseRefreshedDirectives(refresh);
                        directiveRefreshTimer.Restart();
                    }

                    foreach (var directive in directives.Values)
                    {
                        // refreshDirectives puts every directive key into statuses as well, so
                        // this lookup cannot miss.
                        ExportStatus status = statuses[directive.ItemName];
                        executeDirective(directive, status);
                    }

                    // We made it through the loop without exception, so we should reset the waitTime to its default
                    waitTime = 500;
                }
                catch (Exception ex)
                {
                    // Exponential back-off algorithm.  This will cause the loop to iterate much slower if it is failing
                    // repeatedly and is communicating with a resource like the workbench.
                    // First retry will wait 1sec, 2nd retry will wait 2sec, and caps at 30sec until an iteration
                    // is successful
                    waitTime = Math.Min(waitTime * 2, 30000);
                    // Worked numbers for the back-off: 500 ms becomes 1 s, 2 s, 4 s and so on up
                    // to 30 s; one clean pass resets it to 500 ms.
                    log.Error("Error encountered in Export Orchestrator main loop:", ex);
                }
                // Allow our sneaky friends to piggyback callbacks
                // This is useful for sneaky side loops that want to run inside the export orchestrator's thread for a cleaner life model :(
                finally
                {
                    try
                    {
                        // Runs on every pass, including skipped and failed ones. An exception here
                        // is logged and not rethrown, so it cannot stop the loop.
                        callback?.Invoke();
                    }
                    catch
                    {
                        log.Error("Failed to invoke export main loop callback, retrying...");
                    }
                }
            }
        }
        private void LogIfVerboseRefreshedDirectives(RefreshDirectives r)
        {
            // Only builds the log text when at least one directive is verbose. Aggregate would
            // throw on an empty sequence, but Any guarantees at least one entry.
            if (r.Directives.Any(d => d.Value.Verbose))
            {
                var directives = r.Directives.OrderBy(d => d.Key)
                    .Select(d => $"- {d.Key}:\n" +
                                 $"    Directive: {d.Value}\n" +
                                 $"    Status: {r.Statuses[d.Key].Status} - {r.Statuses[d.Key].Message}")
                    .Aggregate((d1, d2) => d1 + "\n" + d2);
                log.Debug($"Refreshed directives (frequency: {config.DirectiveRefreshFrequency}):\n{directives}");
            }
        }

        internal class RefreshDirectives
        {
            public Dictionary<string, ExportDirective> Directives;
            public Dictionary<string, ExportStatus> Statuses;
        }

        /// <summary>
        /// Never returns less than 15 minutes. For example, a configured 5 minutes yields 15
        /// minutes, and 30 minutes stays 30 minutes.
        /// </summary>
        private TimeSpan getStandardLatency()
        {
            // Configured time UNLESS it is less than the minimum standard latency
            TimeSpan configTime = config.GetMinimumLatency();
            return configTime < MinimumStandardLatency ? MinimumStandardLatency : configTime;
        }

        // Controls whether a new job will be created at all.
        internal void executeDirective(ExportDirective directive, ExportStatus status)
        {
            Action<string> vlog = message => { if (directive.Verbose) log.Debug(message); };
            vlog($"Executing directive {directive}");

            // Timestamp used for LastWriteTime
            DateTimeOffset timestamp = status.Last_Write_Time ?? DateTime.Parse("1980-01-01T00:00:00Z");
            // When is the earliest that we can perform the job?  Standard latency causes us to hang around rather than
            // immediately do each new piece of work, inducing better batching over the data.
            TimeSpan elapsedSinceLastExport = getUtcNow() - timestamp;
            // The default passed in is the latency clamped to at least 15 minutes, while doJob's
            // tardiness uses the unclamped config value, so the two can differ.
            TimeSpan latency = directive.GetLatencyOrDefault(getStandardLatency());
            if (elapsedSinceLastExport < latency)
            {
                vlog(
                    $"Last write occurred too recently - a time span of {elapsedSinceLastExport} has passed, which is less than the latency: {latency}");
                return;
            }

            // If Export Cursor is null or the Clean flag is set or the Clean Time is greater than the Export Cursor,
            // then we need to trigger backfill.
            TimeInstant cursor = status.Cursor;
            TimeInstant backFillDate = directive.GetBackfillDateOrDefault();
            // A Clean directive always restarts from the backfill date. Otherwise the start
            // resumes just after the cursor when the cursor is later than that date.
            if (!directive.Clean && cursor != null && (cursor.Timestamp > backFillDate.Timestamp))
                backFillDate = cursor.Increment();

            // The end time is the latest time the datasource allows writing to, or the current time if it
            // reports no such limit.
            TimeInstant endTime = exportSamplesInterface.GetLatestAllowedWriteTime(directive.ItemName);
            if (endTime == null)
                endTime = new TimeInstant(getUtcNow().UtcDateTime);

            // Equal start and end times still run as a zero-length job; only a strictly earlier
            // end aborts.
            if (endTime.Timestamp < backFillDate.Timestamp)
            {
                vlog($"Aborting execution because end time {endTime} is before start time {backFillDate}");
                return;
            }

            // Create a job and try to add it to the running jobs
            ExportJob job = new ExportJob(directive, status, backFillDate, endTime);
            // The item name is the key, so this add is what enforces one job per item. The task
            // removes the entry itself when it finishes.
            if (!runningJobs.TryAdd(directive.ItemName, job))
            {
                vlog($"Job for item {directive.ItemName} already running, no new job will be added to queue");
                return;
            }
            vlog(
                $"Job for directive {directive} added to runningJobs.  There are {runningJobs.Count} other jobs currently running or queued");

            try
            {
                // Set up the task
                job.Task = new Task(() =>
                {
                    try
                    {
                        doJob(job);
                    }
                    catch (OperationCanceledException) // If the cancellation was requested, just ignore it
                    {
                    }
                    finally
                    {
                        // Runs even on failure or cancellation, so the item becomes eligible again
                        // on a later pass.
                        runningJobs.TryRemove(directive.ItemName, out _);
                    }
                }, job.CancellationTokenSource.Token);


                ExportTaskScheduler taskScheduler = connectionService.AgentService.ExportTaskScheduler;
                // Here is where we classify export jobs into a queue.  We use the Toll calculated the last few times to figure out how
                // "intense" the job is likely to be, and use that to determine which queue to enqueue it in.
                double expectedDurationInSeconds = status.CalculateExpectedDuration(backFillDate, endTime);
                // Zero duration, just run it normally.  This will happen at the very start up the process, after which
                // the toll will already be calculated.
                if (expectedDurationInSeconds == 0)
                {
                    vlog($"Toll in status was 0, adding job for directive {directive} to normal queue");
                    taskScheduler.QueueTask(job.Task, ExportTaskScheduler.Queue.Normal);
                }
                else if (expectedDurationInSeconds < 1)
                {
                    vlog($"Adding job for directive {directive} to fast queue");
                    taskScheduler.QueueTask(job.Task, ExportTaskScheduler.Queue.Fast);
                }
                else if (expectedDurationInSeconds > 60)
                {
                    vlog($"Adding job for directive {directive} to slow queue");
                    taskScheduler.QueueTask(job.Task, ExportTaskScheduler.Queue.Slow);
                }
                else
                {
                    vlog($"Adding job for directive {directive} to normal queue");
                    taskScheduler.QueueTask(job.Task, ExportTaskScheduler.Queue.Normal);
                }
            }
            // If we fail to queue the job we need to remove it from the running job so we can try a export again.
            catch (Exception ex)
            {
                if (!runningJobs.TryRemove(directive.ItemName, out _))
                {
                    vlog($"Failed to remove job for directive {directive} from runningJobs");
                }

                // The wrapped exception reaches the main loop's catch, which aborts the remaining
                // directives for this pass and doubles the wait.
                throw new Exception("Exception while queuing " + directive.ItemName, ex);
            }
        }

        /// <summary>
        /// Builds name-keyed maps of directives and their statuses. Any name claimed by more than
        /// one directive is marked failed on every claimant and dropped for this refresh.
        /// </summary>
        internal RefreshDirectives refreshDirectives(IItemsApi itemsApi)
        {
            var minimumLatency = config.GetMinimumLatency();
            IEnumerable<ExportDirective> parsedDirectives = ExportDirectives.Read(Name, itemsApi, minimumLatency);

            var directives = new Dictionary<string, ExportDirective>();
            var statuses = new Dictionary<string, ExportStatus>();
            var conflictingDirectives = new Dictionary<string, List<ExportDirective>>();
            var seenIds = new HashSet<string>();

            // Always use the directives that we get from the datasource. This handles 
            // cases where the user deletes a workbench folder and it's never recreated.
            foreach (var directive in parsedDirectives)
            {
                seenIds.Add(directive.ItemName);
                // The status is read even for duplicates, because the failure message is written
                // onto each conflicting item.
                ExportStatus status = ExportStatus.Read(itemsApi, directive.TelneriaItemID);
                if (directives.ContainsKey(directive.ItemName))
                {
                    if (!conflictingDirectives.ContainsKey(directive.ItemName))
                    {
                        conflictingDirectives[directive.ItemName] = new List<ExportDirective>();
                    }

                    conflictingDirectives[directive.ItemName].Add(directive);
                    writeConflictingDirectivesError(itemsApi, directive, status);
                }
                else
                {
                    directives[directive.ItemName] = directive;
                    statuses[directive.ItemName] = status;
                }
            }

            // seenIds holds every parsed name, conflicting ones included, so those names are not
            // pruned here.
            if (config is ApprovalExportConnectionConfigV1 approvalExportConnectionConfigV1)
                approvalExportConnectionConfigV1.RemoveNewOrChangedFromConfigIfNotPresent(seenIds);

            foreach (string conflictName in conflictingDirectives.Keys)
            {
                // The first directive seen with this name was kept in the maps; it gets the same
                // failure status before being removed.
                writeConflictingDirectivesError(itemsApi, directives[conflictName], statuses[conflictName]);
                // Add the one that's already been parsed to the set of conflicting directives so we can log them all
                conflictingDirectives[conflictName].Add(directives[conflictName]);
                string conflictList = string.Join("\n",
                    conflictingDirectives[conflictName].Select(d =>
                        ExportDirective.GetExtendedDescriptor(d.TelneriaItemID, connectionService)));
                log.ErrorFormat("Duplicate/conflicting export directives for {0}:\n{1}", conflictName,
                    conflictList);
                directives.Remove(conflictName);
                statuses.Remove(conflictName);
            }

            return new RefreshDirectives {Directives = directives, Statuses = statuses};
        }
        
        /// <summary>
        /// Drains the queue and summarises it. With no jobs the result is just "0 jobs completed".
        /// Only positive tardiness qualifies for the maximum.
        /// </summary>
        internal string dequeueCompletedJobs()
        {
            TimeSpan maxTardiness = TimeSpan.Zero;
            ExportJob maxTardinessJob = null;

            TimeSpan totalWriteDuration = TimeSpan.Zero;
            int totalSamplesWritten = 0;
            int totalJobsCompleted = 0;
            while (completedJobs.TryDequeue(out ExportJob completedJob))
            {
                if (completedJob.Tardiness != null && completedJob.Tardiness.Value > maxTardiness)
                {
                    maxTardiness = completedJob.Tardiness.Value;
                    maxTardinessJob = completedJob;
                }

                totalJobsCompleted++;
                // An int sum; very large totals across one five-minute window would overflow.
                totalSamplesWritten += completedJob.WriteCount;
                totalWriteDuration += completedJob.WriteDuration;
            }

            // Zero Division Protection
            int samplesPerSecond = totalWriteDuration.TotalSeconds > 0
                ? (int) (totalSamplesWritten / totalWriteDuration.TotalSeconds)
                : 0;

            string exportStatistics = $"Export statistics: {totalJobsCompleted} jobs completed";
            if (totalJobsCompleted > 0)
            {
                exportStatistics += $", {totalSamplesWritten} samples written (avg speed: {samplesPerSecond} per second)";
            }

            if (maxTardinessJob != null)
            {
                exportStatistics +=
                    $", maximum tardiness: {maxTardiness.TotalSeconds:0.0} sec (tag: \"{maxTardinessJob.Directive.ItemName}\")";
            }

            return exportStatistics;
        }

        /// <summary>
        /// Overwrites the item's status with FAILED and writes it immediately using the caller's
        /// API instance.
        /// </summary>
        private static void writeConflictingDirectivesError(IItemsApi itemsApi, ExportDirective directive,
            ExportStatus status)
        {
            status.Status = ExportStatus.Failed;
            status.Message = "ERROR: Multiple items trying to write to the same signal. Check net-link logs " +
                             "for \"Duplicate/conflicting export directives for " + directive.ItemName + ":\" " +
                             "for more information.";
            status.Write(itemsApi, directive.TelneriaItemID);
        }

        /// <summary>
        /// Runs on a scheduler thread. Every outcome except cancellation ends in a status write,
        /// and a failed status write is logged rather than thrown.
        /// </summary>
        internal void doJob(ExportJob job)
        {
            DateTimeOffset now = getUtcNow();

            // Check Tardiness
            if (job.Status.Last_Write_Time != null)
            {
                DateTimeOffset scheduledStartTime = job.Status.Last_Write_Time.Value.ToUniversalTime();
                TimeSpan minLatency = job.Directive.GetLatencyOrDefault(config.GetMinimumLatency());
                // Tardiness is how long past its earliest allowed start the job began; a negative
                // value means it ran early.
                job.Tardiness = now - scheduledStartTime - minLatency;
            }

            // Write "BEGIN" to status
            job.Status.Last_Write_Time = now;

            // Create new API because this should happen on its own thread
            IItemsApi taskItemsApi = connectionService.AgentService.ApiProvider.CreateItemsApi();

            try
            {
                readThenWrite(job, job.Status, job.StartTime, job.EndTime);
                job.Status.Status = ExportStatus.Success;
                
            }
            catch (Telneria.Sdk.Client.ApiException ex)
            {
                job.Status.Status = ExportStatus.Failed;
                job.Status.Message = TelneriaSDKHelper.FormatApiException(ex);
            }
            catch (ApplicationException ex)
            {
                job.Status.Status = ExportStatus.Failed;
                job.Status.Message = ex.Message;
            }
            catch (Exception exc)
            {
                job.Status.Status = ExportStatus.Failed;
                job.Status.Message = exc.ToString();
            }

            // Check if job has been cancelled. Don't update the status to success if so.
            // Don't let an exception that may be raised here mask the current exception
            //
            // Note: this does not make the completion of the job atomic w.r.t. doJob exit, so this
            // is a 'best effort' check that other components can still fail at. It does greatly
            // reduce the frequency of this occurring though.
            job.CancellationTokenSource.Token.ThrowIfCancellationRequested();

            try
            {
                job.Status.Write(taskItemsApi, job.Directive.TelneriaItemID);
            }
            catch (Exception ex)
            {
                log.Error("ERROR: Could not write export status to item " + job.Directive.TelneriaItemID, ex);
            }
        }

        /// <summary>
        /// Pages through the range with formula requests, puts each filtered page, and advances the
        /// cursor. It ends when a page comes back short or nothing survives filtering.
        /// </summary>
        private void readThenWrite(ExportJob job, ExportStatus status, TimeInstant startTime, TimeInstant endTime)
        {
            IItemsApi childThreadItemsApi = connectionService.AgentService.ApiProvider.CreateItemsApi();
            IFormulasApi childThreadFormulasApi = connectionService.AgentService.ApiProvider.CreateFormulasApi();

            ExportDirective directive = job.Directive;
            Stopwatch stopwatch = new Stopwatch();

            var headers = new Dictionary<string, string>
            {
                ["x-sq-origin"] = $"Export to {connection.DatasourceClass}",
                ["x-sq-origin-label"] = directive.GetUsageLabel(),
                ["x-sq-origin-url"] = directive.GetUsageUrl(connectionService)
            };
            void VerboseLogMessage(string message)
            {
                if (directive.Verbose)
                    log.Debug(message);
            }

            // Loop until we've satisfied the whole time range
            while (true)
            {
                job.CancellationTokenSource.Token.ThrowIfCancellationRequested();

                VerboseLogMessage($"Running formula request for directive {directive} " +
                                  $"using Telneria ID {directive.TelneriaItemID} " +
                                  $"over time range {startTime} - {endTime}");
                // The positional arguments request the item's samples between startTime and
                // endTime in nanoseconds, limited to putSamplesPageSize samples.
                var response = childThreadFormulasApi.RunFormulaWithHeadersAndHttpInfo(
                    $"{startTime.Timestamp} ns",
                    $"{endTime.Timestamp} ns",
                    "$item",
                    null,
                    new List<string> {$"item={directive.TelneriaItemID}"},
                    null,
                    null,
                    null,
                    0,
                    putSamplesPageSize,
                    null,
                    headers);
                VerboseLogMessage($"Formula request for directive {directive} returned {response.Data.Samples.Samples.Count} samples");
                job.CancellationTokenSource.Token.ThrowIfCancellationRequested();

                var datasourceTimings = RequestTimings.FromApiResponseHeaders(response.Headers);
                // The toll is recomputed over the whole remaining range on every page, so the
                // value from the last page is the one that gets kept.
                status.CalculateAndSetToll(datasourceTimings, startTime, endTime);
                // Uncertain samples and samples outside the requested bounds are dropped. Both
                // bounds are inclusive, which is why the next page can return its first sample
                // again.
                var samples = response.Data.Samples.Samples.Where(ss => !ss.IsUncertain.GetValueOrDefault())
                    .Where(ss => (long) ss.Key >= startTime.Timestamp && (long) ss.Key <= endTime.Timestamp)
                    .Select(ss => new Sample(new TimeInstant((long) ss.Key), ss.Value)).ToList();
                VerboseLogMessage($"After filtering, {samples.Count} samples will be put");

                stopwatch.Restart();

                #region Write Samples

                // The indexer throws if either metadata key is missing. Any interpolation other
                // than "Step" is passed as interpolated.
                exportSamplesInterface.PutSamples(new PutSamplesParameters(directive.ItemName, directive.TelneriaItemID,
                    response.Data.Metadata["Value Unit Of Measure"],
                    response.Data.Metadata["Interpolation Method"] == "Step", startTime, endTime, samples,
                    directive.Clean, directive.Verbose));

                #endregion

                stopwatch.Stop();

                // Clean is cleared and saved after the first page is put, so later pages and later
                // runs resume from the cursor instead of starting over.
                if (job.Directive.Clean)
                {
                    job.Directive.Clean = false;
                    ExportDirectives.Write(job.Directive, childThreadItemsApi);
                }

                job.WriteCount += samples.Count;
                job.WriteDuration += stopwatch.Elapsed;

                if (samples.Count > 0)
                    status.Cursor = samples.Last().Key;

                // If the samples returned were less than the page size, there's no need to
                // go through the rest of the loop. Also need to leave the loop if nothing was written (to avoid an
                // infinite loop)
                if (response.Data.Samples.Samples.Count < putSamplesPageSize || samples.Count == 0)
                {
                    VerboseLogMessage($"Sample count for directive {directive} was less than page size ({putSamplesPageSize}) or" +
                                      $" count of samples to be put was zero; exiting loop");
                    break;
                }

                // Adjust the start time to the last returned value of the page and try again
                startTime = samples.Last().Key;
            }

            if (job.WriteCount > 0)
            {
                List<string> messageComponents = new List<string>();
                int samplesPerSecond = job.WriteDuration.TotalSeconds > 0
                    ? (int) (job.WriteCount / job.WriteDuration.TotalSeconds)
                    : 0;
                messageComponents.Add($"{job.WriteCount} samples");
                if (samplesPerSecond > 0)
                    messageComponents.Add($"at {samplesPerSecond} per second");
                if (job.Tardiness.HasValue)
                    messageComponents.Add(
                        $"tardy by " + job.Tardiness.Value.TotalSeconds.ToString("0.0") + " seconds");
                string formattedMessageComponents = string.Join(", ", messageComponents);
                status.Message = "Wrote " + formattedMessageComponents;
            }
            else
            {
                status.Message = "No samples written in last cycle.";
            }

            #region Loop Job

            VerboseLogMessage($"Adding completed job to completedJobs queue for directive {directive}");
            // Only jobs that reach this point are counted; failed and cancelled jobs never enter
            // the statistics queue.
            completedJobs.Enqueue(job);

            #endregion
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Lower bound for the default latency between writes of one item, to encourage batching.
        /// </summary>
        private static readonly TimeSpan MinimumStandardLatency = TimeSpan.FromMinutes(15);
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IDatasourceConnectionV2 connection;
        private readonly IDatasourceConnectionServiceV2 connectionService;
        private readonly ExportConnectionConfigV1 config;
        private readonly Action callback;
        private readonly IExportSamples exportSamplesInterface;
        private readonly int putSamplesPageSize;
        internal ConcurrentQueue<ExportJob> completedJobs;
        /// <summary>
        /// Kept replaceable so that time-dependent logic can be driven by a fixed clock.
        /// </summary>
        internal Func<DateTimeOffset> getUtcNow = () => DateTimeOffset.UtcNow;
        internal Thread mainLoopThread;
        internal ManualResetEvent stopMainLoop = new ManualResetEvent(false);
        internal ConcurrentDictionary<string, ExportJob> runningJobs;

        #endregion
    }
}
