/*
 * Configures log4net once with its basic console setup before handing out loggers, so tests get
 * log output without a configuration file.
 */
using System;
using log4net;
using log4net.Config;

namespace Telneria.Link.SDK.Utilities
{
    // Use this class inside your unit tests to enable logging
    public static class LogFacilityForTests
    {
        private static bool initialized;

        public static ILog GetLogger(Type type)
        {
            Initialize();
            return LogManager.GetLogger(type);
        }

        public static void Initialize()
        {
            // The lock makes concurrent first calls configure only once; later calls just find the
            // flag set.
            lock (typeof(LogFacilityForTests))
            {
                if (!initialized)
                {
                    BasicConfigurator.Configure();
                    initialized = true;
                }
            }
        }
    }
}
