using System;
using System.Diagnostics;
using Stopwatch = System.Diagnostics.Stopwatch;

namespace Telneria.Link.SDK.Utilities
{
    public class ExpectTo
    {
        /// <summary>
        /// Ensures that a given test eventually passes.
        /// </summary>
        /// <param name="test">a function to evaluate until successful or the <see cref="Constants.GeneralTimeout"/> is exceeded</param>
        /// <returns>whether the given test was successful before the timeout</returns>
        public static bool Eventually(Func<bool> test)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            while (stopwatch.Elapsed < Constants.GeneralTimeout)
            {
                if (test()) 
                    return true;
                
                System.Threading.Thread.Sleep(10);
            }
            return false;
        }
    }
}
