/*
 * Edits an ordered list of dynamic e-mail attachments, shown as tabs that each hold a
 * DynamicAttachmentEditor. LoadSettings rebuilds the tabs from the settings and stores the profile
 * that each new editor is loaded with. SaveSettings reads the editors back in tab order, so tab
 * order is the saved order. Each tab's Tag holds its editor, and GetEditors, SwapTabs and
 * TryFocusExistingTab rely on that link.
 */
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

public sealed partial class AttachmentsEditor : UserControl
{
    private Profile profile;

    public AttachmentsEditor()
    {
        InitializeComponent();

        // Skips scaling in the designer; reading Handle creates the window handle that DpiScaler
        // is given to scale the tab header size.
        if (DesignMode) return;
        tabControl.ItemSize = DpiScaler.ScaleSize(Handle, tabControl.ItemSize);
    }

    private void AttachmentsEditor_Load(object sender, EventArgs e)
    {
    }
    
    public void SaveSettings(TaskSettingsSendEmail settings)
    {
        // Replaces the whole list in tab order; with no tabs the saved list is empty.
        settings.DynamicAttachments = GetEditors().Select(editor => editor.BuildAttachment()).ToList();
    }

    public void LoadSettings(Profile currentProfile, TaskSettingsSendEmail settings)
    {
        // Must be set before AddTab runs, because AddTab passes it to each new editor.
        profile = currentProfile;
        tabControl.TabPages.Clear();

        foreach (var attachment in settings.DynamicAttachments)
        {
            AddTab(attachment);
        }
    }

    /// <summary>
    /// Returns false after selecting the tab of the first editor, in tab order, that fails
    /// ValidateInput; otherwise returns true.
    /// </summary>
    public bool TryFocusExistingTab()
    {
        // Select error tab if error tab is found

        var editor = GetEditors().FirstOrDefault(candidate => !candidate.ValidateInput());

        if (editor != null)
        {
            var errorTab = GetTabs().FirstOrDefault(tab => tab.Tag == editor);

            if (errorTab != null)
            {
                tabControl.SelectedTab = errorTab;

                return false;
            }
        }

        return true;
    }

    private List<TabPage> GetTabs()
    {
        return tabControl.TabPages.Cast<TabPage>().ToList();
    }

    private List<DynamicAttachmentEditor> GetEditors()
    {
        return GetTabs().Select(tab => tab.Tag as DynamicAttachmentEditor).ToList();
    }

    private void AddButton_Click(object sender, EventArgs e)
    {
        var attachment = new DynamicAttachment();
        AddTab(attachment);
        tabControl.SelectedTab = GetTabs().Last();
    }

    private void AddTab(DynamicAttachment attachment)
    {
        var editor = new DynamicAttachmentEditor()
        {
            Dock = DockStyle.Top
        };
        editor.LoadAttachment(profile, attachment);
        // Adds Editor_Changed to the editor's existing handler instead of replacing it.
        editor.SetChangedHandler(editor.GetChangedHandler() + new EventHandler(Editor_Changed));
        editor.Padding = new Padding { All = 0, Top = 7, Right = 3 };

        var tabPage = new TabPage(attachment.Name)
        {
            BackColor = System.Drawing.SystemColors.Window
        };
        tabPage.Controls.Add(editor);
        tabPage.Tag = editor;

        tabControl.TabPages.Add(tabPage);
        
        // Sizes the tab control to this editor's height plus the header, the page's doubled
        // margins and padding, and the control's padding.
        tabControl.Height = editor.Height + tabControl.ItemSize.Height + tabControl.Padding.Y + (tabPage.Margin.Top * 2) + (tabPage.Margin.Bottom * 2) + (tabPage.Padding.Top * 2) + (tabPage.Padding.Bottom * 2);
    }

    private void Editor_Changed(object sender, EventArgs e)
    {
        // Only the selected tab's text is updated, so the sender is expected to be the editor on
        // that tab.
        tabControl.SelectedTab.Text = (sender as DynamicAttachmentEditor).BuildAttachment().Name;
    }

    private void MoveLeftButton_Click(object sender, EventArgs e)
    {
        if (tabControl.SelectedTab != null)
        {
            var index = tabControl.TabPages.IndexOf(tabControl.SelectedTab);

            if (index > 0)
            {
                SwapTabs(tabControl.SelectedTab, tabControl.TabPages[index - 1]);
            }
        }
    }

    private void MoveRightButton_Click(object sender, EventArgs e)
    {
        if (tabControl.SelectedTab != null)
        {
            var index = tabControl.TabPages.IndexOf(tabControl.SelectedTab);

            if (index < tabControl.TabPages.Count - 1)
            {
                SwapTabs(tabControl.SelectedTab, tabControl.TabPages[index + 1]);
            }
        }
    }

    private void DeleteButton_Click(object sender, EventArgs e)
    {
        if (tabControl.SelectedTab != null)
        {
            tabControl.TabPages.Remove(tabControl.SelectedTab);
        }
    }

    /// <summary>
    /// Swaps the editors and Tags between the two pages; the pages themselves stay in place. With
    /// tabs A, B, C and B selected, moving left puts B's editor on page 0 and A's on page 1, then
    /// selects page 0.
    /// </summary>
    private void SwapTabs(TabPage source, TabPage target)
    {
        var sourceEditor = source.Tag as DynamicAttachmentEditor;
        var targetEditor = target.Tag as DynamicAttachmentEditor;

        // Both editors are removed before either is re-added, since a control has only one parent.
        source.Controls.Remove(sourceEditor);
        target.Controls.Remove(targetEditor);
        source.Controls.Add(targetEditor);
        source.Tag = targetEditor;
        target.Controls.Add(sourceEditor);
        target.Tag = sourceEditor;

        source.Text = (source.Tag as DynamicAttachmentEditor).BuildAttachment().Name;
        target.Text = (target.Tag as DynamicAttachmentEditor).BuildAttachment().Name;

        tabControl.SelectedTab = target;
    }
}
