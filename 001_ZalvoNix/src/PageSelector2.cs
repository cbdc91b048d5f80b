/*
 * Shows a list of page paths in a drop-down by file name, with Previous and Next buttons and a
 * caption in one of two label spots. Assigning Pages rebinds the combo box and selects the first
 * non-blank entry. SelectedPage takes a listed value or falls back to that same entry. The
 * isUpdating flag silences the combo box's index-change handler while code changes the selection,
 * so SelectedPageChanged is raised for user picks and button steps but not for selections made in
 * code.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using PDFShared.Classes;

public sealed class PageSelector2 : UserControl
{
    private EventHandler<StringEventArgs> selectedPageChanged;
    private System.ComponentModel.IContainer components = null;
    private TableLayoutPanel tableLayoutPanelMain;
    private Label labelEnd;
    private Button buttonPrevious;
    private ComboBox comboBoxPages;
    private Button buttonNext;
    private Label labelMid;
    private TableLayoutPanel panelComboBoxWithButtons;
    /// <summary>
    /// Starts true, so index changes raised while the control is built and first bound are ignored
    /// until a Pages or SelectedPage assignment clears it.
    /// </summary>
    private bool isUpdating = true;
    private List<string> pages = new List<string>();
    private string selectedPage = string.Empty;

    public PageSelector2()
    {
        this.InitializeComponent();
    }


    public string GetDisplayedText()
    {
        return labelMid.Visible
            ? this.labelMid.Text
            : this.labelEnd.Text;
    }

    public void SetDisplayedText(string text)
    {
        (labelMid.Visible ? this.labelMid : this.labelEnd).Text = text;
        // Leaves a 3-pixel gap to the right of the middle label when there is text, and none when
        // the text is empty.
        this.labelMid.Margin = (String.IsNullOrEmpty(text) ? new Padding(0, 0, 0, 0) : new Padding(0, 0, 3, 0));
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string SelectedPage
    {
        get
        {
            return this.selectedPage;
        }

        set
        {
            this.isUpdating = true;

            // Example: with pages {"", "C:\docs\a.pdf"}, the value "x.pdf" is not listed, so it
            // falls back to "C:\docs\a.pdf"; an empty list gives null and an empty selection.
            var pageToSelect = (!String.IsNullOrWhiteSpace(value) && this.pages.Contains(value))
                ? value
                : this.pages.FirstOrDefault(page => !String.IsNullOrWhiteSpace(page));

            if (pageToSelect is not null)
            {
                this.comboBoxPages.SelectedValue = pageToSelect;
                // Reads back what the combo box accepted, so selectedPage matches the shown item,
                // or is empty if nothing got selected.
                this.selectedPage = this.comboBoxPages.SelectedValue as string ?? string.Empty;
            }
            else
            {
                this.selectedPage = string.Empty;
            }

            this.isUpdating = false;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<string> Pages
    {
        get
        {
            return this.pages;
        }

        set
        {
            // Held true across rebinding because setting DataSource raises SelectedIndexChanged.
            this.isUpdating = true;
            this.pages = value ?? new List<string>();
            this.BindPages();
            this.SelectedPage = this.pages
                .FirstOrDefault(page => !String.IsNullOrWhiteSpace(page)) ?? string.Empty;
            this.isUpdating = false;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler<StringEventArgs> SelectedPageChanged
    {
        get
        {
            return this.selectedPageChanged;
        }

        set
        {
            this.selectedPageChanged = value;
        }
    }

    public void ShowPageLabel()
    {
        this.labelEnd.Visible = false;
        this.labelMid.Visible = true;
    }

    public void SelectPage(string page)
    {
        this.SelectedPage = page;
    }

    private void BindPages()
    {
        this.comboBoxPages.DisplayMember = "Label";
        this.comboBoxPages.ValueMember = "Id";

        // Blank entries are dropped; each item keeps the full string as Id and shows only its file
        // name, e.g. "C:\docs\a.pdf" shows as "a.pdf".
        this.comboBoxPages.DataSource = this.pages
            .Where(page => !String.IsNullOrWhiteSpace(page))
            .Select(page => new IdLabelPair<string, string>(page, System.IO.Path.GetFileName(page)))
            .ToList();
    }

    private void ComboBoxPages_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.isUpdating)
        {
            return;
        }

        // Re-enters the setter, which sets isUpdating so its own SelectedValue assignment does not
        // run this handler again.
        this.SelectedPage = this.comboBoxPages.SelectedValue as string;
        this.SelectedPageChanged?.Invoke(this, new StringEventArgs { Text = this.comboBoxPages.SelectedValue as string });
    }

    private void ButtonPrevious_Click(object sender, EventArgs e)
    {
        // Stops at the first item instead of wrapping; the index change runs the handler above,
        // which raises SelectedPageChanged.
        if (this.comboBoxPages.Items.Count > 0 && this.comboBoxPages.SelectedIndex > 0)
        {
            this.comboBoxPages.SelectedIndex = this.comboBoxPages.SelectedIndex - 1;
        }
    }

    private void ButtonNext_Click(object sender, EventArgs e)
    {
        // Stops at the last item; there is no wrap to the start.
        if (this.comboBoxPages.Items.Count > 0 && this.comboBoxPages.SelectedIndex < (this.comboBoxPages.Items.Count - 1))
        {
            this.comboBoxPages.SelectedIndex = this.comboBoxPages.SelectedIndex + 1;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout with labelMid left of the button/combo panel and labelEnd above it; sizes
    /// and texts come from resources under the given keys.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageSelector2));
        this.tableLayoutPanelMain = new TableLayoutPanel();
        this.labelMid = new Label();
        this.labelEnd = new Label();
        this.panelComboBoxWithButtons = new TableLayoutPanel();
        this.buttonNext = new Button();
        this.comboBoxPages = new ComboBox();
        this.buttonPrevious = new Button();

        this.tableLayoutPanelMain.SuspendLayout();
        this.panelComboBoxWithButtons.SuspendLayout();
        this.SuspendLayout();

        resources.ApplyResources(this.tableLayoutPanelMain, "labelFilter");
        this.tableLayoutPanelMain.Controls.Add(this.labelMid, 0, 1);
        this.tableLayoutPanelMain.Controls.Add(this.labelEnd, 1, 0);
        this.tableLayoutPanelMain.Controls.Add(this.panelComboBoxWithButtons, 1, 1);
        this.tableLayoutPanelMain.Name = "labelFilter";

        resources.ApplyResources(this.labelMid, "labelFilterMid");
        this.labelMid.ForeColor = System.Drawing.SystemColors.ControlText;
        this.labelMid.Name = "labelFilterMid";

        resources.ApplyResources(this.labelEnd, "labelFilterEnd");
        this.labelEnd.ForeColor = System.Drawing.SystemColors.ControlText;
        this.labelEnd.Name = "labelFilterEnd";

        resources.ApplyResources(this.panelComboBoxWithButtons, "panelComboBoxWithButtons");
        this.panelComboBoxWithButtons.Controls.Add(this.buttonNext, 1, 0);
        this.panelComboBoxWithButtons.Controls.Add(this.comboBoxPages, 2, 0);
        this.panelComboBoxWithButtons.Controls.Add(this.buttonPrevious, 0, 0);
        this.panelComboBoxWithButtons.Name = "panelComboBoxWithButtons";

        resources.ApplyResources(this.buttonNext, "buttonShiftRight");
        this.buttonNext.Image = ImageResources.GetBitmap25401199();
        this.buttonNext.Name = "buttonShiftRight";
        this.buttonNext.UseVisualStyleBackColor = true;
        this.buttonNext.Click += this.ButtonNext_Click;

        resources.ApplyResources(this.comboBoxPages, "comboBoxTags");
        this.comboBoxPages.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxPages.FormattingEnabled = true;
        this.comboBoxPages.Name = "comboBoxTags";
        this.comboBoxPages.SelectedIndexChanged += this.ComboBoxPages_SelectedIndexChanged;

        resources.ApplyResources(this.buttonPrevious, "buttonShiftLeft");
        this.buttonPrevious.Image = ImageResources.GetBitmap25401092();
        this.buttonPrevious.Name = "buttonShiftLeft";
        this.buttonPrevious.UseVisualStyleBackColor = true;
        this.buttonPrevious.Click += this.ButtonPrevious_Click;

        resources.ApplyResources(this, "FilterList");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tableLayoutPanelMain);
        this.DoubleBuffered = true;
        this.Name = "PageSelector2";
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.tableLayoutPanelMain.PerformLayout();
        this.panelComboBoxWithButtons.ResumeLayout(false);
        this.panelComboBoxWithButtons.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
