/*
 * Prompts for a path. The caller sets the title and which browse button shows through
 * ConfigurePrompt, may seed the text with SetPath, and reads the trimmed result with GetPath after
 * the dialog returns OK. Each edit rebuilds a preview in RegLbl by swapping delimited upper-case
 * tokens for the data of same-named values under a current-user registry key. The link lists those
 * value names in a menu, and picking one inserts its token at the cursor.
 */
using Microsoft.Win32;
using PDFShared;
using PDFShared.Classes;
using System;
using System.Windows.Forms;

public sealed partial class PathInputDialog : Form
{
    public PathInputDialog()
    {
        // Both browse buttons start hidden, so a dialog never passed through ConfigurePrompt
        // offers typed input only.
        InitializeComponent();
        BrowseFileBtn.Visible = false;
        BrowseFolderBtn.Visible = false;
    }

    public string GetPath()
    {
        // Only leading and trailing spaces and quotes are stripped, so a pasted "C:\x" returns
        // C:\x.
        return TxtPath.Text.Trim(' ', '"', '\'');
    }

    public void SetPath(string path)
    {
        TxtPath.Text = path;
    }

    public void ConfigurePrompt(PromptKind option, PickerKind pickerOption)
    {
        switch (option)
        {
            case PromptKind.Import:
                Text = ResourceStrings.ChooseAFile();
                break;
            case PromptKind.Export:
                Text = ResourceStrings.ChooseADirectory();
                break;
        }


        // At most one browse button shows; any other PickerKind hides both.
        BrowseFileBtn.Visible = pickerOption == PickerKind.File;
        BrowseFolderBtn.Visible = pickerOption == PickerKind.Folder;
    }

    void TxtPath_TextChanged(object sender, EventArgs e)
    {
        try
        {
            RegLbl.Text = TxtPath.Text;

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(
                ResourceStrings2.Lookup(-734789713)))
            {
                foreach (string value in key.GetValueNames())
                {
                    // Matching is case-sensitive against the upper-cased value name, so a
                    // lower-case token stays as typed; values that are not strings substitute
                    // empty text.
                    RegLbl.Text = RegLbl.Text.Replace(ResourceStrings2.Lookup(-734789884) + value.ToUpper() + ResourceStrings2.Lookup(-734789884),
                        key.GetValue(value, string.Empty) as string ?? string.Empty);
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure reading the key replaces the preview with the inner exception's message
            // when there is one, else its own.
            Exception orig = ex.InnerException ?? ex;
            RegLbl.Text = orig.Message;
        }
        // This runs after the try/catch, so the same substitutions apply to an expanded preview
        // and to an error message.
        RegLbl.Text = RegLbl.Text.Replace(ResourceStrings2.Lookup(-734789936), ResourceStrings2.Lookup(-734838774)).Replace(ResourceStrings2.Lookup(-734789860), ResourceStrings2.Lookup(-734838755));
        // OK is enabled for any non-empty text, even text that GetPath would trim to nothing.
        OkBtn.Enabled = !string.IsNullOrEmpty(TxtPath.Text);
    }

    void ImportForm_Shown(object sender, EventArgs e)
    {
        TxtPath.Focus();
        TxtPath.SelectionStart = TxtPath.Text.Length;
    }

    void OnKeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Enter)
        {
            if (!string.IsNullOrEmpty(TxtPath.Text))
            {
                // Setting DialogResult on a modal form closes it, as OkBtn does.
                DialogResult = DialogResult.OK;
            }
        }
    }

    void BrowseFolderBtn_Click(object sender, EventArgs e)
    {
        Cursor.Current = Cursors.WaitCursor;
        try
        {
            if (FolderBrowser.ShowDialog() == DialogResult.OK)
            {
                TxtPath.Text = FolderBrowser.SelectedPath;
            }
        }
        finally
        {
            Cursor.Current = Cursors.Default;
        }
    }

    void BrowseFileBtn_Click(object sender, EventArgs e)
    {
        Cursor.Current = Cursors.WaitCursor;

        try
        {
            FileBrowser.Filter = ResourceStrings.FileDialogFilter();
            if (FileBrowser.ShowDialog() == DialogResult.OK)
            {
                TxtPath.Text = FileBrowser.FileName;
            }
        }
        finally
        {
            Cursor.Current = Cursors.Default;
        }
    }

    void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Clearing first keeps repeated clicks from stacking duplicate entries.
        PriorLocations.Items.Clear();

        try
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(
                    ResourceStrings2.Lookup(-734789713)))
            {
                foreach (string value in key.GetValueNames())
                {
                    PriorLocations.Items.Add(value, null, OnValueClick).Tag
                        = value;
                }
            }

            // The menu opens only if the key was read; otherwise the error is logged and no menu
            // appears.
            PriorLocations.Show(Link, 0, Link.Height + 1);
        }
        catch (Exception ex)
        {
            ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
        }
    }

    void OnPriorLocationClick(object sender, MouseEventArgs e)
    {
        TxtPath.Focus();
    }

    void OnValueClick(object sender, EventArgs e)
    {
        // Upper-casing matches the token form that TxtPath_TextChanged replaces.
        string text = ((sender as ToolStripItem).Tag as string).ToUpper();
        PdfFormHelpers.InsertAtCursor(TxtPath, ResourceStrings2.Lookup(-734789884) + text + ResourceStrings2.Lookup(-734789884));
    }
}
