/*
 * Runs an action on a thread once permitted, and reports the configured limit and the current
 * registered count.
 */
using System.Threading;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK.Interfaces
{
    public interface IConcurrentRequestsHandler
    {
        Thread RunWhenPermitted(System.Action request, ThreadCollection threadCollection, long timeoutMillis, long requestId, ManualResetEvent requestThreadStartedEvent);
        int GetMaxConcurrentRequests();
        int GetRegisteredRequestsCount();
    }
}
