using NodaTime;
using Telneria.Link.SDK;
using Xunit;

namespace Telneria.Link.Agent.Tests
{
    public class IndexingScheduleTests
    {
        /// <summary>
        /// A scheduled index is due once its next time has passed; the next time then moves on by whole periods of the
        /// frequency to the first one after now. A next time still ahead is not due and stays.
        /// </summary>
        [Fact]
        public void ScheduledIndexIsDueOnceAndMovesOnByTheFrequency()
        {
            var now = SystemClock.Instance.GetCurrentInstant();
            var past = new IndexingSchedule(now.Minus(Duration.FromMinutes(150)).InUtc(), "1h", false);
            var ahead = new IndexingSchedule(now.Plus(Duration.FromMinutes(30)).InUtc(), "1h", false);

            Assert.True(Agent.isScheduledIndexDue(past));
            var next = past.NextDateTime.ToInstant();
            Assert.Equal(now.Minus(Duration.FromMinutes(150)).Plus(Duration.FromHours(3)).ToUnixTimeSeconds(), next.ToUnixTimeSeconds());
            Assert.False(Agent.isScheduledIndexDue(past));

            var aheadNext = ahead.NextDateTime;
            Assert.False(Agent.isScheduledIndexDue(ahead));
            Assert.Equal(aheadNext, ahead.NextDateTime);
        }
    }
}
