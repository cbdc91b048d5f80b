/*
 * Turns a file path into the path of a searchable OCR copy. Whenever OCR is unavailable, unneeded,
 * cancelled or fails, it returns the original path instead. Callers first supply a provider, an
 * OCR settings factory, an enable check, a cancel callback and an owner window through the
 * setters; without a provider, ResolveSearchablePath just echoes its input. When no cached result
 * exists and recognition is required, a modal preview form runs the recognition. Otherwise the
 * provider is asked for the searchable path directly. At most one warning box is shown per
 * instance.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes;
using ZalvoNix.Settings.Forms.Profiles;

public sealed class OcrHelper
{
    private TempOCRProvider _ocrProvider;
    private Func<OcrSupport> _ocrSupportFactory;
    private Func<bool> _canUseOcr;
    private Action _onCancelled;
    private Func<IWin32Window> _ownerWindowProvider;
    /// <summary>
    /// Set by ShowWarningOnce and never reset, so after the first shown warning every later one
    /// from this instance is suppressed.
    /// </summary>
    private bool _warningShown;

    public OcrHelper()
    {
    }

    public TempOCRProvider GetOcrProvider()
    {
        return _ocrProvider;
    }

    public void SetOcrProvider(TempOCRProvider value)
    {
        _ocrProvider = value;
    }

    public Func<OcrSupport> GetOcrSupportFactory()
    {
        return _ocrSupportFactory;
    }

    public void SetOcrSupportFactory(Func<OcrSupport> value)
    {
        _ocrSupportFactory = value;
    }

    public Func<bool> GetCanUseOcr()
    {
        return _canUseOcr;
    }

    public void SetCanUseOcr(Func<bool> value)
    {
        _canUseOcr = value;
    }

    public Action GetOnCancelled()
    {
        return _onCancelled;
    }

    public void SetOnCancelled(Action value)
    {
        _onCancelled = value;
    }

    public Func<IWin32Window> GetOwnerWindowProvider()
    {
        return _ownerWindowProvider;
    }

    public void SetOwnerWindowProvider(Func<IWin32Window> value)
    {
        _ownerWindowProvider = value;
    }

    public string ResolveSearchablePath(string filePath)
    {
        // A null enable check counts as disabled, since null?.Invoke() is not equal to true.
        if (GetOcrProvider() == null || GetCanUseOcr()?.Invoke() != true)
        {
            return filePath;
        }

        var ocrSupport = GetOcrSupportFactory()?.Invoke();

        if (ocrSupport == null || string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
        {
            return filePath;
        }

        try
        {
            OcrRecommendationHelper.TextLayerStates textLayerState = default;
            string info = default;
            // Skips OCR when the text layer state cannot be determined, or when the file already
            // has a usable text layer and the settings do not handle such files.
            if (!OcrRecommendationHelper.TryGetTextLayerState(filePath, out textLayerState, out info) ||
                textLayerState == OcrRecommendationHelper.TextLayerStates.Usable && !ocrSupport.GetHandlesFilesWithTextLayer())
            {
                return filePath;
            }

            var ocrCopy = Serializer.GetObjectCopy<OcrSupport>(ocrSupport);
            // The provider and the preview form receive this object with Active forced to true.
            ocrCopy.Active = true;

            // The modal preview runs only when there is no cached result and recognition is
            // required; otherwise the provider resolves the path without any dialog.
            if (!GetOcrProvider().GetHasCachedResult(filePath, ocrCopy) &&
                TempOCRProvider.GetRequiresRecognition(filePath, ocrCopy))
            {
                var previewForm = new OcrPreviewForm();
                previewForm.SetOcrProvider(GetOcrProvider());
                previewForm.SetFilePath(filePath);
                previewForm.SetOcrSupport(ocrCopy);

                using (var form = previewForm)
                {
                    form.ShowDialog(GetOwnerWindowProvider()?.Invoke());
                    if (form.IsCancelled())
                    {
                        GetOnCancelled()?.Invoke();
                        return filePath;
                    }

                    // A finished but non-searchable result warns using the form's read path as the
                    // message text.
                    if (!form.IsSearchable())
                    {
                        ShowWarningOnce(form.GetReadPath());
                        return filePath;
                    }

                    return form.GetSearchablePath();
                }
            }

            string searchablePath;
            string errorMessage;
            if (GetOcrProvider().TryGetSearchableReadPath(
                filePath, ocrCopy, out searchablePath, out errorMessage))
            {
                return searchablePath;
            }

            ShowWarningOnce(errorMessage);
            return filePath;
        }
        catch
        {
            // Any exception, including from the preview form or the provider, falls back to the
            // original path.
            return filePath;
        }
    }

    /// <summary>
    /// Gives null when resolution yields the same path under a case-insensitive comparison, so
    /// "A.pdf" against "a.pdf" counts as unchanged.
    /// </summary>
    public string ResolveAlternatePath(string filePath)
    {
        var resolvedPath = ResolveSearchablePath(filePath);
        return !string.Equals(resolvedPath, filePath, StringComparison.OrdinalIgnoreCase)
            ? resolvedPath
            : null;
    }

    private void ShowWarningOnce(string message)
    {
        if (_warningShown || string.IsNullOrEmpty(message))
        {
            return;
        }

        _warningShown = true;
        MessageBox.Show(
            message,
            SharedGlobalStrings.OcrUnterstützung,
            MessageBoxButtons.OK,
            MessageBoxIcon.Warning);
    }

    /// <summary>
    /// Follows the Owner chain from the control's form to the first ProfileSettingsForm. For a null
    /// control or an empty chain, it falls back to GetTopForm.
    /// </summary>
    public static ProfileSettingsForm GetOcrHostForm(Control control)
    {
        var form = control?.FindForm();
        while (form != null && !(form is ProfileSettingsForm))
        {
            form = form.Owner;
        }

        return form as ProfileSettingsForm ?? ProfileSettingsForm.GetTopForm();
    }
}
