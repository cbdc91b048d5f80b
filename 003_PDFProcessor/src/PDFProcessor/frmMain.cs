/*
 * Hosts the processor's periodic loop in an invisible form. A Windows Forms timer fires on the UI
 * thread, and each tick checks for shutdown and for the main application's process, reloads
 * options when their shared timestamp changes, and hands one step to RequestManager. The timer is
 * stopped for the length of a tick and restarted only when no shutdown is pending, so ticks never
 * overlap even when a step blocks.
 */
using System;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;
using PDFProcessor.Classes;

namespace PDFProcessor
{
    public partial class frmMain : Form
    {
        private bool _isRunAloneMode = false;
        private bool _terminate = false;

        private RequestManager _requestManager = null;
        /// <summary>
        /// Set at construction, so the first tick reloads options if the shared timestamp differs
        /// at all.
        /// </summary>
        private DateTime _lastOptionChange = DateTime.UtcNow;

        /// <summary>
        /// Lets the form appear without taking focus from the active window.
        /// </summary>
        protected override bool ShowWithoutActivation => true;
        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            IPCData.ResetLastProcessingDate();
            IPCData.ResetLastPauseDate();
            IPCData.ResetSecondarySubgroupInfo();

            Options.Instance.Reload();

            // The handler only raises a flag, and the tick acts on it, so the exit happens at the
            // next tick or at the end of a running one.
            ShutdownWatcher.Instance.OnShuttingDown += (se, ea) =>
            {
                _terminate = true;
            };

            _requestManager = new RequestManager();

            // Enabled last, after the manager exists, because every tick uses it.
            tmrMain.Enabled = true;

        }

        private void tmrMain_Tick(object sender, EventArgs e)
        {
            tmrMain.Stop();

            // Application.Exit returns to this handler, so the handler returns right after it and
            // the timer stays stopped.
            if (GetIsShuttingDown() || !GetIsValidMainAppRunningStatus())
            {
                ExitApplication();
                return;
            }

            try
            {
                var currentDate = IPCData.LastOptionsChanged;

                // Any difference, earlier or later, triggers a reload.
                if (currentDate != _lastOptionChange)
                {
                    Options.Instance.Reload();
                    _lastOptionChange = currentDate;
                }

                // When the environment check fails, the tick does nothing except reschedule.
                if (EnvironmentValidator.GetCanRun())
                {
                    _requestManager.ProcessRequests();
                }
            }
            finally
            {
                // Checked again after the step, so a shutdown requested during a long step exits
                // without waiting for another tick.
                if (GetIsShuttingDown())
                {
                    ExitApplication();
                }
                else
                {
                    tmrMain.Start();
                }
            }
        }

        private bool GetIsShuttingDown()
        {
            return _terminate || IPCData.ShutDownProcesses;
        }

        private bool GetIsValidMainAppRunningStatus()
        {
            return _isRunAloneMode || GetIsMainAppRunning();
        }

        private bool GetIsMainAppRunning()
        {
            // True when at least one process with this name is running.
            return AppData.GetProcessCount("ZalvoNix") > 0;
        }

        private void ExitApplication()
        {
            Application.Exit();
        }
    }
}
