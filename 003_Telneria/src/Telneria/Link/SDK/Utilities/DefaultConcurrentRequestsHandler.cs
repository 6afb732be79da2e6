/*
 * Caps how many requests run at once. Each request registers on the caller's thread, then gets its
 * own thread from the ThreadCollection, which waits for a semaphore permit, runs the request and
 * releases the permit. The counter tracks registered requests, both running and waiting, and feeds
 * the log figures.
 */
using System;
using System.Reflection;
using System.Threading;
using log4net;
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.SDK.Utilities
{
    internal class DefaultConcurrentRequestsHandler : IConcurrentRequestsHandler
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private int currentConcurrentRequests;
        private readonly int maxConcurrentRequests;
        private readonly Semaphore concurrentRequestsSemaphore;

        public DefaultConcurrentRequestsHandler(int maxConcurrentRequests)
        {
            Preconditions.CheckArgument(maxConcurrentRequests > 0, "Max concurrent requests should be at least 1");
            this.maxConcurrentRequests = maxConcurrentRequests;
            // The initial count equals the maximum, so all permits are free at the start.
            concurrentRequestsSemaphore = new Semaphore(this.maxConcurrentRequests, this.maxConcurrentRequests);
        }
        
        public Thread RunWhenPermitted(Action request, ThreadCollection threadCollection, long timeoutMillis, long requestId, ManualResetEvent requestThreadStartedEvent)
        {
            // Registration happens before spawning, so the count includes queued requests. For
            // example, with a maximum of 2, a third request sees 3 registered and an overflow of
            // 1, and logs "queuing", 2 running and 1 queued.
            int registeredRequests = RegisterRequest();
            int maxConcurrentRequests = GetMaxConcurrentRequests();
            int overflowRequests = registeredRequests - maxConcurrentRequests;
            
            return threadCollection.Spawn(() =>
                {
                    log.DebugFormat("Received concurrent request with Id {0}, {1} work thread. {2} work thread(s) running. {3} work thread(s) queued. Request timeout {4}ms",
                        requestId,
                        overflowRequests > 0 ? "queuing" : "spawning",
                        Math.Min(registeredRequests, maxConcurrentRequests),
                        Math.Max(0, overflowRequests),
                        timeoutMillis);
                    try
                    {
                        log.DebugFormat("Acquiring execution permit for request with Id {0}", requestId);
                        // Sets the event before blocking, so a waiter learns the thread started
                        // even while it is still queued for a permit.
                        AcquireProcessingPermit(requestThreadStartedEvent);
                    }
                    catch (ThreadInterruptedException)
                    {
                        // By this point AcquireProcessingPermit has already unregistered the
                        // request.
                        throw new OperationCanceledException();
                    }

                    // The permit is released in finally, so a throwing request still frees its
                    // slot and decrements the count.
                    try
                    {
                        log.DebugFormat("Running request with Id {0}", requestId);
                        request.Invoke();
                    }
                    finally
                    {
                        log.DebugFormat("Releasing execution permit for request with Id {0}", requestId);
                        ReleaseProcessingPermit();
                    }
                }, timeoutMillis, requestId);    
            
        }

        public int GetMaxConcurrentRequests()
        {
            return maxConcurrentRequests;
        }

        public int GetRegisteredRequestsCount()
        {
            // Comparing against 0 and exchanging with 0 leaves the value unchanged, so this is an
            // atomic read.
            return Interlocked.CompareExchange(ref currentConcurrentRequests, 0, 0);
        }

        internal int RegisterRequest()
        {
            return Interlocked.Increment(ref currentConcurrentRequests);
        }
        
        internal void AcquireProcessingPermit(ManualResetEvent beforeAcquireEvent)
        {
            try
            {
                beforeAcquireEvent.Set();
                concurrentRequestsSemaphore.WaitOne();
            }
            catch (ThreadInterruptedException e)
            {
                // A request interrupted before getting a permit never reaches
                // ReleaseProcessingPermit, so it unregisters here.
                Interlocked.Decrement(ref currentConcurrentRequests);
                throw e;
            }
        }

        internal int ReleaseProcessingPermit()
        {
            concurrentRequestsSemaphore.Release();
            Interlocked.Decrement(ref currentConcurrentRequests);
            return currentConcurrentRequests;
        }
    }
}
