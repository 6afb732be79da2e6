using System;

namespace Telneria.Link.SDK.Utilities
{
    /// <summary>
    /// A stopwatch whose members are virtual, so that code timed with it can be driven by a fake
    /// clock. It measures with <see cref="System.Diagnostics.Stopwatch"/>.
    /// </summary>
    public class Stopwatch
    {
        private readonly System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();

        public virtual void Start()
        {
            stopwatch.Start();
        }

        public virtual void Stop()
        {
            stopwatch.Stop();
        }

        public virtual void Reset()
        {
            stopwatch.Reset();
        }

        public virtual void Restart()
        {
            stopwatch.Restart();
        }

        public virtual bool IsRunning => stopwatch.IsRunning;

        public virtual TimeSpan Elapsed => stopwatch.Elapsed;

        public virtual long ElapsedMilliseconds => stopwatch.ElapsedMilliseconds;
    }
}
