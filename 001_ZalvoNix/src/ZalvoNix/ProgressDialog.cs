using PDFShared;
using PDFShared.Classes;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZalvoNix
{
    /// <summary>
    /// Zeigt während dem Warten auf das Ergebnis einer asynchronen Operation einen modalen Dialog an.
    /// Wird das Ergebnis innerhalb kurzer Zeit geliefert, so wird der Dialog nicht mehr angezeigt.
    /// </summary>
    public sealed class ProgressDialog : Form
    {
        private bool canceled = false;
        private object result = null;

        private static bool standardUseShowWithoutActivation;

        private readonly Task<object> theTask = null;
        private readonly bool useShowWithoutActivation = false;

        private ProgressDialog(
            string caption,
            string message,
            Task<object> theTask,
            bool useShowWithoutActivation)
        {
            this.theTask = theTask;
            this.useShowWithoutActivation = useShowWithoutActivation;

            Font = new System.Drawing.Font(System.Drawing.SystemFonts.MessageBoxFont, System.Drawing.FontStyle.Regular);

            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // Sizes are given in logical units and scaled for the current DPI, e.g. 480 becomes
            // 720 at 150 percent.
            this.ClientSize = new System.Drawing.Size(DpiScaling.LogicalToDeviceUnits(this, 480), DpiScaling.LogicalToDeviceUnits(this, 110));

            if (useShowWithoutActivation)
            {
                // When the owner is hidden, the dialog runs its modal loop fully transparent and
                // far off screen, so it appears without showing or taking focus.
                Opacity = 0;

                // Unsichtbar und außerhalb des sichtbaren Bereichs anzeigen:
                this.StartPosition = FormStartPosition.Manual;
                this.Location = new System.Drawing.Point(-32000, -32000);
            }

            Label label = new Label()
            {
                AutoEllipsis = true,
                Text = message,
                Location = new System.Drawing.Point(DpiScaling.LogicalToDeviceUnits(this, 12), DpiScaling.LogicalToDeviceUnits(this, 12)),
                Size = new System.Drawing.Size(ClientSize.Width - DpiScaling.LogicalToDeviceUnits(this, 24), DpiScaling.LogicalToDeviceUnits(this, 30))
            };
            Controls.Add(label);

            ProgressBar marqueeProgressBar = new ProgressBar()
            {
                Style = ProgressBarStyle.Marquee,
                Location = new System.Drawing.Point(DpiScaling.LogicalToDeviceUnits(this, 12), DpiScaling.LogicalToDeviceUnits(this, 46)),
                Size = new System.Drawing.Size(ClientSize.Width - DpiScaling.LogicalToDeviceUnits(this, 24), DpiScaling.LogicalToDeviceUnits(this, 18))
            };
            Controls.Add(marqueeProgressBar);

            Button buttonCancel = new Button() { Text = SharedGlobalStrings.Abbrechen };
            buttonCancel.AutoSize = true;
            // Placement uses the button size after AutoSize has sized it to its text, keeping a 12
            // pixel right and 10 pixel bottom margin.
            buttonCancel.Location = new System.Drawing.Point(ClientSize.Width - buttonCancel.Width - DpiScaling.LogicalToDeviceUnits(this, 12), ClientSize.Height - buttonCancel.Height - DpiScaling.LogicalToDeviceUnits(this, 10));
            buttonCancel.Click += OnCancelClicked;
            Controls.Add(buttonCancel);
            // Pressing Escape clicks this button and so also counts as a cancel.
            CancelButton = buttonCancel;

            Shown += OnShown;
            FormClosing += (s, e) => { if (DialogResult != DialogResult.OK) SetCanceled(true); };
        }

        public bool WasCancelled()
        {
            return canceled;
        }

        private void SetCanceled(bool value)
        {
            this.canceled = value;
        }

        public object GetResult()
        {
            return this.result;
        }

        private void SetResult(object value)
        {
            this.result = value;
        }

        public static bool GetOwnerHidden()
        {
            return standardUseShowWithoutActivation;
        }

        private static void SetStandardUseShowWithoutActivation(bool value)
        {
            standardUseShowWithoutActivation = value;
        }

        /// <summary>
        /// Zeigt während dem Warten auf das Ergebnis einer asynchronen Operation einen modalen Dialog an.
        /// Wird das Ergebnis innerhalb kurzer Zeit geliefert, so wird der Dialog nicht mehr angezeigt.
        /// </summary>
        /// <param name="parent">Übergeordnetes Fenster.</param>
        /// <param name="caption">Überschrift des Dialogfensters.</param>
        /// <param name="message">Anzuzeigender Wartehinweis.</param>
        /// <param name="asyncFunc">Asynchrone Operation wessen Ergebnis abgewartet wird.</param>
        /// <param name="result">Ergebnis der Aysnchronene Operation.</param>
        /// <returns>false wenn der Vorgang manuell abgebrochen wurde, ansonsten true.</returns>
        public static bool RunWithProgress(
            IWin32Window parent,
            string caption,
            string message,
            Func<object> asyncFunc,
            out object result)
        {
            // Reset before the quick path, so GetOwnerHidden reports false whenever no dialog was
            // shown for this call.
            SetStandardUseShowWithoutActivation(false);
            // Any exception from asyncFunc is logged and turned into a null result, so the task
            // never faults and task.Result later never throws.
            var theTask = Task.Run(() => 
            {
                try
                {
                    return asyncFunc();
                }
                catch (System.Exception ex)
                {
                    // Nicht weiter Differenzieren, beim Aufrufer kommt null an.
                    ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                    return null;
                }
            });

            // A quarter second is waited on the calling thread; if the task completes in time, no
            // dialog is created and the result is returned directly, never as cancelled.
            if (theTask.Wait(250))
            {
                // Die asynchrone Operation war schnell fertig,
                // der Dialog wird nicht angezeigt.

                result = theTask.Result;
                return true;
            }

            bool useShowWithoutActivation = GetUseShowWithoutActivation(parent);
            // Kept in a static so other code can ask, via GetOwnerHidden, whether the current wait
            // dialog runs without activation; the value is shared by all instances.
            SetStandardUseShowWithoutActivation(useShowWithoutActivation);
            using (ProgressDialog formWaitAsync = new ProgressDialog(caption, message, theTask, useShowWithoutActivation))
            {
                formWaitAsync.ShowDialog(parent);
                result = formWaitAsync.GetResult();
                // Returns false only when the user cancelled; a result of null with true means the
                // task failed or returned null.
                return !formWaitAsync.WasCancelled();
            }
        }

        /// <summary>
        /// Ist der Aufrufer kein Form, so false.
        /// Ist der Aufrufer unsichtbar, minimiert oder durchsichtig, so true.
        /// Ansonsten true, wenn der Aufrufer auf keinem Monitor liegt.
        /// </summary>
        private static bool GetUseShowWithoutActivation(IWin32Window parent)
        {
            Form form = parent as Form;
            if (form is null)
            {
                return false;
            }

            // Opacity below 0.01 counts as invisible, matching an owner that hides itself with
            // opacity 0.
            if (!form.Visible || form.WindowState == FormWindowState.Minimized || form.Opacity < 0.01)
            {
                return true;
            }

            // Also true when the owner lies entirely off every monitor, for example placed at
            // off-screen coordinates.
            return !Screen.AllScreens.Any(s => s.Bounds.IntersectsWith(form.Bounds));
        }

        protected override bool ShowWithoutActivation
        {
            get { return useShowWithoutActivation; }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;

                if (useShowWithoutActivation)
                {
                    // WS_EX_NOACTIVATE: das Fenster wird beim Anzeigen nicht aktiviert.
                    createParams.ExStyle |= 0x08000000;
                }

                return createParams;
            }
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            SetCanceled(true);
            Close();
        }

        private void OnShown(object sender, EventArgs e)
        {
            // The continuation is attached only once the dialog is shown, so the BeginInvoke it
            // posts always has a window handle and a running modal loop to close; if the task
            // already finished, ContinueWith still runs the continuation at once.
            theTask.ContinueWith(OnTaskCompleted);
        }

        private void OnTaskCompleted(Task<object> task)
        {
            try
            {
                // Guards against posting to a closed dialog, since BeginInvoke without a handle
                // throws; the catches cover the dialog closing between this check and the call.
                if (IsHandleCreated && !IsDisposed)
                {
                    // Keine Invokes nach dem Schließen!!
                    this.BeginInvoke(new Action(() =>
                    {
                        // A cancel click may already have closed the dialog before this posted
                        // call runs; then the result stays null and the cancel outcome wins.
                        if (WasCancelled() || IsDisposed)
                        {
                            // Wurde bereits oder wird noch manuell geschlossen?
                            return;
                        }

                        SetResult(task.Result);
                        DialogResult = DialogResult.OK;
                        Close();
                    }));
                }
            }
            catch (ObjectDisposedException)
            {
                // Dialog wurde inzwischen geschlossen.
            }
            catch (InvalidOperationException)
            {
                // Fensterhandle ist nicht mehr vorhanden.
            }
        }
    }
}
