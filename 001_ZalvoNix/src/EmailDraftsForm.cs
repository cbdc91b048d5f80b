/*
 * Shows e-mail drafts saved on disk in a checkable list and lets the user edit, preview, delete
 * and send them. RefreshDrafts reads the drafts through EmailDraftManager and fills the list.
 * Selecting a row runs LoadSelectedDraft, which sets CurrentDraftMessage and CurrentDraftMeta and
 * fills the header boxes, the body preview, the attachment list and the sender choice. Edits
 * rebuild the MimeMessage in memory and then SaveCurrentDraft writes it back and rebuilds the
 * list. Body and attachment previews are written as temporary PDF files, tracked in
 * lastBodyTempPath and AttachmentTempPath, and deleted when replaced or when the form closes.
 */
using ZalvoNix.Classes;
using Newtonsoft.Json;
using PDFShared;
using PDFShared.Classes;
using PDFShared.Classes._Options;
using PDFShared.Classes._Service;
using MimeKit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using DevExpress.XtraRichEdit;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Controls.WinForms;

public sealed class EmailDraftsForm : Form
{
    /// <summary>
    /// The draft shown in the detail pane, or null when the list is empty; every edit handler
    /// returns early while it is null.
    /// </summary>
    private MimeMessage? CurrentDraftMessage;
    /// <summary>
    /// Metadata paired with CurrentDraftMessage; it is passed to SaveMessage and holds the
    /// per-draft sender choice.
    /// </summary>
    private EmailDraftMetadata? CurrentDraftMeta;
    /// <summary>
    /// Temporary PDF rendered from the current body, deleted by CleanupTempBodyFile before the next
    /// render or on close.
    /// </summary>
    private string? lastBodyTempPath = null;
    private FileSystemWatcher? DraftsWatcher = null;
    /// <summary>
    /// Header values as last loaded from the draft, compared in OnEditCommitted so that leaving an
    /// unchanged box does not trigger a save.
    /// </summary>
    private string ToAddresses = string.Empty;
    private string CcAddresses = string.Empty;
    private string BccAddresses = string.Empty;
    private string Subject = string.Empty;
    /// <summary>
    /// Tab caption captured at load, so RefreshAttachmentList can append a count to it without
    /// repeating the count on each refresh.
    /// </summary>
    private string originalAttachmentsTabText;
    /// <summary>
    /// Set while LoadSendWithForDraft fills the combo, so the programmatic index change is not
    /// saved back as a user choice.
    /// </summary>
    private bool _suppressSendWithHandler;
    /// <summary>
    /// Temporary file shown in the attachment viewer: either the decoded PDF itself or the PDF
    /// converted from another format.
    /// </summary>
    private string? AttachmentTempPath = null;

    private System.ComponentModel.IContainer components;
    private SplitContainer scDrafts;
    private CheckedListBox lbDrafts;
    private ToolStrip tsDrafts;
    private ToolStripButton tsbCheckAll;
    private ToolStripButton tsbUncheckAll;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton tsbDeleteChecked;
    private TabControl tabControl1;
    private TabPage tpMessage;
    private TabPage tpAttachments;
    private TableLayoutPanel tlpHeader;
    private Label lblTo;
    private Label lblCC;
    private Label lblBCC;
    private Label lblSubject;
    private TextBox txtTo;
    private TextBox txtCC;
    private TextBox txtBCC;
    private TextBox txtSubject;
    private PdfViewer pdfViewerBody;
    private Button btnEditBody;
    private ComboBox cboSendWith;
    private Button btnApplyToAll;
    private SplitContainer scAttachments;
    private ListView lbAttachments;
    private ColumnHeader chFileName;
    private ColumnHeader chSize;
    private ToolStrip tsAttachments;
    private ToolStripButton tsbAddAttachment;
    private ToolStripButton tsbOpenAttachment;
    private ToolStripButton tsbRemoveAttachment;
    private PdfViewer pdfViewerAttachment;
    private Panel pnlBottom;
    private Button btnSendChecked;
    private Button btnExit;
    private Panel pnlEditBody;
    private Label lblSendWith;
    private ToolTip toolTip1;

    /// <summary>
    /// Metadata list from the last RefreshDrafts, in the same order as the rows of lbDrafts;
    /// OnApplySenderToAll walks it.
    /// </summary>
    private List<EmailDraftMetadata> Drafts = new List<EmailDraftMetadata>();
    /// <summary>
    /// Maps "draftId:fileName" to a password that opened that attachment, so reselecting it does
    /// not prompt again while the form is open.
    /// </summary>
    private readonly Dictionary<string, string> PdfPasswordCache = new Dictionary<string, string>();

    public EmailDraftsForm()
    {
        InitializeComponent();

        // Uses the system message-box font instead of the default designer font.
        Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        // Header edits are committed when focus leaves each box, not on every keystroke.
        txtTo.Leave += OnEditCommitted;
        txtCC.Leave += OnEditCommitted;
        txtBCC.Leave += OnEditCommitted;
        txtSubject.Leave += OnEditCommitted;
        cboSendWith.SelectedIndexChanged += OnSendWithPerItemChanged;
        lbDrafts.MouseDown += LbDrafts_MouseDown; // Checkbox zone hit-testing

        // Reads the singleton's Instance so that it is initialized when the form is constructed;
        // the value is discarded.
        _ = PDFDataProvider.Instance;
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
        // Captured before RefreshDrafts runs, because loading the first draft rewrites the tab
        // text with a count.
        originalAttachmentsTabText = tpAttachments.Text;
        LoadFormSettings();
        RefreshDrafts();
        StartDraftsWatcher();
    }

    private void OnFormShown(object sender, EventArgs e)
    {
        // Replaces the tooltips that InitializeComponent took from resources with the localized
        // strings.
        toolTip1.SetToolTip(cboSendWith, LocalizedStrings.EmailDraftsForm_SendWithTip());
        toolTip1.SetToolTip(btnApplyToAll, LocalizedStrings.EmailDraftsForm_ApplyToAllTip());
    }

    /// <summary>
    /// Watches the Drafts folder so the list refreshes automatically when a new
    /// draft is added by another process (e.g. Attachments → Email).
    /// </summary>
    private void StartDraftsWatcher()
    {
        try
        {
            string dir = AppData.GetDraftsDirectory();
            // Creates the folder first, because FileSystemWatcher rejects a directory that does
            // not exist. Any failure here is swallowed, and the list then only refreshes after
            // this form's own actions.
            Directory.CreateDirectory(dir);

            // Only file-name changes to .json files are watched, so a draft's file being rewritten
            // in place does not raise an event.
            DraftsWatcher = new FileSystemWatcher(dir)
            {
                Filter             = "*.json",
                NotifyFilter       = NotifyFilters.FileName
            };
            DraftsWatcher.Created += OnDraftsWatcherEvent;
            DraftsWatcher.Deleted += OnDraftsWatcherEvent;
            DraftsWatcher.Renamed += OnDraftsWatcherEvent;
            DraftsWatcher.EnableRaisingEvents = true;
        }
        catch { }
    }

