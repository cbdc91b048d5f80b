/*
 * Warms a PDF data cache on a background task and then calls a ready callback, waiting up to 250
 * ms for the work to finish. If it finishes in time, or the control has no window handle, the
 * ready callback runs at once on the caller's thread. Otherwise the pending callback runs and
 * completion is marshalled to the control's thread through BeginInvoke. A counter shared on the
 * preloader tags each request, so only the latest request reports readiness.
 */
using System;

internal sealed class PdfPreloader
{
    /// <summary>
    /// Incremented on each Preload call; NotifyIfCurrent compares a request's id against it, so a
    /// newer call supersedes older pending ones.
    /// </summary>
    private int requestCounter;

    public PdfPreloader()
    {
    }

    public void Preload(System.Windows.Forms.Control control, string filePath, Action onReady, Action onPending)
    {
        var request = new PreloadRequest();
        request.FilePath = filePath;
        request.Control = control;
        request.Owner = this;
        request.OnReady = onReady;
        // Pre-increment makes the first id 1; after three calls the counter is 3 and only request
        // 3 passes the check in NotifyIfCurrent.
        request.RequestId = ++this.requestCounter;
        request.FileName = string.Empty;
        try
        {
            request.FileName = System.IO.Path.GetFileName(request.FilePath);
        }
        catch
        {
            // If extracting the name throws, the full path is used as the status text instead.
            request.FileName = request.FilePath;
        }

        StatusReporter.SetStatus(Strings.Get(25302907) + request.FileName + Strings.Get(25302787));
        // Without a handle BeginInvoke cannot marshal back, so warming is skipped and readiness is
        // reported immediately.
        if (!request.Control.IsHandleCreated)
        {
            StatusReporter.SetStatus(Strings.Get(25302830) + request.FileName + Strings.Get(25302787));
            request.OnReady();
            return;
        }

        System.Threading.Tasks.Task warmTask = System.Threading.Tasks.Task.Run(new System.Action(request.CacheDocument));
        // Blocks the caller for at most 250 ms, so a quick cache hit finishes here and skips the
        // pending path.
        if (warmTask.Wait(250))
        {
            StatusReporter.SetStatus(Strings.Get(25302830) + request.FileName + Strings.Get(25302787));
            request.OnReady();
            return;
        }

        if (onPending != null)
        {
            onPending();
        }

        warmTask.ContinueWith(new System.Action<System.Threading.Tasks.Task>(request.OnCacheWarmed));
    }

    private sealed class PreloadRequest
    {
        public string FilePath;

        public System.Windows.Forms.Control Control;

        public int RequestId;

        public PdfPreloader Owner;

        public string FileName;

        public Action OnReady;

        public Action MarshalCallback;

        public PreloadRequest()
        {
        }

        /// <summary>
        /// Loads the PDF only when the file exists and is not already cached; the data and error
        /// are discarded and exceptions swallowed, so the task completes normally.
        /// </summary>
        internal void CacheDocument()
        {
            try
            {
                if (!string.IsNullOrEmpty(this.FilePath) && System.IO.File.Exists(this.FilePath))
                {
                    if (!PDFShared.Classes.PDFDataProvider.Instance.GetIsCached(this.FilePath))
                    {
                        PDFShared.Classes.PDFData data;
                        string error;
                        PDFShared.Classes.PDFDataProvider.Instance.TryGetPDFData(this.FilePath, out data, out error);
                    }
                }
            }
            catch
            {
            }
        }

        internal void OnCacheWarmed(System.Threading.Tasks.Task task)
        {
            try
            {
                if (this.Control.IsHandleCreated && !this.Control.IsDisposed)
                {
                    // The marshal delegate is created once and reused on later calls.
                    this.Control.BeginInvoke(this.MarshalCallback ?? (this.MarshalCallback = new System.Action(this.NotifyIfCurrent)));
                }
            }
            catch (System.ObjectDisposedException)
            {
            }
            catch (System.InvalidOperationException)
            {
            }
        }

        internal void NotifyIfCurrent()
        {
            // Requests superseded by a later Preload, or whose control is disposed, are dropped
            // silently.
            if (this.RequestId != this.Owner.requestCounter || this.Control.IsDisposed)
            {
                return;
            }

            StatusReporter.SetStatus(Strings.Get(25302830) + this.FileName + Strings.Get(25302787));
            this.OnReady();
        }
    }
}
