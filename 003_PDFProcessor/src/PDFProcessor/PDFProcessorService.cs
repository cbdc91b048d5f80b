/*
 * Runs the processor as a hosted background job: it checks the processor can start, initializes
 * it, records whether prerequisites are met, then runs it with the stopping token. Each failure
 * path logs and sets its own exit code, and the host is stopped whenever the job ends.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using PDFShared;
using System.Text;
using System.Data;
using Microsoft.Extensions.Hosting;
using PDFProcessor.Service;

namespace PDFProcessor
{
    internal sealed class PDFProcessorService : BackgroundService
    {
        private readonly IHostApplicationLifetime _lifetime;

        public PDFProcessorService(IHostApplicationLifetime lifetime)
        {
            this._lifetime = lifetime;
        }

        protected override Task ExecuteAsync(CancellationToken stoppingToken)
        {
            // Task.Run keeps the blocking work off the host's startup thread; with an already
            // cancelled token the delegate never runs.
            return Task.Run(() =>
            {
                try
                {
                    ErrorLog.Instance.ApplicationName = ErrorLog.ApplicationNames.Processor;
                    if (!Processor.CanStart())
                    {
                        Processor.Log(i18n.GetString(-917008943));
                        Environment.ExitCode = 3;
                        return;
                    }
                    Processor.Initialize();
                    bool ready = Processor.CheckPrerequisites();
                    // Readiness is recorded even when false, before the job exits with code 2.
                    Processor.SetReady(ready);
                    if (!ready)
                    {
                        Processor.Log(i18n.GetString(-917008924));
                        PDFShared.Classes.HealthLogger.Warn(i18n.GetString(-917009012));
                        Environment.ExitCode = 2;
                        return;
                    }
                    Processor.Run(stoppingToken, true);
                    Processor.Log(i18n.GetString(-917009151));
                }
                catch (Exception ex)
                {
                    // Any exception is logged and ends the job with exit code 1.
                    ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
                    Processor.Log(i18n.GetString(-917009095) + ex.Message);
                    Environment.ExitCode = 1;
                }
                finally
                {
                    // Runs after success, early return or failure, so the host shuts down once
                    // this job finishes.
                    this._lifetime.StopApplication();
                }
            }, stoppingToken);
        }
    }
}
