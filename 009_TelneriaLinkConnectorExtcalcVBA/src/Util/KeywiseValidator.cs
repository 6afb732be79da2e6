/*
 * Checks that an add-on script computes each key from that key's data alone. It runs the script
 * caller on up to the first 100 aligned rows, then reruns it on shuffled copies of those rows:
 * once on the calling thread and once on each spawned thread. Each rerun is compared with the
 * first result, ignoring order. The script name, sample stream and caller must be set through the
 * fluent setters before DoValidate runs. The valid flag is set only when every comparison matches;
 * otherwise DoValidate throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using log4net;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.ExtcalcVBA.Util
{
    public class KeywiseValidator : IAddOnCalculationValidator
    {
        private static readonly log4net.ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Limit on the wait for all spawned threads together; when it expires, DoValidate throws
        /// instead of reporting invalid.
        /// </summary>
        private const int MULTITHREADED_VALIDATION_WAIT_TIME_SECONDS = 120;

        /// <summary>
        /// Rows taken from the start of the stream; a shorter stream simply gives fewer rows.
        /// </summary>
        public const int TEST_ARRAY_SIZE = 100;
        private const int MINIMUM_NUMBER_OF_COMPUTATIONS = 2;

        /// <summary>
        /// Becomes true only when a DoValidate call returns normally, and is reset to false at the
        /// start of each run.
        /// </summary>
        private bool valid;
        private IEnumerable<List<Sample>> alignedSignalsStreamComplete;
        /// <summary>
        /// Takes the row count and the rows and returns the script's output samples; called once on
        /// the original rows and once per shuffled rerun.
        /// </summary>
        private Func<int, IEnumerable<List<Sample>>, IEnumerable<Sample>> signalFragmentScriptCaller;
        private string scriptName;

        private int numberOfThreadsToSpawn { get; }
        private long? windowSize;

        public KeywiseValidator(int numberOfThreadsToSpawn) { this.numberOfThreadsToSpawn = numberOfThreadsToSpawn; }

        public void DoValidate()
        {
            if (signalFragmentScriptCaller == null)
            {
                throw new Exception("signalFragmentScriptCaller cannot be null when calling doValidate");
            }

            if (alignedSignalsStreamComplete == null)
            {
                throw new Exception("alignedSignalsStreamComplete cannot be null when calling doValidate");
            }

            if (scriptName == null)
            {
                throw new Exception("scriptName cannot be null when calling doValidate");
            }

            // Cleared before any work, so a throw anywhere below leaves the validator reporting
            // invalid even if an earlier run passed.
            valid = false;

            // Compute the function once
            List<List<Sample>> selectedSamples = alignedSignalsStreamComplete.Take(TEST_ARRAY_SIZE).ToList();

            // Reference output that every shuffled rerun must reproduce with the same
            // multiplicities, in any order. With 250 rows in the stream, 100 rows are passed and
            // the count argument is 100.
            IEnumerable<Sample> result_normal = signalFragmentScriptCaller(selectedSamples.Count, selectedSamples);

            // Both checks run before their results are combined, so a single-thread failure still
            // goes through the threaded check.
            var singleThreadValidateOk = validateSingleThread(selectedSamples, result_normal);
            var multiThreadedValidateOk = validateMultiThreaded(selectedSamples, result_normal, this.numberOfThreadsToSpawn);
            if (singleThreadValidateOk & multiThreadedValidateOk)
            {
                valid = true;
                return;
            }

            throw new Exception("Script " + scriptName + " is not respecting the requirement to do only calculations that operate on data at a single key. Script needs to be changed.");
        }

        private bool validateSingleThread(List<List<Sample>> selectedSamples, IEnumerable<Sample> result_normal)
        {
            Log.InfoFormat("Single Thread Validation - script {0} started", scriptName);

            var validationOk = internalShuffledValidation(selectedSamples, result_normal);

            Log.InfoFormat("Single Thread Validation - script {0} end. OK = {1}", scriptName, validationOk);
            return validationOk;
        }

        /// <summary>
        /// Shuffles a new list holding the same row references, so the shared selectedSamples list
        /// is never reordered while several threads read it at once.
        /// </summary>
        private bool internalShuffledValidation(List<List<Sample>> selectedSamples, IEnumerable<Sample> resultNormal)
        {
            List<List<Sample>> shuffledList = new List<List<Sample>>();

            shuffledList.AddRange(selectedSamples);
            
            // Change the input by shuffling the order of the input
            shuffledList.Shuffle();
            // Shuffle swaps elements using a Random held per thread, so each thread reorders
            // independently. A key-wise script must still return the same multiset of samples.
            var list1 = signalFragmentScriptCaller(shuffledList.Count, shuffledList);

            // compare with the output created with the original input
            return list1.ScrambledEquals(resultNormal);
        }

        /// <summary>
        /// Starts one thread per requested count, each doing its own shuffled rerun. Outcomes are
        /// counted under a shared lock, and the last thread to finish signals done. Returns true
        /// only if every thread's comparison matched.
        /// </summary>
        private bool validateMultiThreaded(List<List<Sample>> selectedSamples, IEnumerable<Sample> result_normal, int numberOfThreadsToSpawn)
        {
            Log.InfoFormat("Multi Threaded Validation - script {0} started", scriptName);

            // Setup thread synchronization
            var successes = 0;
            var failures = 0;
            var finishes = 0;
            var theLock = new object();
            // Get the current thread and add an index to its name so that thread doing validation would have their own too
            var connectorThreadName = Thread.CurrentThread.Name;
            var done = new AutoResetEvent(false);
            for (var th = 0; th < numberOfThreadsToSpawn; th++)
            {
                var thread = new Thread(() =>
                {
                    Thread.CurrentThread.Name = $"{connectorThreadName}_{th}";

                    try
                    {
                        var validationResult = internalShuffledValidation(selectedSamples, result_normal);

                        lock (theLock)
                        {
                            if (validationResult)
                                successes++;
                            else
                                failures++;

                            finishes++;
                            if (finishes == numberOfThreadsToSpawn)
                            {
                                done.Set();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A thrown script call counts as a failure but still counts as finished,
                        // so the caller is not left waiting until the timeout.
                        lock (theLock)
                        {
                            failures++;
                            finishes++;
                            if (finishes == numberOfThreadsToSpawn)
                            {
                                done.Set();
                            }
                        }
                    }
                });
                thread.Start();
            }

            try
            {
                var validationTimeout = TimeSpan.FromSeconds(MULTITHREADED_VALIDATION_WAIT_TIME_SECONDS);
                // With zero threads requested, nothing ever sets done, so this wait runs the full
                // 120 seconds and throws.
                if (!done.WaitOne(validationTimeout))
                {
                    Log.ErrorFormat("Script {0} - wait timeout", scriptName);
                    throw new Exception("Timeout occurred while checking if the script " + scriptName + " operates on data at " +
                         $"a single key. Maximum {validationTimeout.TotalSeconds} sec timeout limit reached while validating. " +
                         "Consider making the script faster.");
                }
                else
                {
                    Log.DebugFormat("Got {0} successes, {1} failures", successes, failures);
                }
            }
            catch (ThreadInterruptedException e)
            {
                // An interrupt of the waiting thread is reported as a failed check rather than
                // rethrown.
                Log.ErrorFormat("Script {0} interrupted", scriptName, e);
                return false;
            }

            // One failure or exception out of 4 threads gives 3 successes and so false.
            var allSucceded = successes == numberOfThreadsToSpawn;

            Log.InfoFormat("Multi Threaded Validation - script {0} end. OK = {1}", scriptName, allSucceded);
            return allSucceded;
        }
        
        public bool IsValid()
        {
            return valid;
        }
        
        /// <summary>
        /// Each setter stores its value and returns this validator for chaining; null values are
        /// rejected only later, by DoValidate.
        /// </summary>
        public IAddOnCalculationValidator SetAlignedSignalsStreamComplete(IEnumerable<List<Sample>> alignedSignalsStreamComplete)
        {
            this.alignedSignalsStreamComplete = alignedSignalsStreamComplete;
            return this;
        }
        
        public IAddOnCalculationValidator SetScriptName(string scriptName)
        {
            this.scriptName = scriptName;
            return this;
        }
        
        public IAddOnCalculationValidator SetSignalFragmentScriptCaller(Func<int, IEnumerable<List<Sample>>, IEnumerable<Sample>> signalFragmentScriptCaller)
        {
            this.signalFragmentScriptCaller = signalFragmentScriptCaller;
            return this;
        }
        
        public IAddOnCalculationValidator SetWindowSize(long? windowSize)
        {
            this.windowSize = windowSize;
            return this;
        }

        public int GetMinimumNumberOfSamples()
        {
            return MINIMUM_NUMBER_OF_COMPUTATIONS;
        }

    }
}
