/*
 * Records run starts and the last idle report, giving each run a snapshot of its own start, the
 * previous run's start and that idle time.
 */
using System;

namespace PDFShared.Classes._Service {
    public sealed class ScheduleRunContext {
        public DateTime RunStart { get; set; }

        public DateTime? PreviousRunStart { get; set; }

        public DateTime? BusySince { get; set; }
    }

    public sealed class ScheduleRunTracker {
        private DateTime? lastRunStart;
        private DateTime? busySince;

        public void NoteIdle(DateTime now) {
            busySince = now;
        }

        /// <summary>
        /// PreviousRunStart is null on the first run, and BusySince stays null until NoteIdle is
        /// called.
        /// </summary>
        public ScheduleRunContext StartRun(DateTime now) {
            ScheduleRunContext context = new ScheduleRunContext {
                RunStart = now,
                PreviousRunStart = lastRunStart,
                BusySince = busySince
            };
            lastRunStart = now;
            return context;
        }
    }
}
