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
            string dir = Path.Combine(Path.GetTempPath(), "appender-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string logFile = Path.Combine(dir, "net-link.log");
            var xml = new XmlDocument();
            xml.LoadXml(
                "<log4net><appender name='RollingFileAppender' type='Telneria.Utilities.TelneriaFileAppender, Telneria.Utilities'>" +
                $"<file value='{logFile}' /><appendToFile value='true' /><maximumFileSize value='1KB' /><maxNumberOfBackups value='2' />" +
                "<layout type='log4net.Layout.PatternLayout'><conversionPattern value='%message%newline' /></layout></appender>" +
                "<root><level value='ALL' /><appender-ref ref='RollingFileAppender' /></root></log4net>");
            ILoggerRepository repository = LogManager.CreateRepository(Guid.NewGuid().ToString());
            XmlConfigurator.Configure(repository, xml.DocumentElement);
            ILog log = LogManager.GetLogger(repository.Name, "test");

            string line = new string('x', 300);
            for (int i = 0; i < 40; i++) {
                log.Info(line);
                Thread.Sleep(20);
            }
            repository.Shutdown();
            Thread.Sleep(500);

            var zips = Directory.GetFiles(dir, "*.zip").Select(Path.GetFileName).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "net-link.1.log.zip", "net-link.2.log.zip" }, zips);
            Assert.True(new FileInfo(logFile).Length <= 1024 + 302);
            using (var zip = Ionic.Zip.ZipFile.Read(Path.Combine(dir, "net-link.1.log.zip"))) {
                string entry = zip.Entries.Single().FileName;
                Assert.StartsWith("net-link.", entry);
                Assert.EndsWith(".log", entry);
            }
        }
    }
}