    /// <summary>
    /// Each create, delete or rename triggers a full reload of the list rather than an incremental
    /// update.
    /// </summary>
    private void OnDraftsWatcherEvent(object sender, FileSystemEventArgs e)
    {
        // Watcher fires on a background thread — marshal to the UI thread.
        try
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new Action(() => RefreshDrafts()));
            else
                RefreshDrafts();
        }
        catch { }
    }

    /// <summary>
    /// Re-reads drafts from disk and rebuilds the list display.
    /// </summary>
    private void RefreshDrafts()
    {
        // Clears the rows first, so every refresh rebuilds all rows, each checked by default, from
        // the manager's current list.
        lbDrafts.Items.Clear();
        Drafts = EmailDraftManager.Instance.GetDrafts();

        foreach (var draft in Drafts)
        {
            try
            {
                MimeMessage message = EmailDraftManager.Instance.LoadMessage(draft);
                string toText = message.To.ToString();
                string subject = message.Subject ?? string.Empty;
                // A draft to "a" with subject "s" is labelled "a  :  s"; with an empty subject the
                // label is just the recipients.
                string label = string.IsNullOrEmpty(subject) ? toText : toText + "  :  " + subject;
                lbDrafts.Items.Add(new DraftListItem(draft, label), true);
            }
            catch
            {
                // A draft whose message cannot be loaded still appears, labelled by its Id, so it
                // can be checked and deleted.
                lbDrafts.Items.Add(new DraftListItem(draft, draft.Id), true);
            }
        }

        if (lbDrafts.Items.Count > 0)
            lbDrafts.SelectedIndex = 0;
        else
            ClearDraftDetails();

        UpdateSendButtons();
    }

    /// <summary>Clicking the left ~16 px of a draft row toggles its checkbox (safety area).</summary>
    private void LbDrafts_MouseDown(object? sender, MouseEventArgs e)
    {
        // IndexFromPoint returns a negative value when the click is below the last row.
        int idx = lbDrafts.IndexFromPoint(e.Location);
        if (idx < 0) return;
        // A click at X = 10 on row 2 flips row 2's check state; a click at X = 40 only selects the
        // row.
        if (e.X < 16)
        {
            lbDrafts.SetItemChecked(idx, !lbDrafts.GetItemChecked(idx));
        }
    }

    private void LbDrafts_SelectedIndexChanged(object? sender, EventArgs e)
    {
        if (lbDrafts.SelectedItem is DraftListItem item)
        {
            LoadSelectedDraft(item.GetMetadata());
        }
    }

    private void LoadSelectedDraft(EmailDraftMetadata meta)
    {
        try
        {
            // If loading throws, the error is shown and the fields keep the previous draft's
            // values.
            CurrentDraftMessage = EmailDraftManager.Instance.LoadMessage(meta);
            CurrentDraftMeta    = meta;

            // Snapshots are taken before the text boxes are filled, so OnEditCommitted sees the
            // boxes and snapshots as equal until the user types.
            ToAddresses  = CurrentDraftMessage.To.ToString();
            CcAddresses  = CurrentDraftMessage.Cc.ToString();
            BccAddresses = CurrentDraftMessage.Bcc.ToString();
            Subject      = CurrentDraftMessage.Subject ?? string.Empty;

            txtTo.Text      = ToAddresses;
            txtCC.Text      = CcAddresses;
            txtBCC.Text     = BccAddresses;
            txtSubject.Text = Subject;

            // Body, attachments and sender choice are loaded in that order, and each reads
            // CurrentDraftMessage or CurrentDraftMeta set above.
            RenderBodyPreview();
            RefreshAttachmentList();
            LoadSendWithForDraft();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, LocalizedStrings.Error(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void RenderBodyPreview()
    {
        // Deletes the previous body PDF before a new one is made, so at most one body temp file
        // exists at a time.
        CleanupTempBodyFile();

        try
        {
            // The HTML body is preferred; the plain-text body is used only when there is no HTML
            // part.
            string bodyHtml = CurrentDraftMessage.HtmlBody ?? CurrentDraftMessage.TextBody ?? string.Empty;
            if (string.IsNullOrWhiteSpace(bodyHtml))
            {
                // A blank body leaves the viewer empty instead of rendering an empty page.
                ClosePdf(pdfViewerBody);
                return;
            }

            // A GUID file name keeps each render distinct from files left by earlier renders.
            lastBodyTempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".pdf");
            bool isHtml = CurrentDraftMessage.HtmlBody != null;
            EmailBodyPdfConverter.ConvertToPdf(bodyHtml, isHtml, lastBodyTempPath);

            // The viewer is only replaced if the converter actually produced the file; otherwise
            // the old view remains.
            if (File.Exists(lastBodyTempPath))
            {
                ClosePdf(pdfViewerBody);
                pdfViewerBody.Document = PdfDocument.Load(lastBodyTempPath);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, LocalizedStrings.Error(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }


    private void RefreshAttachmentList()
    {
        lbAttachments.Items.Clear();

        if (CurrentDraftMessage?.Attachments == null)
            return;

        foreach (var entity in CurrentDraftMessage.Attachments)
        {
            // The name falls back from the disposition file name to the content-type name, and
            // then to "attachment".
            string fileName = entity.ContentDisposition?.FileName ?? entity.ContentType?.Name ?? "attachment";
            long sizeBytes = 0;
            // The size is the decoded length, found by decoding the whole part into memory;
            // non-MimePart entities show 0 B.
            if (entity is MimePart part && part.Content != null)
            {
                using var ms = new MemoryStream();
                part.Content.DecodeTo(ms);
                sizeBytes = ms.Length;
            }

            var item = new ListViewItem(fileName);
            // Whole kilobytes by integer division: 1536 bytes shows "1 KB", 800 bytes shows "800
            // B".
            item.SubItems.Add(sizeBytes >= 1024
                ? (sizeBytes / 1024) + " KB"
                : sizeBytes + " B");
            // The row keeps its MIME entity in Tag. Rows follow the order of Attachments, which
            // OnRemoveSelectedAttachment relies on.
            item.Tag = entity;
            lbAttachments.Items.Add(item);
        }

        // Auto-preview the first attachment so the user sees content immediately
        if (lbAttachments.Items.Count > 0)
            lbAttachments.Items[0].Selected = true;

        // A caption of "Files" with three rows becomes "Files (3)".
        tpAttachments.Text = $"{originalAttachmentsTabText} ({lbAttachments.Items.Count})";
    }


    private void OnAttachmentSelected(object? sender, EventArgs e)
    {
        if (lbAttachments.SelectedItems.Count == 0)
            return;

        // Only MimePart attachments can be previewed; other entity kinds are ignored.
        if (!(lbAttachments.SelectedItems[0].Tag is MimePart part))
            return;

        string fileName = part.FileName ?? string.Empty;
        string ext = Path.GetExtension(fileName).ToLowerInvariant();

        try
        {
            // Closes the previous preview and deletes its temp file before writing a new one.
            DisposeCurrentAttachmentPreview();

            // The decoded part is written under a GUID name but keeps its original extension,
            // which the converters below receive as the input path.
            string tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ext);
            using (var fs = File.Create(tempPath))
                part.Content.DecodeTo(fs);

            // The extension alone picks the branch; the content is not inspected.
            if (ext == ".pdf")
            {
                // Render PDF directly
                AttachmentTempPath = tempPath;
                // The cache key pairs the draft Id with the file name, so the same attachment name
                // in another draft needs its own password.
                string label = (CurrentDraftMeta?.Id + ":" + fileName);
                ClosePdf(pdfViewerAttachment);
                // May set the viewer's document to null if the user cancels the password prompt.
                pdfViewerAttachment.Document = LoadPdfWithCacheAndPasswordPrompt(AttachmentTempPath, label);
            }
            else if (ext == ".docx" || ext == ".doc" || ext == ".docm" || ext == ".rtf" ||
                ext == ".dot" || ext == ".dotx" || ext == ".dotm" || ext == ".dotb"
                || ext == ".xml")
            {
                // Convert Word to PDF via DevExpress, then render as PDF
                string pdfTemp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".pdf");
                using (var richEdit = new RichEditDocumentServer())
                {
                    richEdit.LoadDocument(tempPath);
                    richEdit.ExportToPdf(pdfTemp);
                }
                // After conversion only the PDF is kept; the decoded source file is deleted at
                // once.
                FileHelper.TryDeleteFile(tempPath);
                AttachmentTempPath = pdfTemp;
                ClosePdf(pdfViewerAttachment);
                pdfViewerAttachment.Document = PdfDocument.Load(AttachmentTempPath);
            }
            else if (ext == ".xls" || ext == ".xlsx")
            {
                // Convert Excel to PDF via DevExpress Spreadsheet, then render as PDF
                string pdfTemp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".pdf");
                using (var workbook = new Workbook())
                {
                    workbook.LoadDocument(tempPath);
                    workbook.ExportToPdf(pdfTemp);
                }
                FileHelper.TryDeleteFile(tempPath);
                AttachmentTempPath = pdfTemp;
                ClosePdf(pdfViewerAttachment);
                pdfViewerAttachment.Document = PdfDocument.Load(AttachmentTempPath);
            }
            else if (ext == ".txt" || ext == ".csv" || ext == ".htm" || ext == ".html" || ext == ".mht" || ext == ".log" || ext == ".md")
            {
                // Convert Text files to PDF via DevExpress RichEdit, then render as PDF
                string pdfTemp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".pdf");
                using (var richEditDocumentServer = new RichEditDocumentServer())
                {
                    // Plain-text and markup files are appended as content to an empty document
                    // rather than loaded as a document file.
                    richEditDocumentServer.Document.AppendDocumentContent(tempPath);
                    richEditDocumentServer.ExportToPdf(pdfTemp);
                }
                FileHelper.TryDeleteFile(tempPath);
                AttachmentTempPath = pdfTemp;
                ClosePdf(pdfViewerAttachment);
                pdfViewerAttachment.Document = PdfDocument.Load(AttachmentTempPath);
            }
            else
            {
                // No in-app preview available for this type
                FileHelper.TryDeleteFile(tempPath);
                ClosePdf(pdfViewerAttachment);
            }
        }
        catch (Exception ex)
        {
            // Any failure in decoding, conversion or loading leaves the viewer empty and shows the
            // message.
            ClosePdf(pdfViewerAttachment);
            MessageBox.Show(ex.Message, LocalizedStrings.Error(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void DisposeCurrentAttachmentPreview()
    {
        // Does nothing when no preview file is tracked, for example before the first selection.
        if (!string.IsNullOrEmpty(AttachmentTempPath))
        {
            ClosePdf(pdfViewerAttachment);
            FileHelper.TryDeleteFile(AttachmentTempPath);
            AttachmentTempPath = null;
        }
    }

    private PdfDocument? LoadPdfWithCacheAndPasswordPrompt(string path, string cacheKey)
    {
        // A cached password is tried first. If it fails, it is dropped and the plain load below
        // runs, which prompts again if a password is still needed.
        if (PdfPasswordCache.TryGetValue(cacheKey, out var cachedPassword))
        {
            try { return PdfDocument.Load(path, password: cachedPassword); } catch { /* fallthrough */ }
            PdfPasswordCache.Remove(cacheKey);
        }

        try
        {
            // A password-protected file throws here; any other load error is not caught and
            // reaches OnAttachmentSelected's handler.
            return PdfDocument.Load(path);
        }
        catch (Exception ex) when (ex.Message.Contains("Password is required") || ex.Message.Contains("password"))
        {
            using var dlg = new PasswordPromptForm();
            if (dlg.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(dlg.GetPassword()))
            {
                // The password is cached only after this load succeeds, so a wrong password throws
                // and is never stored.
                var doc = PdfDocument.Load(path, password: dlg.GetPassword());
                PdfPasswordCache[cacheKey] = dlg.GetPassword();
                return doc;
            }
            // Cancelling the prompt or entering an empty password returns null.
            return null; // user cancelled — no document rendered
        }
    }

    private void OnCheckAll(object? sender, EventArgs e)
    {
        for (int i = 0; i < lbDrafts.Items.Count; i++)
            lbDrafts.SetItemChecked(i, true);
    }

    private void OnUncheckAll(object? sender, EventArgs e)
    {
        for (int i = 0; i < lbDrafts.Items.Count; i++)
            lbDrafts.SetItemChecked(i, false);
    }

    private void OnDeleteChecked(object? sender, EventArgs e)
    {
        var checkedItems = lbDrafts.CheckedItems.Cast<DraftListItem>().ToList();
        // Nothing is checked, so there is nothing to confirm or delete.
        if (!checkedItems.Any()) return;

        if (MessageBox.Show(
                string.Format(LocalizedStrings.EmailDraftsForm_DeleteCheckedMessage(), checkedItems.Count),
                LocalizedStrings.Confirm(),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes)
            return;

        // Deletes each checked draft through the manager, then reloads the list from disk.
        foreach (var item in checkedItems)
            EmailDraftManager.Instance.DeleteDraft(item.GetMetadata());

        RefreshDrafts();
    }

    private void OnSendChecked(object? sender, EventArgs e)
    {
        var checkedDrafts = lbDrafts.CheckedItems.Cast<DraftListItem>().ToList();

        if (!checkedDrafts.Any())
        {
            MessageBox.Show(LocalizedStrings.EmailDraftsForm_NoItemsChecked(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        // Each checked draft becomes one EmailSendState for the progress dialog, in list order.
        using (var dlg = new EmailProgressForm(checkedDrafts.Select(d =>
        {
            var state = new EmailSendState();
            state.SetEmailDraftMetadata(d.GetMetadata());
            // Drafts set to use current settings get the live transmission options; the others get
            // null.
            state.SetTransmissionOptions(d.GetMetadata().UseCurrentProgramSettings ? Options.Instance.Transmissions : null);
            return state;
        }).ToList()))
        {
            dlg.ShowDialog(this);
        }

        // Reloads afterwards so the list matches whatever the send dialog left on disk.
        RefreshDrafts();
    }

    private void OnEditBody(object? sender, EventArgs e)
    {
        if (CurrentDraftMessage == null) return;

        string bodyHtml = CurrentDraftMessage.HtmlBody ?? CurrentDraftMessage.TextBody ?? string.Empty;
        // The editor is told whether the text is HTML, and the edited text is written back into
        // the same kind of body part.
        bool isHtml = CurrentDraftMessage.HtmlBody != null;

        using var dlg = new InputDialog2(bodyHtml, isHtml);
        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
            var bb = new BodyBuilder();
            if (isHtml) bb.HtmlBody = dlg.GetCaption();
            else        bb.TextBody = dlg.GetCaption();

            // Setting Body replaces every part, so each MimePart attachment is decoded and
            // re-added with its file name and content type.
            foreach (var att in CurrentDraftMessage.Attachments)
            {
                if (att is MimePart mp)
                {
                    using var ms = new MemoryStream();
                    mp.Content.DecodeTo(ms);
                    ms.Position = 0;
                    bb.Attachments.Add(mp.FileName ?? "attachment",
                        ms.ToArray(), mp.ContentType);
                }
            }

            // The preview is rendered from the new body before it is saved, which also reloads the
            // list.
            CurrentDraftMessage.Body = bb.ToMessageBody();
            RenderBodyPreview();
            SaveCurrentDraft();
        }
    }

    private void OnSendWithPerItemChanged(object? sender, EventArgs e)
    {
        if (_suppressSendWithHandler || CurrentDraftMeta == null) return;
        // Index 1 means the program's current transmission settings; index 0 means the settings
        // stored with the draft.
        CurrentDraftMeta.UseCurrentProgramSettings = cboSendWith.SelectedIndex == 1;
        // The choice is saved immediately with the current message.
        EmailDraftManager.Instance.SaveMessage(CurrentDraftMeta, CurrentDraftMessage!);
    }

    private void LoadSendWithForDraft()
    {
        // The handler stays muted until both entries exist and the index is set.
        _suppressSendWithHandler = true;
        cboSendWith.Items.Clear();
        // Entry 0 describes the draft's stored settings and entry 1 the current program settings,
        // matching OnSendWithPerItemChanged.
        cboSendWith.Items.Add(DescribeTransmissions(CurrentDraftMeta?.SendSettings));
        cboSendWith.Items.Add(DescribeTransmissions(Options.Instance.Transmissions));
        cboSendWith.SelectedIndex = CurrentDraftMeta?.UseCurrentProgramSettings == true ? 1 : 0;
        _suppressSendWithHandler = false;
    }

    private static string DescribeTransmissions(OptionsTransmissions? opts)
    {
        // Null settings give an empty entry; settings with neither a name nor an address give the
        // localized "not configured" text.
        if (opts is null) return string.Empty;
        string name = opts.SenderName;
        // The sender address falls back to UserName when SenderEmailAddress is empty.
        string addr = !string.IsNullOrEmpty(opts.SenderEmailAddress)
            ? opts.SenderEmailAddress : opts.UserName;
        if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(addr))
            return name + " <" + addr + ">";
        if (!string.IsNullOrEmpty(addr)) return addr;
        return LocalizedStrings.EmailDraftsForm_NotConfigured();
    }

    private void OnApplySenderToAll(object? sender, EventArgs e)
    {
        // The current draft's combo choice is copied to every loaded draft, checked or not.
        bool useCurrent = cboSendWith.SelectedIndex == 1;
        foreach (var d in Drafts)
        {
            d.UseCurrentProgramSettings = useCurrent;
            try
            {
                // Only the metadata JSON named by the draft Id is rewritten; the message itself is
                // not touched. A draft that fails to write is skipped.
                var filePath = Path.Combine(AppData.GetDraftsDirectory(), d.Id + ".json");
                var json = JsonConvert.SerializeObject(d, Newtonsoft.Json.Formatting.Indented);
                File.WriteAllText(filePath, json);
            }
            catch { /* best effort */ }
        }
    }

    private void OnEditCommitted(object? sender, EventArgs e)
    {
        // Leaving a box without changing any of the four header values skips the save and the list
        // rebuild.
        if (txtTo.Text == ToAddresses &&
            txtCC.Text == CcAddresses &&
            txtBCC.Text == BccAddresses &&
            txtSubject.Text == Subject)
            return;

        SaveCurrentDraft();
    }

    private void SaveCurrentDraft()
    {
        // With no draft loaded, for example after ClearDraftDetails, there is nothing to save.
        if (CurrentDraftMessage == null || CurrentDraftMeta == null) return;

        try
        {
            // Each recipient list is cleared and rebuilt from its box; blank pieces such as after
            // a trailing ";" are skipped.
            CurrentDraftMessage.To.Clear();
            foreach (var addr in SplitAddresses(txtTo.Text).Where(a => a.Trim().Length > 0))
                CurrentDraftMessage.To.Add(MailboxAddress.Parse(addr.Trim()));

            CurrentDraftMessage.Cc.Clear();
            if (!string.IsNullOrWhiteSpace(txtCC.Text))
                foreach (var addr in SplitAddresses(txtCC.Text).Where(a => a.Trim().Length > 0))
                    CurrentDraftMessage.Cc.Add(MailboxAddress.Parse(addr.Trim()));

            CurrentDraftMessage.Bcc.Clear();
            if (!string.IsNullOrWhiteSpace(txtBCC.Text))
                foreach (var addr in SplitAddresses(txtBCC.Text).Where(a => a.Trim().Length > 0))
                    CurrentDraftMessage.Bcc.Add(MailboxAddress.Parse(addr.Trim()));

            CurrentDraftMessage.Subject = txtSubject.Text;
            EmailDraftManager.Instance.SaveMessage(CurrentDraftMeta, CurrentDraftMessage);

            // Rebuild the list and restore the previous selection.
            int selectedIdx = lbDrafts.SelectedIndex;
            RefreshDrafts();
            // Restoring the index reloads that draft, which also refreshes the header snapshots
            // used by OnEditCommitted.
            if (selectedIdx >= 0 && selectedIdx < lbDrafts.Items.Count)
                lbDrafts.SelectedIndex = selectedIdx;
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, LocalizedStrings.Error(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private static List<string> SplitAddresses(string text)
    {
        // Splits on commas or semicolons that are not inside a quoted display name.
        var parts = new List<string>();
        var sb = new System.Text.StringBuilder();
        bool inQuotes = false;
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            // Inside quotes, a backslash and the character after it are copied as a pair, so an
            // escaped quote does not end the quoted part.
            if (c == '\\' && inQuotes && i + 1 < text.Length)
            {
                sb.Append(c).Append(text[++i]);
                continue;
            }
            if (c == '"')
                inQuotes = !inQuotes;
            // For the input "Team, North" <t1>; t2 this yields "Team, North" <t1> and " t2";
            // callers trim each piece.
            if (!inQuotes && (c == ',' || c == ';'))
            {
                parts.Add(sb.ToString());
                sb.Clear();
                continue;
            }
            sb.Append(c);
        }
        // The last piece is always added, so an empty input gives one empty string, and a trailing
        // separator gives an empty last piece that callers filter out.
        parts.Add(sb.ToString());
        return parts;
    }

    private void OnOpenAttachment(object? sender, EventArgs e)
    {
        if (CurrentDraftMessage == null || lbAttachments.SelectedItems.Count == 0)
            return;

        if (!(lbAttachments.SelectedItems[0].Tag is MimePart part))
            return;

        try
        {
            string tempDir = Path.GetFullPath(Path.GetTempPath());
            // GetFileName drops any directory part of the stored name, and an empty name becomes
            // "attachment".
            string fileName = Path.GetFileName(part.FileName ?? string.Empty);
            if (string.IsNullOrWhiteSpace(fileName))
                fileName = "attachment";
            string tempPath = Path.GetFullPath(Path.Combine(tempDir, fileName));
            // If the resolved path does not sit directly in the temp folder, the name "attachment"
            // is used instead.
            if (!string.Equals(Path.GetDirectoryName(tempPath)?.TrimEnd(Path.DirectorySeparatorChar),
                    tempDir.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                tempPath = Path.Combine(tempDir, "attachment");
            // The attachment is written under its own name, replacing any existing temp file of
            // that name, and opened with the shell's default program.
            using (var fs = File.Create(tempPath))
                part.Content.DecodeTo(fs);

            Process.Start(new ProcessStartInfo(tempPath) { UseShellExecute = true });
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, LocalizedStrings.Error(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void OnAddAttachment(object? sender, EventArgs e)
    {
        if (CurrentDraftMessage == null) return;

        using var ofd = new OpenFileDialog { Multiselect = true };
        // The dialog is shown without this form as its owner.
        if (ofd.ShowDialog() != DialogResult.OK) return;

        var bb = new BodyBuilder();
        // The existing body is kept as HTML or text, matching how it was stored.
        if (CurrentDraftMessage.HtmlBody != null)
            bb.HtmlBody = CurrentDraftMessage.HtmlBody;
        else
            bb.TextBody = CurrentDraftMessage.TextBody ?? string.Empty;

        // Preserve existing attachments before adding new ones
        foreach (var att in CurrentDraftMessage.Attachments)
        {
            if (att is MimePart mp)
            {
                using var ms = new MemoryStream();
                mp.Content.DecodeTo(ms);
                ms.Position = 0;
                bb.Attachments.Add(mp.FileName ?? "attachment", ms.ToArray(), mp.ContentType);
            }
        }

        // New files are read from disk by BodyBuilder and appended after the existing attachments.
        foreach (string file in ofd.FileNames)
            bb.Attachments.Add(file);

        // The list is rebuilt before saving, so the new rows appear even if the save then fails.
        CurrentDraftMessage.Body = bb.ToMessageBody();
        RefreshAttachmentList();
        SaveCurrentDraft();
    }

    private void OnRemoveSelectedAttachment(object? sender, EventArgs e)
    {
        if (CurrentDraftMessage == null || lbAttachments.SelectedItems.Count == 0)
            return;

        if (!(lbAttachments.SelectedItems[0].Tag is MimeEntity))
            return;

        // Rebuild the body, skipping the selected attachment
        var bb = new BodyBuilder();
        if (CurrentDraftMessage.HtmlBody != null)
            bb.HtmlBody = CurrentDraftMessage.HtmlBody;
        else
            bb.TextBody = CurrentDraftMessage.TextBody ?? string.Empty;

        // A row's index equals its attachment's position, because RefreshAttachmentList adds rows
        // in Attachments order.
        int selectedIndex = lbAttachments.SelectedItems[0].Index;
        int i = 0;

        foreach (var att in CurrentDraftMessage.Attachments)
        {
            // With three attachments and row 1 selected, attachments 0 and 2 are kept.
            if (i != selectedIndex)
            {
                if (att is MimePart mp)
                {
                    using var ms = new MemoryStream();
                    mp.Content.DecodeTo(ms);
                    ms.Position = 0;
                    bb.Attachments.Add(mp.FileName ?? "attachment", ms.ToArray(), mp.ContentType);
                }
            }
            i++;
        }

        CurrentDraftMessage.Body = bb.ToMessageBody();
        RefreshAttachmentList();
        SaveCurrentDraft();
    }

    private void OnExit(object? sender, EventArgs e)
    {
        Close();
    }

    private void ClearDraftDetails()
    {
        // Snapshots and boxes are reset together, so leaving an empty box afterwards does not
        // trigger a save.
        ToAddresses = CcAddresses = BccAddresses = Subject = string.Empty;
        txtTo.Text      = string.Empty;
        txtCC.Text      = string.Empty;
        txtBCC.Text     = string.Empty;
        txtSubject.Text = string.Empty;

        lbAttachments.Items.Clear();

        ClosePdf(pdfViewerBody);
        ClosePdf(pdfViewerAttachment);

        // Nulling the current draft makes the edit handlers return early until a draft is selected
        // again.
        CurrentDraftMessage = null;
        CurrentDraftMeta    = null;
    }

    private void UpdateSendButtons()
    {
        // Buttons depend only on whether the list has rows, not on how many are checked.
        bool anyItems = lbDrafts.Items.Count > 0;
        btnSendChecked.Enabled   = anyItems;
        tsbDeleteChecked.Enabled = anyItems;
        btnEditBody.Enabled      = anyItems;
    }

    private void CleanupTempBodyFile()
    {
        if (!string.IsNullOrEmpty(lastBodyTempPath))
        {
            ClosePdf(pdfViewerBody);
            FileHelper.TryDeleteFile(lastBodyTempPath);
            lastBodyTempPath = null;
        }
    }

    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        // Settings are saved first, then the watcher is stopped and disposed so no refresh is
        // queued while the form closes.
        SaveFormSettings();
        if (DraftsWatcher != null)
        {
            DraftsWatcher.EnableRaisingEvents = false;
            DraftsWatcher.Dispose();
            DraftsWatcher = null;
        }
        // Both preview temp files are deleted and their documents disposed.
        CleanupTempBodyFile();
        DisposeCurrentAttachmentPreview();
    }

    private void LoadFormSettings()
    {
        Settings settings = ProfileManager.Instance.GetSettings();
        // Zero or negative saved sizes mean none were stored, so the designer size is kept.
        if (settings.EmailDraftsFormWidth > 0 && settings.EmailDraftsFormHeight > 0)
        {
            Width  = settings.EmailDraftsFormWidth;
            Height = settings.EmailDraftsFormHeight;
        }
        if (settings.EmailDraftsSplitterDistance > 0)
            scDrafts.SplitterDistance = settings.EmailDraftsSplitterDistance;

        // Saved column widths are applied only when their count matches the current columns.
        if (settings.lvEmailDraftsAttachments != null && settings.lvEmailDraftsAttachments.Count == lbAttachments.Columns.Count)
        {
            for (int i = 0; i < settings.lvEmailDraftsAttachments.Count; i++)
                lbAttachments.Columns[i].Width = settings.lvEmailDraftsAttachments[i];
        }
    }

    private void SaveFormSettings()
    {
        Settings settings = ProfileManager.Instance.GetSettings();
        // The size is stored only in the normal window state, so a maximized or minimized size is
        // not remembered.
        if (WindowState == FormWindowState.Normal)
        {
            settings.EmailDraftsFormWidth  = Width;
            settings.EmailDraftsFormHeight = Height;
        }
        settings.EmailDraftsSplitterDistance = scDrafts.SplitterDistance;
        settings.lvEmailDraftsAttachments = lbAttachments.Columns.Cast<ColumnHeader>().Select(c => c.Width).ToList();
        settings.Save();
    }

    /// <summary>
    /// Detaches the document from the viewer and disposes it.
    /// </summary>
    private static void ClosePdf(Patagames.Pdf.Net.Controls.WinForms.PdfViewer viewer)
    {
        // The viewer is detached before the document is disposed, so it never holds a disposed
        // document.
        var doc = viewer.Document;
        viewer.Document = null;
        if (doc is null) return;
        doc.Dispose();
    }

    protected override void Dispose(bool disposing)
    {
        // Disposes designer components such as the tooltip; the PDF documents are released by
        // ClosePdf.
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out the controls from resources and wires the click, selection, load, shown
    /// and closing handlers. Layout is suspended while controls are added and resumed at the end.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        var resources = new ComponentResourceManager(typeof(EmailDraftsForm));
        scDrafts = new SplitContainer();
        lbDrafts = new CheckedListBox();
        tsDrafts = new ToolStrip();
        tsbCheckAll = new ToolStripButton();
        tsbUncheckAll = new ToolStripButton();
        toolStripSeparator1 = new ToolStripSeparator();
        tsbDeleteChecked = new ToolStripButton();
        tabControl1 = new TabControl();
        tpMessage = new TabPage();
        pdfViewerBody = new PdfViewer();
        pnlEditBody = new Panel();
        btnEditBody = new Button();
        tlpHeader = new TableLayoutPanel();
        lblTo = new Label();
        btnApplyToAll = new Button();
        txtTo = new TextBox();
        cboSendWith = new ComboBox();
        lblCC = new Label();
        txtCC = new TextBox();
        lblBCC = new Label();
        txtBCC = new TextBox();
        lblSubject = new Label();
        txtSubject = new TextBox();
        lblSendWith = new Label();
        tpAttachments = new TabPage();
        scAttachments = new SplitContainer();
        lbAttachments = new ListView();
        chFileName = new ColumnHeader();
        chSize = new ColumnHeader();
        tsAttachments = new ToolStrip();
        tsbAddAttachment = new ToolStripButton();
        tsbOpenAttachment = new ToolStripButton();
        tsbRemoveAttachment = new ToolStripButton();
        pdfViewerAttachment = new PdfViewer();
        pnlBottom = new Panel();
        btnSendChecked = new Button();
        btnExit = new Button();
        toolTip1 = new ToolTip(components);
        ((ISupportInitialize)scDrafts).BeginInit();
        scDrafts.Panel1.SuspendLayout();
        scDrafts.Panel2.SuspendLayout();
        scDrafts.SuspendLayout();
        tsDrafts.SuspendLayout();
        tabControl1.SuspendLayout();
        tpMessage.SuspendLayout();
        pnlEditBody.SuspendLayout();
        tlpHeader.SuspendLayout();
        tpAttachments.SuspendLayout();
        ((ISupportInitialize)scAttachments).BeginInit();
        scAttachments.Panel1.SuspendLayout();
        scAttachments.Panel2.SuspendLayout();
        scAttachments.SuspendLayout();
        tsAttachments.SuspendLayout();
        pnlBottom.SuspendLayout();
        SuspendLayout();
        // 
        // scDrafts
        // 
        resources.ApplyResources(scDrafts, "scDrafts");
        scDrafts.Name = "scDrafts";
        scDrafts.Panel1.Controls.Add(lbDrafts);
        scDrafts.Panel1.Controls.Add(tsDrafts);
        scDrafts.Panel2.Controls.Add(tabControl1);
        // 
        // lbDrafts
        // 
        resources.ApplyResources(lbDrafts, "lbDrafts");
        lbDrafts.FormattingEnabled = true;
        lbDrafts.Name = "lbDrafts";
        lbDrafts.SelectedIndexChanged += LbDrafts_SelectedIndexChanged;
        // 
        // tsDrafts
        // 
        tsDrafts.GripStyle = ToolStripGripStyle.Hidden;
        tsDrafts.ImageScalingSize = new Size(32, 32);
        tsDrafts.Items.AddRange(new ToolStripItem[] { tsbCheckAll, tsbUncheckAll, toolStripSeparator1, tsbDeleteChecked });
        resources.ApplyResources(tsDrafts, "tsDrafts");
        tsDrafts.Name = "tsDrafts";
        // 
        // tsbCheckAll
        // 
        tsbCheckAll.DisplayStyle = ToolStripItemDisplayStyle.Text;
        tsbCheckAll.Name = "tsbCheckAll";
        resources.ApplyResources(tsbCheckAll, "tsbCheckAll");
        tsbCheckAll.Click += OnCheckAll;
        // 
        // tsbUncheckAll
        // 
        tsbUncheckAll.DisplayStyle = ToolStripItemDisplayStyle.Text;
        tsbUncheckAll.Name = "tsbUncheckAll";
        resources.ApplyResources(tsbUncheckAll, "tsbUncheckAll");
        tsbUncheckAll.Click += OnUncheckAll;
        // 
        // toolStripSeparator1
        // 
        toolStripSeparator1.Name = "toolStripSeparator1";
        resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
        // 
        // tsbDeleteChecked
        // 
        tsbDeleteChecked.DisplayStyle = ToolStripItemDisplayStyle.Text;
        tsbDeleteChecked.Name = "tsbDeleteChecked";
        resources.ApplyResources(tsbDeleteChecked, "tsbDeleteChecked");
        tsbDeleteChecked.Click += OnDeleteChecked;
        // 
        // tabControl1
        // 
        tabControl1.Controls.Add(tpMessage);
        tabControl1.Controls.Add(tpAttachments);
        resources.ApplyResources(tabControl1, "tabControl1");
        tabControl1.Name = "tabControl1";
        tabControl1.SelectedIndex = 0;
        // 
        // tpMessage
        // 
        tpMessage.Controls.Add(pdfViewerBody);
        tpMessage.Controls.Add(pnlEditBody);
        tpMessage.Controls.Add(tlpHeader);
        resources.ApplyResources(tpMessage, "tpMessage");
        tpMessage.Name = "tpMessage";
        tpMessage.UseVisualStyleBackColor = true;
        // 
        // pdfViewerBody
        // 
        pdfViewerBody.BackColor = SystemColors.ControlDark;
        pdfViewerBody.CurrentIndex = -1;
        pdfViewerBody.CurrentPageHighlightColor = Color.Gray;
        resources.ApplyResources(pdfViewerBody, "pdfViewerBody");
        pdfViewerBody.Document = null;
        pdfViewerBody.FormHighlightColor = Color.Transparent;
        pdfViewerBody.FormsBlendMode = Patagames.Pdf.Enums.BlendTypes.FXDIB_BLEND_MULTIPLY;
        pdfViewerBody.LoadingIconText = "Loading...";
        pdfViewerBody.MouseMode = MouseModes.Default;
        pdfViewerBody.Name = "pdfViewerBody";
        pdfViewerBody.OptimizedLoadThreshold = 1000;
        pdfViewerBody.PageAlign = ContentAlignment.MiddleCenter;
        pdfViewerBody.PageAutoDispose = true;
        pdfViewerBody.PageBackColor = Color.White;
        pdfViewerBody.PageBorderColor = Color.Black;
        pdfViewerBody.PageMargin = new Padding(0);
        pdfViewerBody.PageSeparatorColor = Color.Gray;
        pdfViewerBody.RenderFlags = Patagames.Pdf.Enums.RenderFlags.FPDF_LCD_TEXT | Patagames.Pdf.Enums.RenderFlags.FPDF_NO_CATCH;
        pdfViewerBody.ShowCurrentPageHighlight = true;
        pdfViewerBody.ShowLoadingIcon = true;
        pdfViewerBody.ShowPageSeparator = true;
        pdfViewerBody.SizeMode = SizeModes.FitToWidth;
        pdfViewerBody.TextSelectColor = Color.FromArgb(70, 70, 130, 180);
        pdfViewerBody.TilesCount = 2;
        pdfViewerBody.UseProgressiveRender = true;
        pdfViewerBody.ViewMode = ViewModes.Vertical;
        pdfViewerBody.Zoom = 1F;
        // 
        // pnlEditBody
        // 
        resources.ApplyResources(pnlEditBody, "pnlEditBody");
        pnlEditBody.Controls.Add(btnEditBody);
        pnlEditBody.Name = "pnlEditBody";
        // 
        // btnEditBody
        // 
        resources.ApplyResources(btnEditBody, "btnEditBody");
        btnEditBody.Name = "btnEditBody";
        btnEditBody.UseVisualStyleBackColor = true;
        btnEditBody.Click += OnEditBody;
        // 
        // tlpHeader
        // 
        resources.ApplyResources(tlpHeader, "tlpHeader");
        tlpHeader.Controls.Add(lblTo, 0, 1);
        tlpHeader.Controls.Add(btnApplyToAll, 2, 0);
        tlpHeader.Controls.Add(txtTo, 1, 1);
        tlpHeader.Controls.Add(cboSendWith, 1, 0);
        tlpHeader.Controls.Add(lblCC, 0, 2);
        tlpHeader.Controls.Add(txtCC, 1, 2);
        tlpHeader.Controls.Add(lblBCC, 0, 3);
        tlpHeader.Controls.Add(txtBCC, 1, 3);
        tlpHeader.Controls.Add(lblSubject, 0, 4);
        tlpHeader.Controls.Add(txtSubject, 1, 4);
        tlpHeader.Controls.Add(lblSendWith, 0, 0);
        tlpHeader.Name = "tlpHeader";
        // 
        // lblTo
        // 
        resources.ApplyResources(lblTo, "lblTo");
        lblTo.Name = "lblTo";
        // 
        // btnApplyToAll
        // 
        resources.ApplyResources(btnApplyToAll, "btnApplyToAll");
        btnApplyToAll.Name = "btnApplyToAll";
        toolTip1.SetToolTip(btnApplyToAll, resources.GetString("btnApplyToAll.ToolTip"));
        btnApplyToAll.UseVisualStyleBackColor = true;
        btnApplyToAll.Click += OnApplySenderToAll;
        // 
        // txtTo
        // 
        tlpHeader.SetColumnSpan(txtTo, 2);
        resources.ApplyResources(txtTo, "txtTo");
        txtTo.Name = "txtTo";
        // 
        // cboSendWith
        // 
        resources.ApplyResources(cboSendWith, "cboSendWith");
        cboSendWith.DropDownStyle = ComboBoxStyle.DropDownList;
        cboSendWith.FormattingEnabled = true;
        cboSendWith.Name = "cboSendWith";
        toolTip1.SetToolTip(cboSendWith, resources.GetString("cboSendWith.ToolTip"));
        // 
        // lblCC
        // 
        resources.ApplyResources(lblCC, "lblCC");
        lblCC.Name = "lblCC";
        // 
        // txtCC
        // 
        tlpHeader.SetColumnSpan(txtCC, 2);
        resources.ApplyResources(txtCC, "txtCC");
        txtCC.Name = "txtCC";
        // 
        // lblBCC
        // 
        resources.ApplyResources(lblBCC, "lblBCC");
        lblBCC.Name = "lblBCC";
        // 
        // txtBCC
        // 
        tlpHeader.SetColumnSpan(txtBCC, 2);
        resources.ApplyResources(txtBCC, "txtBCC");
        txtBCC.Name = "txtBCC";
        // 
        // lblSubject
        // 
        resources.ApplyResources(lblSubject, "lblSubject");
        lblSubject.Name = "lblSubject";
        // 
        // txtSubject
        // 
        tlpHeader.SetColumnSpan(txtSubject, 2);
        resources.ApplyResources(txtSubject, "txtSubject");
        txtSubject.Name = "txtSubject";
        // 
        // lblSendWith
        // 
        resources.ApplyResources(lblSendWith, "lblSendWith");
        lblSendWith.Name = "lblSendWith";
        // 
        // tpAttachments
        // 
        tpAttachments.Controls.Add(scAttachments);
        resources.ApplyResources(tpAttachments, "tpAttachments");
        tpAttachments.Name = "tpAttachments";
        tpAttachments.UseVisualStyleBackColor = true;
        // 
        // scAttachments
        // 
        resources.ApplyResources(scAttachments, "scAttachments");
        scAttachments.Name = "scAttachments";
        scAttachments.Panel1.Controls.Add(lbAttachments);
        scAttachments.Panel1.Controls.Add(tsAttachments);
        scAttachments.Panel2.Controls.Add(pdfViewerAttachment);
        // 
        // lbAttachments
        // 
        lbAttachments.Columns.AddRange(new ColumnHeader[] { chFileName, chSize });
        resources.ApplyResources(lbAttachments, "lbAttachments");
        lbAttachments.FullRowSelect = true;
        lbAttachments.MultiSelect = false;
        lbAttachments.Name = "lbAttachments";
        lbAttachments.UseCompatibleStateImageBehavior = false;
        lbAttachments.View = System.Windows.Forms.View.Details;
        lbAttachments.SelectedIndexChanged += OnAttachmentSelected;
        // 
        // chFileName
        // 
        resources.ApplyResources(chFileName, "chFileName");
        // 
        // chSize
        // 
        resources.ApplyResources(chSize, "chSize");
        // 
        // tsAttachments
        // 
        tsAttachments.GripStyle = ToolStripGripStyle.Hidden;
        tsAttachments.ImageScalingSize = new Size(32, 32);
        tsAttachments.Items.AddRange(new ToolStripItem[] { tsbAddAttachment, tsbOpenAttachment, tsbRemoveAttachment });
        resources.ApplyResources(tsAttachments, "tsAttachments");
        tsAttachments.Name = "tsAttachments";
        // 
        // tsbAddAttachment
        // 
        tsbAddAttachment.DisplayStyle = ToolStripItemDisplayStyle.Text;
        tsbAddAttachment.Name = "tsbAddAttachment";
        resources.ApplyResources(tsbAddAttachment, "tsbAddAttachment");
        tsbAddAttachment.Click += OnAddAttachment;
        // 
        // tsbOpenAttachment
        // 
        tsbOpenAttachment.DisplayStyle = ToolStripItemDisplayStyle.Text;
        tsbOpenAttachment.Name = "tsbOpenAttachment";
        resources.ApplyResources(tsbOpenAttachment, "tsbOpenAttachment");
        tsbOpenAttachment.Click += OnOpenAttachment;
        // 
        // tsbRemoveAttachment
        // 
        tsbRemoveAttachment.DisplayStyle = ToolStripItemDisplayStyle.Text;
        tsbRemoveAttachment.Name = "tsbRemoveAttachment";
        resources.ApplyResources(tsbRemoveAttachment, "tsbRemoveAttachment");
        tsbRemoveAttachment.Click += OnRemoveSelectedAttachment;
        // 
        // pdfViewerAttachment
        // 
        pdfViewerAttachment.BackColor = SystemColors.ControlDark;
        pdfViewerAttachment.CurrentIndex = -1;
        pdfViewerAttachment.CurrentPageHighlightColor = Color.FromArgb(170, 70, 130, 180);
        resources.ApplyResources(pdfViewerAttachment, "pdfViewerAttachment");
        pdfViewerAttachment.Document = null;
        pdfViewerAttachment.FormHighlightColor = Color.Transparent;
        pdfViewerAttachment.FormsBlendMode = Patagames.Pdf.Enums.BlendTypes.FXDIB_BLEND_MULTIPLY;
        pdfViewerAttachment.LoadingIconText = "Loading...";
        pdfViewerAttachment.MouseMode = MouseModes.Default;
        pdfViewerAttachment.Name = "pdfViewerAttachment";
        pdfViewerAttachment.OptimizedLoadThreshold = 1000;
        pdfViewerAttachment.PageAlign = ContentAlignment.MiddleCenter;
        pdfViewerAttachment.PageAutoDispose = true;
        pdfViewerAttachment.PageBackColor = Color.White;
        pdfViewerAttachment.PageBorderColor = Color.Black;
        pdfViewerAttachment.PageMargin = new Padding(10);
        pdfViewerAttachment.PageSeparatorColor = Color.Gray;
        pdfViewerAttachment.RenderFlags = Patagames.Pdf.Enums.RenderFlags.FPDF_LCD_TEXT | Patagames.Pdf.Enums.RenderFlags.FPDF_NO_CATCH;
        pdfViewerAttachment.ShowCurrentPageHighlight = true;
        pdfViewerAttachment.ShowLoadingIcon = true;
        pdfViewerAttachment.ShowPageSeparator = true;
        pdfViewerAttachment.SizeMode = SizeModes.FitToWidth;
        pdfViewerAttachment.TextSelectColor = Color.FromArgb(70, 70, 130, 180);
        pdfViewerAttachment.TilesCount = 2;
        pdfViewerAttachment.UseProgressiveRender = true;
        pdfViewerAttachment.ViewMode = ViewModes.Vertical;
        pdfViewerAttachment.Zoom = 1F;
        // 
        // pnlBottom
        // 
        pnlBottom.Controls.Add(btnSendChecked);
        pnlBottom.Controls.Add(btnExit);
        resources.ApplyResources(pnlBottom, "pnlBottom");
        pnlBottom.Name = "pnlBottom";
        // 
        // btnSendChecked
        // 
        resources.ApplyResources(btnSendChecked, "btnSendChecked");
        btnSendChecked.Name = "btnSendChecked";
        btnSendChecked.UseVisualStyleBackColor = true;
        btnSendChecked.Click += OnSendChecked;
        // 
        // btnExit
        // 
        resources.ApplyResources(btnExit, "btnExit");
        btnExit.Name = "btnExit";
        btnExit.UseVisualStyleBackColor = true;
        btnExit.Click += OnExit;
        // 
        // toolTip1
        // 
        toolTip1.ShowAlways = true;
        // 
        // EmailDraftsForm
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(scDrafts);
        Controls.Add(pnlBottom);
        MinimizeBox = false;
        Name = "EmailDraftsForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        FormClosing += OnFormClosing;
        Load += OnFormLoad;
        Shown += OnFormShown;
        scDrafts.Panel1.ResumeLayout(false);
        scDrafts.Panel1.PerformLayout();
        scDrafts.Panel2.ResumeLayout(false);
        ((ISupportInitialize)scDrafts).EndInit();
        scDrafts.ResumeLayout(false);
        tsDrafts.ResumeLayout(false);
        tsDrafts.PerformLayout();
        tabControl1.ResumeLayout(false);
        tpMessage.ResumeLayout(false);
        tpMessage.PerformLayout();
        pnlEditBody.ResumeLayout(false);
        tlpHeader.ResumeLayout(false);
        tlpHeader.PerformLayout();
        tpAttachments.ResumeLayout(false);
        scAttachments.Panel1.ResumeLayout(false);
        scAttachments.Panel1.PerformLayout();
        scAttachments.Panel2.ResumeLayout(false);
        ((ISupportInitialize)scAttachments).EndInit();
        scAttachments.ResumeLayout(false);
        tsAttachments.ResumeLayout(false);
        tsAttachments.PerformLayout();
        pnlBottom.ResumeLayout(false);
        ResumeLayout(false);
    }

    /// <summary>
    /// Pairs a draft's metadata with its precomputed label; CheckedListBox displays the item
    /// through ToString, and the handlers recover the metadata with GetMetadata.
    /// </summary>
    private sealed class DraftListItem
    {
        private readonly EmailDraftMetadata draft;
        private readonly string text;

        public DraftListItem(EmailDraftMetadata draft, string text)
        {
            this.draft = draft;
            this.text  = text;
        }

        public EmailDraftMetadata GetMetadata() => draft;

        public string GetDisplayText() => text;

        public override string ToString() => GetDisplayText();
    }
}
