/*
 * Rate-limits heartbeat writes to shared IPC data. Every Tick is counted, but
 * "processId|tickCount" is written only once MinWriteInterval has passed since the last write, and
 * then the heartbeat time is reset. KeepAlive returns a scope whose timer ticks every
 * KeepAliveInterval until it is disposed or its maximum duration passes, after which the heartbeat
 * stops. All throttling state is static and guarded by one lock.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Timer = System.Threading.Timer;

namespace PDFShared.Classes._Service
{
    public static class ProcessingHeartbeat
    {
        public static readonly TimeSpan MinWriteInterval = TimeSpan.FromSeconds(5);
        public static readonly TimeSpan KeepAliveMaxDuration = TimeSpan.FromMinutes(60);
        internal static TimeSpan KeepAliveInterval = TimeSpan.FromSeconds(30);

        private static readonly object stateLock = new object();
        private static long tickCounter;
        private static DateTime lastWrittenUtc = DateTime.MinValue;
        internal static int KeepAliveTickCounter;

        public static void Tick()
        {
            var written = TickCore(DateTime.UtcNow);
            if (written == null)
                return;

            // Failures while writing IPC data are swallowed, so a heartbeat never breaks the
            // processing that calls it.
            try
            {
                IPCData.WorkerProgressHeartbeat = written;
                // The main program's processing watchdog reads this time.
                IPCData.ResetLastHeartbeat();
            }
            catch
            {
            }
        }

        public static string TickCore(DateTime nowUtc)
        {
            lock (stateLock)
            {
                // The counter rises on every call, including throttled ones. Example: ticks at 0s,
                // 2s and 6s write "pid|1" at 0s and "pid|3" at 6s, while 2s returns null. Because
                // lastWrittenUtc starts at MinValue, the first call always writes.
                tickCounter++;
                if (nowUtc - lastWrittenUtc < MinWriteInterval)
                    return null;

                lastWrittenUtc = nowUtc;
                return $"{Environment.ProcessId}|{tickCounter}";
            }
        }

        public static IDisposable KeepAlive(TimeSpan? maxDuration = null)
        {
            return new KeepAliveScope(maxDuration ?? KeepAliveMaxDuration);
        }

        public static void ResetForTests()
        {
            lock (stateLock)
            {
                tickCounter = 0;
                lastWrittenUtc = DateTime.MinValue;
            }
        }

        private sealed class KeepAliveScope : IDisposable
        {
            private readonly TimeSpan maxDuration;
            private readonly Timer timer;
            private readonly Stopwatch stopwatch = Stopwatch.StartNew();
            private int disposed;

            public KeepAliveScope(TimeSpan maxDuration)
            {
                this.maxDuration = maxDuration;
                // The first callback fires after one interval and then once every interval.
                this.timer = new Timer(OnInterval, null, KeepAliveInterval, KeepAliveInterval);
            }

            private void OnInterval(object state)
            {
                // Timer callbacks run on pool threads, so the disposed flag is read with Volatile.
                if (Volatile.Read(ref disposed) == 1)
                    return;

                if (stopwatch.Elapsed >= this.maxDuration)
                {
                    try
                    {
                        // Halting the timer ends the heartbeat without disposing it; Dispose still
                        // frees it later.
                        this.timer.Change(Timeout.Infinite, Timeout.Infinite);
                    }
                    catch
                    {
                    }

                    HealthLogger.Warn($"ProcessingHeartbeat.KeepAlive: max duration {this.maxDuration.TotalMinutes:F0} min exceeded - heartbeat stopped, worker will be killed by the heartbeat watchdog. Document: {IPCData.CurrentProcessingFullPath}");
                    return;
                }

                Interlocked.Increment(ref KeepAliveTickCounter);
                ProcessingHeartbeat.Tick();
            }

            public void Dispose()
            {
                // Exchange makes Dispose idempotent, so only the first call disposes the timer.
                if (Interlocked.Exchange(ref disposed, 1) == 0)
                    this.timer.Dispose();
            }
        }
    }
}
