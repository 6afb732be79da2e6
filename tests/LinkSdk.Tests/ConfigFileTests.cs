using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Telneria.Link.SDK.Tests
{
    public class ConfigFileTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ConfigFileTests-" + Guid.NewGuid().ToString("N"));
        private readonly FileConfigObjectProvider provider = new FileConfigObjectProvider();

        public ConfigFileTests()
        {
            provider.Initialize(folder);
        }

        public void Dispose()
        {
            provider.UnregisterChangeCallback("Plant");
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Two threads save one configuration at once, as a connector's file watcher and a connection's monitor do:
        /// every save succeeds and the file is never missing.
        /// </summary>
        [Fact]
        public void SavesOfOneConfigAtOnceAllSucceedAndNeverLeaveTheFileMissing()
        {
            var file = Path.Combine(folder, "Plant.json");
            provider.SaveConfigObject("Plant", new TestConnectionConfigV1 { Name = "first" });
            var saves = Enumerable.Range(0, 2).Select(t => Task.Run(() =>
            {
                for (int i = 0; i < 200; i++)
                {
                    provider.SaveConfigObject("Plant", new TestConnectionConfigV1 { Name = t + "-" + i });
                }
            })).ToArray();
            bool missing = false;
            while (!saves.All(s => s.IsCompleted))
            {
                missing |= !File.Exists(file);
            }

            Task.WaitAll(saves);
            Assert.False(missing);
        }

        /// <summary>
        /// Broken JSON written by hand is a change, and so is the last saved content put back after it.
        /// </summary>
        [Fact]
        public void TheSavedContentPutBackAfterABrokenOneIsAChange()
        {
            var file = Path.Combine(folder, "Plant.json");
            provider.SaveConfigObject("Plant", new TestConnectionConfigV1 { Name = "Plant" });
            var good = File.ReadAllText(file);
            var changes = new BlockingCollection<string>();
            provider.RegisterChangeCallback("Plant", changes.Add);

            File.WriteAllText(file, "{ \"Name\": ");
            Assert.True(changes.TryTake(out _, TimeSpan.FromSeconds(10)));
            File.WriteAllText(file, good);
            Assert.True(changes.TryTake(out _, TimeSpan.FromSeconds(10)));
        }
    }
}
