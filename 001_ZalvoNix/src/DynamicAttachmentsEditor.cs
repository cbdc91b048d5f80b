/*
 * Manages a list of dynamic e-mail attachments as tabs, where each tab page holds one
 * DynamicAttachmentEditor both as its child control and in its Tag. LoadAttachments stores the
 * profile and rebuilds the tabs, and SaveAttachments reads the editors back in tab order. Toolbar
 * buttons add, remove and reorder tabs. Reordering swaps editors between pages rather than moving
 * the pages. Each editor's change event renames the selected tab.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed partial class DynamicAttachmentsEditor : UserControl
{
    /// <summary>
    /// Set by LoadAttachments and handed to every editor created afterwards, including those added
    /// from the toolbar; it stays null until LoadAttachments runs.
    /// </summary>
    private Profile profile;

    public DynamicAttachmentsEditor()
    {
        InitializeComponent();

        // Skips DPI scaling of the tab header size when hosted in the designer.
        if (this.DesignMode) return;

        this.tabControl.ItemSize = DpiScaling.ScaleSize(this.Handle, this.tabControl.ItemSize);
    }

    private void EmailAttachmentsTabUserControl_Load(object sender, EventArgs e)
    {

    }

    public void SaveAttachments(TaskSettingsSendEmail settings)
    {
        // The list follows current tab order, so moving a tab left or right changes the saved
        // order.
        settings.DynamicAttachments = GetEditors().Select(editor => editor.BuildAttachment()).ToList<DynamicAttachment>();
    }

    public void LoadAttachments(Profile profile, TaskSettingsSendEmail settings)
    {
        this.profile = profile;

        // Also removes the designer's placeholder page, so only loaded attachments remain.
        this.tabControl.TabPages.Clear();
        foreach (var dynamicAttachment in settings.DynamicAttachments)
        {
            this.AddTabWith(dynamicAttachment);
        }
    }

    public bool EnsureNoDuplicate()
    {
        bool isValid = true;

        // Picks the first editor whose Validate fails; if one is found, its tab is selected and
        // false is returned, otherwise true.
        var invalid = new { Attachment = this.GetEditors().FirstOrDefault(editor => !editor.Validate()) };
        if (invalid.Attachment != null)
        {
            TabPage tabPage = this.GetTabPages().FirstOrDefault(page => page.Tag == invalid.Attachment);
            if (tabPage != null)
            {
                this.tabControl.SelectedTab = tabPage;
                isValid = false;
            }
        }

        return isValid;
    }
    
    private List<TabPage> GetTabPages()
    {
        return this.tabControl.TabPages.Cast<TabPage>().ToList();
    }

    private List<DynamicAttachmentEditor> GetEditors()
    {
        return this.GetTabPages().Select(page => page.Tag as DynamicAttachmentEditor).ToList();
    }

    private void removeSelectedTabToolStripButton_Click(object sender, EventArgs e)
    {
        if(this.tabControl.SelectedTab != null)
        {
            this.tabControl.TabPages.Remove(this.tabControl.SelectedTab);
        }
    }

    private void moveRightToolStripButton_Click(object sender, EventArgs e)
    {
        if (this.tabControl.SelectedTab != null)
        {
            int index = this.tabControl.TabPages.IndexOf(this.tabControl.SelectedTab);
            // With three tabs, the last has index 2 and 2 < 2 fails, so it cannot move further
            // right.
            if (index < this.tabControl.TabPages.Count - 1)
            {
                this.SwapTabs(this.tabControl.SelectedTab, this.tabControl.TabPages[index + 1]);
            }
        }
    }

    private void moveLeftToolStripButton_Click(object sender, EventArgs e)
    {
        if (this.tabControl.SelectedTab != null)
        {
            int index = this.tabControl.TabPages.IndexOf(this.tabControl.SelectedTab);
            if (index > 0)
            {
                this.SwapTabs(this.tabControl.SelectedTab, this.tabControl.TabPages[index - 1]);
            }
        }
    }

    private void headerToolStrip_Click(object sender, EventArgs e)
    {
        this.AddTabWith(new DynamicAttachment());
        // AddTabWith appends at the end, so the new tab is the last one.
        this.tabControl.SelectedTab = this.GetTabPages().Last();
    }

    private void AddTabWith(DynamicAttachment dynamicAttachment)
    {
        DynamicAttachmentEditor emailAttachmentTabUserControl = new DynamicAttachmentEditor();
        emailAttachmentTabUserControl.Dock = DockStyle.Top;
        emailAttachmentTabUserControl.LoadAttachment(this.profile, dynamicAttachment);

        // Delegate.Combine keeps any handler already attached to the editor and adds the
        // tab-renaming handler after it.
        emailAttachmentTabUserControl.SetChangedHandler((EventHandler)Delegate.Combine(emailAttachmentTabUserControl.GetChangedHandler(), new EventHandler(this.OnSelectedTabUpdatedHandler)));
        emailAttachmentTabUserControl.Padding = new System.Windows.Forms.Padding() { All = 0, Top = 7, Right = 3 };

        TabPage tabPage = new TabPage(dynamicAttachment.Name);
        tabPage.BackColor = System.Drawing.SystemColors.Window;
        tabPage.Controls.Add(emailAttachmentTabUserControl);
        tabPage.Tag = emailAttachmentTabUserControl;

        this.tabControl.TabPages.Add(tabPage);

        // Calc Height.
        this.tabControl.Height = emailAttachmentTabUserControl.Height + this.tabControl.ItemSize.Height + this.tabControl.Padding.Y + tabPage.Margin.Top * 2 + tabPage.Margin.Bottom * 2 + tabPage.Padding.Top * 2 + tabPage.Padding.Bottom * 2;
    }

    private void OnSelectedTabUpdatedHandler(object sender, EventArgs e)
    {
        // Renames the selected tab, not the sender's tab, relying on edits happening in the
        // visible tab.
        this.tabControl.SelectedTab.Text = (sender as DynamicAttachmentEditor).BuildAttachment().Name;
    }

    private void SwapTabs(TabPage first, TabPage second)
    {
        DynamicAttachmentEditor destination = first.Tag as DynamicAttachmentEditor;
        DynamicAttachmentEditor source = second.Tag as DynamicAttachmentEditor;

        // Editors are detached before re-adding so that each page holds exactly one editor. Tag is
        // updated alongside so that GetEditors and validation stay matched to what is shown.
        first.Controls.Remove(destination);
        second.Controls.Remove(source);

        first.Controls.Add(source);
        first.Tag = source;

        second.Controls.Add(destination);
        second.Tag = destination;

        first.Text = (first.Tag as DynamicAttachmentEditor).BuildAttachment().Name;
        second.Text = (second.Tag as DynamicAttachmentEditor).BuildAttachment().Name;

        // Selection follows the moved editor. With tabs A, B, C and B moved right, the second page
        // now shows C, the third shows B, and the third is selected.
        this.tabControl.SelectedTab = second;
    }
}
