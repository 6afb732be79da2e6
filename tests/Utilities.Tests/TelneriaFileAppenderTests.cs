/*
 * Configures a TelneriaFileAppender from inline log4net XML in its own repository and a new
 * temporary folder, then writes lines big enough to force size-based rollovers. It polls the
 * folder until exactly two zipped backups remain and no unzipped backup is left. It then checks
 * that the live log stays near the size limit and that a backup zip holds a single log entry.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using log4net;
using log4net.Config;
using log4net.Repository;
using Xunit;

namespace Utilities.Tests {
    public class TelneriaFileAppenderTests {
        [Fact]
        public void RollsOverAtSizeLimitAndKeepsMaxNumberOfBackupsZipped() {
            // The GUID-named folder keeps backups left by earlier runs from matching the zip
            // checks.
            string dir = Path.Combine(Path.GetTempPath(), "appender-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string logFile = Path.Combine(dir, "net-link.log");
            var xml = new XmlDocument();
            xml.LoadXml(
                "<log4net><appender name='RollingFileAppender' type='Telneria.Utilities.TelneriaFileAppender, Telneria.Utilities'>" +
                $"<file value='{logFile}' /><appendToFile value='true' /><maximumFileSize value='1KB' /><maxNumberOfBackups value='2' />" +
                "<layout type='log4net.Layout.PatternLayout'><conversionPattern value='%message%newline' /></layout></appender>" +
                "<root><level value='ALL' /><appender-ref ref='RollingFileAppender' /></root></log4net>");
            // A repository named by a new GUID keeps this appender out of the default log4net
            // repository, so Shutdown closes only it.
            ILoggerRepository repository = LogManager.CreateRepository(Guid.NewGuid().ToString());
            XmlConfigurator.Configure(repository, xml.DocumentElement);
            ILog log = LogManager.GetLogger(repository.Name, "test");

            // Each line is 600 bytes, so every second line rolls the file over; the pause lets each zip finish.
            string line = new string('x', 600);
            for (int i = 0; i < 10; i++) {
                log.Info(line);
                Thread.Sleep(300);
            }
            repository.Shutdown();

            string[] zips = null;
            // Polls up to 100 times, 100 ms apart, which is about ten seconds. It stops once
            // exactly two zips exist and net-link.1.log is gone, meaning the last rollover's zip
            // is written. If time runs out, zips holds the last listing, which the assertion then
            // reports.
            for (int wait = 0; wait < 100 && (zips == null || zips.Length != 2 || File.Exists(Path.Combine(dir, "net-link.1.log"))); wait++) {
                Thread.Sleep(100);
                zips = Directory.GetFiles(dir, "*.zip").Select(Path.GetFileName).OrderBy(n => n).ToArray();
            }
            Assert.Equal(new[] { "net-link.1.log.zip", "net-link.2.log.zip" }, zips);
            // The bound lets the live file pass 1 KB by one 600-byte line and a two-byte newline.
            Assert.True(new FileInfo(logFile).Length <= 1024 + 602);
            // Only the shape of the entry name is checked, so the text between "net-link." and
            // ".log" is left open.
            using (var zip = Ionic.Zip.ZipFile.Read(Path.Combine(dir, "net-link.1.log.zip"))) {
                string entry = zip.Entries.Single().FileName;
                Assert.StartsWith("net-link.", entry);
                Assert.EndsWith(".log", entry);
            }
        }
    }
}
