using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

public sealed partial class HiddenMonitorForm : Form
{
	private bool _keepRunning;

	private bool _shuttingDown;

	private PDFServiceProcessor _dispatcher;

	private IContainer components;

	private Timer checkTimer;

	private DateTime _lastOptionsChanged = DateTime.MinValue;

	private readonly RetentionMaintenance _retention = RetentionMaintenance.CreateForProcessor();

	public HiddenMonitorForm()
	{
		InitializeComponent();
	}

	protected override bool ShowWithoutActivation
	{
		get
		{
			return true;
		}
	}

	private void HiddenMonitorForm_Load(object sender, EventArgs e)
	{
		IPCData.ResetLastProcessingDate();
		IPCData.ResetLastPauseDate();
		IPCData.ResetSecondarySubgroupInfo();
		IPCData.ResetWaitingForAdditionalFilesInfo();
		Options.Instance.Reload();
		ShutdownWatcher instance = ShutdownWatcher.Instance;
		instance.OnShuttingDown = (EventHandler)Delegate.Combine(instance.OnShuttingDown, new EventHandler(ShutdownWatcher_OnShuttingDown));
		_dispatcher = new PDFServiceProcessor();
		checkTimer.Enabled = true;
	}

	private void CheckTimer_Tick(object sender, EventArgs e)
	{
		// The timer is stopped while a tick runs so a slow reload, dispatch or report cannot
		// overlap the next tick; the finally block restarts it.
		checkTimer.Stop();
		// Application.Exit does not end this tick by itself, so the tick returns after requesting
		// exit and leaves the timer stopped.
		if (IsShutdownRequested() || !ShouldKeepRunning())
		{
			ExitApplication();
			return;
		}
		try
		{
			// The main program's idle watchdog reads this sign of life.
			IPCData.ResetLastAlive();
			if (IsOptionsWatchEnabled())
			{
				DateTime lastOptionsChanged = IPCData.LastOptionsChanged;
				// Options reload only when the shared change time differs from the last seen one;
				// the MinValue start forces a reload on the first watched tick.
				if (lastOptionsChanged != _lastOptionsChanged)
				{
					Options.Instance.Reload();
					_lastOptionsChanged = lastOptionsChanged;
				}
			}
			// While the global processing window is closed, the profiles with their own schedule
			// are still checked and processed (null: the window is open, every profile runs).
			List<int> profileIds = EnvironmentValidator.GetProfileIdsForAutomaticProcessing(() => Profiles.Load().List, DateTime.Now);
			IPCData.CheckingProfilesWithOwnScheduleOnly = profileIds != null && profileIds.Count > 0;
			if (EnvironmentValidator.GetCanRun() || IPCData.CheckingProfilesWithOwnScheduleOnly)
			{
				_dispatcher.DispatchExecutionState(profileIds);
			}
			_dispatcher.SendAutoReports();
			_retention.RunIfDue();
			ProfileInactivityNotifier.RunIfDue();
		}
		finally
		{
			// Shutdown is checked again after the work because the watcher or IPC flag may have
			// been set during this tick.
			if (IsShutdownRequested())
			{
				ExitApplication();
			}
			else
			{
				checkTimer.Start();
			}
		}
	}

	private bool IsShutdownRequested()
	{
		return _shuttingDown || IPCData.ShutDownProcesses;
	}

	private bool ShouldKeepRunning()
	{
		// _keepRunning overrides the process check; nothing shown sets it.
		return _keepRunning || IsMainProcessRunning();
	}

	private bool IsOptionsWatchEnabled()
	{
		// The options change only through the main program, so they are watched while this form
		// keeps running beside it.
		return !IsShutdownRequested() && ShouldKeepRunning();
	}

	private bool IsMainProcessRunning()
	{
		return AppData.GetProcessCount(StringTable.Get(940295567)) > 0;
	}

	private void ExitApplication()
	{
		Application.Exit();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
		checkTimer = new Timer(components);
		SuspendLayout();
		checkTimer.Interval = 1000;
		checkTimer.Tick += CheckTimer_Tick;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(120, 14);
		Name = StringTable.Get(940295651);
		Opacity = 0.0;
		ShowInTaskbar = false;
		Text = StringTable.Get(940295612);
		Load += HiddenMonitorForm_Load;
		ResumeLayout(false);
	}

	private void ShutdownWatcher_OnShuttingDown(object sender, EventArgs e)
	{
		_shuttingDown = true;
	}
}
