using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq.Expressions;
using System.Windows.Forms;

/// <summary>
/// Dialog for entering an input or output path, with browse buttons and an environment variable helper
/// </summary>
public sealed partial class PathPickerForm : Form
{
    public PathPickerForm()
    {
        this.InitializeComponent();

        // set buttons hidden in load
        this.btn_Folder.Visible = false;
        this.btn_File.Visible = false;
    }

    /// <summary>
    /// Convenience method for getting user-entered string and stripping off quotes
    /// commonly added when copying path(s) into the explorer
    /// </summary>
    /// <returns>string</returns>
    public string GetPath()
    {
        // The trimming only affects the value returned here; the text box keeps its quotes and
        // spaces. For example, "C:\Temp\a.txt"  with its quotes is returned as C:\Temp\a.txt.
        return this.pdx_Text_Enter_Data.Text.Trim(new char[] { ' ', '"', '\''});
    }


    /// <summary>
    /// Set starting text for entry box
    /// </summary>
    /// <param name="value">String</param>
    public void SetPath(string value)
    {
        this.pdx_Text_Enter_Data.Text = value;
    }

    /// <summary>
    /// Set text and which button will be shown when Forms is fisrt displayed
    /// </summary>
    /// <param name="modeIn">PathKind</param>
    /// <param name="entryType">BrowseKind</param>
    public void ConfigureMode(PathKind modeIn, BrowseKind entryType)
    {
        switch (modeIn)
        {
            case PathKind.Input:
                Text = LocalizedStrings.Find_TextInput();
                break;
            case PathKind.Output:
                Text = LocalizedStrings.Find_TextOuput();
                break;
        }

        // At most one browse button is shown; both stay hidden from the constructor until this is
        // called.
        this.btn_Folder.Visible = entryType == BrowseKind.Folder;
        this.btn_File.Visible = entryType == BrowseKind.File;
    }


    private void pdx_Text_Enter_data_TextChanged(object sender, EventArgs e)
    {
        // show the entered text with its place holders expanded
        try
        {
            this.txt_dynamicUserDisplay.Text = this.pdx_Text_Enter_Data.Text;

            // The raw text is copied first so that if expansion throws, the catch below replaces
            // it with the error message instead of leaving the previous preview.
            this.txt_dynamicUserDisplay.Text = PDFShared.Classes.EnvironmentVariablesHelper.GetWithPlaceHoldersReplaced(this.txt_dynamicUserDisplay.Text);
        }
        catch (Exception ex)
        {
            // The inner exception's message is preferred, falling back to the outer one when there
            // is no inner exception.
            Exception root = ex.InnerException ?? ex;

            this.txt_dynamicUserDisplay.Text = root.Message;
        }


        // remap alternative place holders
        this.txt_dynamicUserDisplay.Text = this.txt_dynamicUserDisplay.Text.Replace("$$GetCurrentFilesFileNamePath$$", @"$$GetCurrentFilesFullPath$$");
        // The preview has already been expanded by this point, so these remaps act on its output
        // and on the error text; the remapped names stay literal in the preview.
        this.txt_dynamicUserDisplay.Text = this.txt_dynamicUserDisplay.Text.Replace("$$SourceFolderFiles$$", @"$$GetCurrentFilesFolderPath$$");


        // if text has 1 or more char then show continue button else hide it
        this.btn_Continue.Enabled = !string.IsNullOrEmpty(this.pdx_Text_Enter_Data.Text);
    }


    private void pdx_Text_Enter_Data_Validated(object sender, EventArgs e)
    {
        // This is wired to the form's Shown event. It puts focus in the entry box with the caret
        // after any text set by SetPath.
        this.pdx_Text_Enter_Data.Focus();
        this.pdx_Text_Enter_Data.SelectionStart = this.pdx_Text_Enter_Data.Text.Length;
    }

    private void pdx_Text_Enter_data_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter || e.KeyData == Keys.Return)
        {
            // This checks the untrimmed text, so an entry of only spaces or quotes still closes
            // the dialog, and GetPath then returns an empty string.
            if (!string.IsNullOrEmpty(this.pdx_Text_Enter_Data.Text))   // do not close if empty string
            {
                // set enter return to align with buttons
                this.DialogResult = DialogResult.OK;
            }
        }
    }


    private void btn_browse_Folder_Click(object sender, EventArgs e)
    {
        Cursor.Current = Cursors.WaitCursor;

        try
        {
            if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.pdx_Text_Enter_Data.Text = this.folderBrowserDialog.SelectedPath;
            }
        }
        finally
        {
            Cursor.Current = Cursors.Default;
        }
    }

    private void btn_browse_File_Click(object sender, EventArgs e)
    {
        Cursor.Current = Cursors.WaitCursor;

        try
        {
            // The filter is set again on every click, before the dialog is shown.
            this.openFileDialog.Filter = LocalizedStrings.Find_TextInputAndOutputFilter();

            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.pdx_Text_Enter_Data.Text = this.openFileDialog.FileName;
            }
        }
        finally
        {
            Cursor.Current = Cursors.Default;
        }
    }

    private void btn_EnvVars_Click(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // add envvars to context menu
        this.cm_EnvVarsMenu.Items.Clear();

        try
        {
            var keyValuePairs = PDFShared.Classes.EnvironmentVariablesHelper.GetVolatileEnvironmentVariables();

            foreach (var item in keyValuePairs.Keys)
            {
                ToolStripItem ts = cm_EnvVarsMenu.Items.Add(item, null, ts_Box_Click);
                ts.Tag = item;
            }

            // The menu opens one pixel below the link label so that it does not cover the label.
            cm_EnvVarsMenu.Show(this.llb_EnvVarsHelper, 0, this.llb_EnvVarsHelper.Height + 1);
        }
        catch (Exception ex)
        {
            PDFShared.ErrorLog.Instance.Add(new PDFShared.Classes.ErrorLogItem(ex, string.Empty));
        }
    }


    private void ts_Box_Click(object sender, EventArgs e)
    {
        // The menu item text is the variable name as returned and is inserted as %NAME% in upper
        // case.
        string stp = ((sender as ToolStripItem).Tag as string).ToUpper();

        ReportTextHelper.InsertPlaceholderText(this.pdx_Text_Enter_Data, "%" + stp + "%");
    }

    /// <summary>
    /// Focus returns to the entry box so that inserted placeholders go into it.
    /// </summary>
    private void llb_EnvVarsHelper_MouseUp(object sender, MouseEventArgs e)
    {
        this.pdx_Text_Enter_Data.Focus();
    }


    public enum PathKind
    {
        Input = 0,
        Output = 1
    }

    public enum BrowseKind
    {
        File = 0,
        Folder = 1
    }
}
