/*
 * Runs Program.Main, logs every thread still present in the process, then ends the process with
 * Program's return code.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using log4net;

namespace Telneria.Link.Agent
{
    public class MainRunner
    {
        private MainRunner()
        {
        }

        public static void Main(string[] args)
        {
            var errorCode = Program.Main(args);

            foreach (ProcessThread thread in Process.GetCurrentProcess().Threads)
            {
                // Mono lists null entries among them.
                if (thread == null)
                {
                    continue;
                }
                log.InfoFormat("Thread #{0} is hanging around [{1}]...", thread.Id, thread.ThreadState);
            }

            log.InfoFormat("Exiting with error code {0}", errorCode);
            // Environment.Exit ends the process even while foreground threads listed above are
            // still running.
            Environment.Exit(errorCode);
        }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
