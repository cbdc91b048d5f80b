/*
 * A modal dialog that collects a path and a second text value, and offers a link that pops up a
 * context menu built from extraction rules. Callers set the texts and rules before showing the
 * form and read the texts back after it closes. SetExtractionRules stores the rules in
 * DataExtractionRules, which the link handler passes to the menu builder on each click. OK closes
 * the dialog only when the path box holds non-blank text.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.IO;
using System.Windows.Forms;

public sealed partial class ExtractionSettingsForm : Form {
    private PlaceholderMenuBuilder m_menuBuilder;

    public ExtractionSettingsForm() {
        InitializeComponent();
        // The builder is bound to both the context menu and the path text box.
        m_menuBuilder = new PlaceholderMenuBuilder(contextMenu, m_txtBookmarkPath);
        m_menuBuilder.SetSections(Array.Empty<PlaceholderMenuBuilder.MenuSection>());
        m_menuBuilder.HideItems(new string[] { StringTable.Get(25302280), StringTable.Get(25302778) });
    }

    public string GetPath() => m_txtBookmarkPath.Text;
    public void SetPath(string v) => m_txtBookmarkPath.Text = v;
    public string GetSecondaryText() => m_txtSearchTerm.Text;
    public void SetSecondaryText(string v) => m_txtSearchTerm.Text = v;
    /// <summary>
    /// Stores the result of Serializer.GetObjectCopy on det, not det itself.
    /// </summary>
    public void SetExtractionRules(DataExtractionRules det) => DataExtractionRules.ExtractionRules = Serializer.GetObjectCopy(det);

    private void ExtractionSettingsForm_Load(object sender, EventArgs e) => m_btnSearchForBookmark.Text = StringTable.Get(25302290);

    private void m_btnSearchForBookmark_Click(object sender, EventArgs e) {
        using (OpenFileDialog ofd = new OpenFileDialog()) {
            ofd.Title = LocalizedStrings.SearchForFileToUse();
            ofd.Filter = LocalizedStrings.FileFilterForFileDialog() + "|*.*";
            // The file dialog opens in the folder of the current path only when that folder
            // exists; any exception from parsing a malformed path is swallowed, so the dialog
            // opens at its default location.
            if (!string.IsNullOrWhiteSpace(m_txtBookmarkPath.Text)) {
                try {
                    string directoryPath = Path.GetDirectoryName(m_txtBookmarkPath.Text);
                    if (!string.IsNullOrEmpty(directoryPath) && Directory.Exists(directoryPath)) {
                        ofd.InitialDirectory = directoryPath;
                    }
                }
                catch {
                }
            }
            if (ofd.ShowDialog() == DialogResult.OK) {
                m_txtBookmarkPath.Text = ofd.FileName;
            }
        }
    }

    private void m_btnOk_Click(object sender, EventArgs e) {
        // The OK button sets no DialogResult of its own, so on a blank path the form stays open
        // and focus returns to the path box.
        if (string.IsNullOrWhiteSpace(m_txtBookmarkPath.Text)) {
            MessageBox.Show(LocalizedStrings._ThisActionRequiresBookmark(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            m_txtBookmarkPath.Focus();
        }
        else {
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    private void m_btnCancel_Click(object sender, EventArgs e) {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void m_linkDataExtractionRules_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
        // The menu is rebuilt from the current rules on every click, then shown one pixel below
        // the link's bottom edge.
        m_menuBuilder.BuildExtractionRuleMenu(DataExtractionRules);
        contextMenu.Show(m_linkDataExtractionRules, 0, m_linkDataExtractionRules.Height + 1);
    }
}
