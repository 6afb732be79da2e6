using System;
using System.Threading;
using System.Threading.Tasks;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK.Export
{
    /// <summary>
    /// One run of exporting an item's samples over a time range, with its outcome figures.
    /// </summary>
    public class ExportJob
    {
        public ExportJob(ExportDirective directive, ExportStatus status, TimeInstant startTime, TimeInstant endTime)
        {
            Directive = directive;
            Status = status;
            StartTime = startTime;
            EndTime = endTime;
            CancellationTokenSource = new CancellationTokenSource();
        }

        public ExportDirective Directive { get; }
        public ExportStatus Status { get; }
        public TimeInstant StartTime { get; }
        public TimeInstant EndTime { get; }
        public Task Task { get; set; }
        public CancellationTokenSource CancellationTokenSource { get; }

        /// <summary>
        /// How late the job started against its schedule; null for an item's first export.
        /// </summary>
        public TimeSpan? Tardiness { get; set; }

        public int WriteCount { get; set; }
        public TimeSpan WriteDuration { get; set; }
    }
}
