using System;
using System.Threading;

namespace Telneria.Link.SDK.Utilities
{
    public class RequestCancellation
    {
        /// <summary>
        /// Checks to see if a cancellation request has been made and throws an exception if it has.  Deep within a request,
        /// calling this function will abort a tree of long-running tasks.
        /// </summary>
        /// <exception cref="OperationCanceledException">the server request was canceled or timed out</exception>
        public static void Check()
        {
            try {
                // Call sleep for zero milliseconds to check for cancellation.
                // https://msdn.microsoft.com/en-us/library/system.threading.thread.interrupt(v=vs.110).aspx
                Thread.Sleep(0);
            }
            catch (ThreadInterruptedException e) {
                // Convert .NET exception type to something more meaningful
                throw new OperationCanceledException("Request canceled", e);
            }
        }
    }
}
