/*
 * Shows a small modal progress dialog while a caller-supplied OCR provider checks, on a background
 * worker, whether a file is searchable and which paths to use. The caller sets the provider, file
 * path and support options before the dialog is shown. Showing it subscribes to the provider's
 * static progress event and starts the worker, which calls the provider once. When the worker
 * finishes, the results are copied into fields the caller reads after the dialog closes.
 * Cancelling only sets a flag and closes the dialog, and any result that arrives later is ignored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;

public sealed class OcrPreviewForm: Form
{
	private TempOCRProvider ocrProvider;

	private string filePath;

	private OcrSupport ocrSupport;

	private bool cancelled;

	private bool searchable;

	private string searchablePath;

	private string readPath;

	private Label statusLabel;

	private ProgressBar progressBar;

	private Button cancelButton;

	private BackgroundWorker worker;

	/// <summary>
	/// Kept in a field so that the same delegate is added in OnFormShown and removed in
	/// OnFormClosedHandler.
	/// </summary>
	private EventHandler<TempOCRProvider.RecognitionStatusEventArgs> statusChangedHandler;

	/// <summary>
	/// Guards LayoutControls against re-entry, because changing ClientSize inside it raises Layout
	/// again.
	/// </summary>
	private bool isLayingOut;

	public OcrPreviewForm()
	{
		// Starts empty, unlike searchablePath, which stays null unless a result is stored.
		readPath = string.Empty;
		worker = new BackgroundWorker();
		Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
		Text = SharedGlobalStrings.OcrUnterstützung;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = (MinimizeBox = false);
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		ClientSize = new Size(DpiScaling.LogicalToDeviceUnits(this, 480), DpiScaling.LogicalToDeviceUnits(this, 110));
		statusLabel = new Label
		{
			AutoSize = true
		};
		Controls.Add(statusLabel);
		progressBar = new ProgressBar
		{
			Style = ProgressBarStyle.Marquee
		};
		Controls.Add(progressBar);
		cancelButton = new Button
		{
			Text = SharedGlobalStrings.Abbrechen
		};
		cancelButton.Click += OnCancelClicked;
		Controls.Add(cancelButton);
		CancelButton = cancelButton;
		Layout += OnFormLayout;
		worker.DoWork += OnWorkerDoWork;
		worker.RunWorkerCompleted += OnWorkerCompleted;
		statusChangedHandler = OnRecognitionStatusChanged;
		Shown += OnFormShown;
		FormClosed += OnFormClosedHandler;
	}

	public TempOCRProvider GetOcrProvider()
	{
		return ocrProvider;
	}

	public void SetOcrProvider(TempOCRProvider value)
	{
		ocrProvider = value;
	}

	public string GetFilePath()
	{
		return filePath;
	}

	public void SetFilePath(string value)
	{
		filePath = value;
	}

	public OcrSupport GetOcrSupport()
	{
		return ocrSupport;
	}

	public void SetOcrSupport(OcrSupport value)
	{
		ocrSupport = value;
	}

	public bool IsCancelled()
	{
		return cancelled;
	}

	private void SetCancelled(bool value)
	{
		cancelled = value;
	}

	public bool IsSearchable()
	{
		return searchable;
	}

	private void SetSearchable(bool value)
	{
		searchable = value;
	}

	public string GetSearchablePath()
	{
		return searchablePath;
	}

	private void SetSearchablePath(string value)
	{
		searchablePath = value;
	}

	public string GetReadPath()
	{
		return readPath;
	}

	private void SetReadPath(string value)
	{
		readPath = value;
	}

	/// <summary>
	/// Stacks label, bar and button from the top, then sizes the client area to fit. If the
	/// conversions return values unchanged and the label keeps its 30 minimum, the bar spans 50–68,
	/// the button sits at 80 with height 23, and the height becomes 103 + 10 = 113.
	/// </summary>
	private void LayoutControls()
	{
		if (!isLayingOut)
		{
			isLayingOut = true;
			try
			{
				int margin = DpiScaling.LogicalToDeviceUnits(this, 12);
				int spacing = DpiScaling.LogicalToDeviceUnits(this, 8);
				int width = ClientSize.Width;
				int innerWidth = width - 2 * margin;
				statusLabel.MaximumSize = new Size(innerWidth, 0);
				statusLabel.MinimumSize = new Size(innerWidth, DpiScaling.LogicalToDeviceUnits(this, 30));
				statusLabel.Location = new Point(margin, margin);
				progressBar.Bounds = new Rectangle(margin, statusLabel.Bottom + spacing, innerWidth, DpiScaling.LogicalToDeviceUnits(this, 18));
				Size preferredSize = cancelButton.GetPreferredSize(Size.Empty);
				cancelButton.Size = new Size(Math.Max(preferredSize.Width, DpiScaling.LogicalToDeviceUnits(this, 75)), Math.Max(preferredSize.Height, DpiScaling.LogicalToDeviceUnits(this, 23)));
				cancelButton.Location = new Point(width - cancelButton.Width - margin, progressBar.Bottom + DpiScaling.LogicalToDeviceUnits(this, 12));
				int height = cancelButton.Bottom + DpiScaling.LogicalToDeviceUnits(this, 10);
				// Only resizes on a real change, so the Layout raised by the resize settles
				// instead of looping.
				if (ClientSize.Height != height)
				{
					ClientSize = new Size(width, height);
				}
			}
			finally
			{
				isLayingOut = false;
			}
		}
	}

	private void UpdateStatus(int pagesComplete, int totalPages)
	{
		string fileName = Path.GetFileName(GetFilePath() ?? string.Empty);
		// A total of zero or less means the page count is not known yet, so the shorter text
		// without page numbers is used.
		statusLabel.Text = ((totalPages <= 0) ? string.Format(SharedGlobalStrings.OcrVorschauStatus, fileName) : string.Format(SharedGlobalStrings.OcrVorschauStatusMitSeiten, fileName, pagesComplete, totalPages));
	}

	private void OnCancelClicked(object sender, EventArgs e)
	{
		SetCancelled(true);
		Close();
	}

	private void OnFormLayout(object sender, LayoutEventArgs e)
	{
		LayoutControls();
	}

	private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
	{
		// Runs off the UI thread, so it reads the fields through getters but touches no controls.
		bool isSearchable = GetOcrProvider().TryGetSearchableReadPath(GetFilePath(), GetOcrSupport(), out string newSearchablePath, out string newReadPath);
		e.Result = (isSearchable, newSearchablePath, newReadPath);
	}

	private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		// Results are dropped once the user has cancelled or the form is gone. On a worker error
		// the dialog closes with searchable still false.
		if (!IsCancelled() && !IsDisposed)
		{
			if (e.Error != null)
			{
				Close();
				return;
			}
			(bool item, string item2, string item3) = ((bool, string, string))e.Result;
			SetSearchable(item);
			SetSearchablePath(item2);
			SetReadPath(item3);
			Close();
		}
	}

	private void OnRecognitionStatusChanged(object sender, TempOCRProvider.RecognitionStatusEventArgs e)
	{
		// Progress can arrive before the handle exists or after disposal. BeginInvoke moves the
		// label update onto the UI thread.
		if (!e.IsRunning || IsDisposed || !IsHandleCreated)
		{
			return;
		}
		try
		{
			BeginInvoke(new Action(() => UpdateStatus(e.PagesComplete, e.TotalPages)));
		}
		catch (ObjectDisposedException)
		{
		}
		catch (InvalidOperationException)
		{
		}
	}

	private void OnFormShown(object sender, EventArgs e)
	{
		UpdateStatus(0, 0);
		// Without a provider the worker never starts, and the dialog waits until the user cancels.
		if (GetOcrProvider() != null)
		{
			TempOCRProvider.OnRecognitionStatusChanged += statusChangedHandler;
			worker.RunWorkerAsync();
		}
	}

	private void OnFormClosedHandler(object sender, FormClosedEventArgs e)
	{
		// The event is static, so without this removal it would keep a reference to this closed
		// form.
		TempOCRProvider.OnRecognitionStatusChanged -= statusChangedHandler;
	}
}
