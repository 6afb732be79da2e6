using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Schedulers;

namespace Telneria.Link.Connector.HDA.Wrapper.Real
{
    /// <summary>
    /// Contains logic specific to interacting with an OPC Real OPC server.
    /// </summary>
    public class OpcApi : IDisposable
    {
        /// <summary>
        /// Limits how many calls run at once; extra calls queue until a worker frees up.
        /// </summary>
        private readonly QueuedTaskScheduler taskScheduler;

        public OpcApi(int maxConnections)
        {
            taskScheduler = new QueuedTaskScheduler(maxConnections);
        }

        /// <summary>
        /// Given a function fn, call it in a thread that's attached to this instance of the OPC server
        /// and wait for that function to complete.
        ///
        /// If the function does not complete before timeout, then call the Thead.Abort method to cancel the call.
        /// There are known defects in the OpcCom library. On occasion these defects can result in a deadlock.
        /// Thread.Abort is a draconian solution but it will allow the OPC code to proceed.
        ///
        /// Invocations of this method are synchronized in that they block and will not return until the function is
        /// invoked.
        /// </summary>
        public void Call(Action fn, TimeSpan? timeout)
        {
            Exception thrownException = null;
            Thread thread = null;
            var task = new Task(() =>
            {
                // Captured so the waiting loop can abort this worker if the call overruns.
                thread = Thread.CurrentThread;
                try
                {
                    fn();
                }
                catch (Exception ex)
                {
                    // Kept so the exception can be rethrown on the caller's thread after the task
                    // ends.
                    thrownException = ex;
                }
            });
            var sw = Stopwatch.StartNew();
            task.Start(taskScheduler);

            // Polls every millisecond instead of blocking in Wait, so the timeout can be checked
            // while the call is still inside the library.
            while (!task.IsCompleted)
            {
                //
                // The call to Wait is, by default, interruptable.
                //
                // However the calls to Wait do not interrupt calls into OpcCom. So we have to perform our own busy wait
                // with checks to see if their call has completed and call Thread.Abort when their call times out.
                //

                // Apply a timeout to the call if the user requested it 
                if (thread != null)
                {
                    // Abort may be requested again on each loop pass until the task completes.
                    if (timeout.HasValue && sw.Elapsed > timeout)
                    {
                        thread.Abort();
                    }
                }

                // The longer you wait, the more light-weight the load on the server is
                // We'll periodically wake ourselves up so as to remain responsive in case the
                // client somehow gets impatient.
                Thread.Sleep(1);
            }
            if (thrownException != null)
            {
                // An abort caused by the timeout surfaces as a TimeoutException; the message uses
                // the configured timeout, not the elapsed time.
                if (timeout.HasValue && thrownException is ThreadAbortException)
                {
                    thrownException = new TimeoutException($"API call timed out after {timeout}");
                }
                throw thrownException;
            }
        }

        public void Dispose()
        {
	        taskScheduler.Dispose();
        }
    }
}
