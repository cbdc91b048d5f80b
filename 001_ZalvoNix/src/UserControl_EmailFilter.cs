/*
 * Groups two template editors and a page-range editor inside a titled group box, and passes their
 * values through as properties. Once the control loads outside design mode, edits in any child go
 * to OnEdited, which calls the single Changed delegate. ValidatePlaceholders first checks both
 * templates with Filter. It then rejects two path placeholders, but only until its one-time
 * warning has been shown and saved in the profile settings.
 */
using PDFShared.Classes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed class UserControl_EmailFilter : UserControl
{
    /// <summary>
    /// Backing field for Changed. Assigning Changed replaces the previous delegate rather than
    /// adding to it, and when this is null OnEdited does nothing.
    /// </summary>
    private EventHandler changedHandler;

    private IContainer components;

    private GroupBox groupBox1;

    private UserControl_Description userControl_Desc_Subject;

    private UserControl_Description userControl_Desc_From;

    private TableLayoutPanel mainLayout;

    private PageRangeEditor userControl_PageRange;

    public UserControl_EmailFilter()
    {
        this.InitializeComponent();
    }

    public bool GetBoldTitle()
    {
        return this.groupBox1.Font.Bold;
    }

    public void SetBoldTitle(bool value)
    {
        // Builds the new font from the current one with only Bold or Regular, so any italic or
        // underline style is dropped.
        this.groupBox1.Font = new Font(this.groupBox1.Font, value ? FontStyle.Bold : FontStyle.Regular);
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler Changed
    {
        get
        {
            return this.changedHandler;
        }
        set
        {
            this.changedHandler = value;
        }
    }

    /// <summary>
    /// Reads and writes the From editor's Template, while SecondFilterText maps to the Subject
    /// editor.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string FirstFilterText
    {
        get
        {
            return this.userControl_Desc_From.Template;
        }
        set
        {
            this.userControl_Desc_From.Template = value;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string SecondFilterText
    {
        get
        {
            return this.userControl_Desc_Subject.Template;
        }
        set
        {
            this.userControl_Desc_Subject.Template = value;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PageRangeRestriction PageRange
    {
        get
        {
            return this.userControl_PageRange.PageRange;
        }
        set
        {
            this.userControl_PageRange.PageRange = value;
        }
    }

    public string GetDescription()
    {
        return this.groupBox1.Text;
    }

    /// <summary>
    /// Write-only group box title, which is read back through GetDescription.
    /// </summary>
    [Localizable(true)]
    public string FilterDescription
    {
        set
        {
            this.groupBox1.Text = value;
        }
    }

    public string GetFilterDescriptionFrom()
    {
        return this.userControl_Desc_From.GetDescription();
    }

    /// <summary>
    /// Sets the From editor's description, while FilterDescriptionDNC sets the Subject editor's.
    /// </summary>
    [Localizable(true)]
    public string FilterDescriptionC
    {
        set
        {
            this.userControl_Desc_From.FilterDescription = value;
        }
    }

    public string GetFilterDescriptionSubject()
    {
        return this.userControl_Desc_Subject.GetDescription();
    }

    [Localizable(true)]
    public string FilterDescriptionDNC
    {
        set
        {
            this.userControl_Desc_Subject.FilterDescription = value;
        }
    }

    private void UserControl_EmailFilter_Load(object sender, EventArgs e)
    {
        // Because subscribing is skipped in the designer, child edits there never reach Changed.
        if (base.DesignMode)
        {
            return;
        }

        this.userControl_Desc_From.ContentChanged += new EventHandler(this.userControl_Desc_From_ContentChanged);
        this.userControl_Desc_Subject.ContentChanged += new EventHandler(this.userControl_Desc_Subject_ContentChanged);
        this.userControl_PageRange.RangeChanged += new EventHandler(this.userControl_PageRange_RangeChanged);
    }

    public void SetFilterDescription(string fromDescription, string subjectDescription)
    {
        this.userControl_Desc_From.FilterDescription = fromDescription;
        this.userControl_Desc_Subject.FilterDescription = subjectDescription;
    }

    public bool ValidatePlaceholders(bool checkExtended)
    {
        // The check short-circuits, so the Subject template is only checked when From passes, and
        // either failure shows the same message.
        if (!Filter.GetContainsValidPlaceHolders(this.FirstFilterText, checkExtended) || !Filter.GetContainsValidPlaceHolders(this.SecondFilterText, checkExtended))
        {
            MessageBox.Show("One or more of the placeholders for filter \"" + this.GetDescription() + "\"," + "\r\n" + "are not correctly formatted." + Environment.NewLine + Environment.NewLine + LocalizedStrings.GetMessagePlaceholdersFormat(), "Placeholders Format is Not Correct", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        // For example, a first call with "<PDFName>" in From shows the warning and returns false,
        // but a later call with the same text returns true because the flag is now saved.
        string[] array = new string[] { "<PDFName>", "<PDFFullPath>" };
        if (!ProfileStore.Instance.GetSettings().MessageDisplayedPlaceholdersNotSupported)
        {
            // Contains is an ordinal, case-sensitive substring test, so "<pdfname>" does not
            // match.
            if (array.Any(this.FirstFilterTextContains) || array.Any(this.SecondFilterTextContains))
            {
                MessageBox.Show("One or more of the placeholders for filter \"" + this.GetDescription() + "\"," + "\r\n" + "are not correctly formatted." + Environment.NewLine + Environment.NewLine + LocalizedStrings.GetMessageSpecialPlaceholdersNotSupported(), "Placeholders Format is Not Correct", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ProfileStore.Instance.GetSettings().MessageDisplayedPlaceholdersNotSupported = true;
                ProfileStore.Instance.GetSettings().Save();
                return false;
            }
        }

        return true;
    }

    private void OnEdited()
    {
       // The sender is this control and never the child editor that changed.
       Changed?.Invoke(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the children in rows 0 to 2 of the table, applies localized resources, and gives the
    /// page editor a default range: no exclusion, all pages, and source and exclusion restrictions
    /// both running from page 1 to page 1 counted from the beginning, with empty text filters.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager k = new System.ComponentModel.ComponentResourceManager(typeof(UserControl_EmailFilter));
        PDFShared.Classes.PageRangeRestriction d = new PDFShared.Classes.PageRangeRestriction();
        PDFShared.Classes.PageRangeRestriction.Restriction e = new PDFShared.Classes.PageRangeRestriction.Restriction();
        PDFShared.Classes._Data.DataIndex f = new PDFShared.Classes._Data.DataIndex();
        PDFShared.Classes._Data.DataIndex g = new PDFShared.Classes._Data.DataIndex();
        PDFShared.Classes.PageRangeRestriction.Restriction h = new PDFShared.Classes.PageRangeRestriction.Restriction();
        PDFShared.Classes._Data.DataIndex i = new PDFShared.Classes._Data.DataIndex();
        PDFShared.Classes._Data.DataIndex j = new PDFShared.Classes._Data.DataIndex();
        this.groupBox1 = new GroupBox();
        this.mainLayout = new TableLayoutPanel();
        this.userControl_Desc_From = new UserControl_Description();
        this.userControl_Desc_Subject = new UserControl_Description();
        this.userControl_PageRange = new PageRangeEditor();
        this.groupBox1.SuspendLayout();
        this.mainLayout.SuspendLayout();
        base.SuspendLayout();
        k.ApplyResources(this.groupBox1, "groupBox1");
        this.groupBox1.Controls.Add(this.mainLayout);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.TabStop = false;
        k.ApplyResources(this.mainLayout, "tableLayoutPanel1");
        this.mainLayout.Controls.Add(this.userControl_Desc_From, 0, 0);
        this.mainLayout.Controls.Add(this.userControl_Desc_Subject, 0, 1);
        this.mainLayout.Controls.Add(this.userControl_PageRange, 0, 2);
        this.mainLayout.Name = "tableLayoutPanel1";
        k.ApplyResources(this.userControl_Desc_From, "userControl_Desc_From");
        this.userControl_Desc_From.Template = string.Empty;
        this.userControl_Desc_From.Name = "userControl_Desc_From";
        this.userControl_Desc_From.ContentChanged = null;
        k.ApplyResources(this.userControl_Desc_Subject, "userControl_Desc_Subject");
        this.userControl_Desc_Subject.Template = string.Empty;
        this.userControl_Desc_Subject.Name = "userControl_Desc_Subject";
        this.userControl_Desc_Subject.ContentChanged = null;
        k.ApplyResources(this.userControl_PageRange, "userControl_PageRange");
        this.userControl_PageRange.Name = "userControl_PageRange";
        d.Exclusion = PDFShared.Classes.PageRangeRestriction.PageExclusions.None;
        f.Number = 1;
        f.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
        f.UseOccurrence = true;
        e.FromPage = f;
        e.TextNotToContain = string.Empty;
        e.TextToContain = string.Empty;
        g.Number = 1;
        g.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
        g.UseOccurrence = true;
        e.ToPage = g;
        d.ExclusionRestriction = e;
        d.PageSource = PDFShared.Classes.PageRangeRestriction.PageSources.AllPages;
        i.Number = 1;
        i.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
        i.UseOccurrence = true;
        h.FromPage = i;
        h.TextNotToContain = string.Empty;
        h.TextToContain = string.Empty;
        j.Number = 1;
        j.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
        j.UseOccurrence = true;
        h.ToPage = j;
        d.SourceRestriction = h;
        this.userControl_PageRange.PageRange = d;
        k.ApplyResources(this, "$this");
        base.AutoScaleMode = AutoScaleMode.Font;
        base.Controls.Add(this.groupBox1);
        this.DoubleBuffered = true;
        base.Name = "UserControl_EmailFilter";
        base.Load += new EventHandler(this.UserControl_EmailFilter_Load);
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.mainLayout.ResumeLayout(false);
        this.mainLayout.PerformLayout();
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    /// <summary>
    /// All three child handlers forward to OnEdited, so a Changed listener cannot tell which part
    /// was edited.
    /// </summary>
    private void userControl_Desc_From_ContentChanged(object sender, EventArgs e)
    {
        this.OnEdited();
    }

    private void userControl_Desc_Subject_ContentChanged(object sender, EventArgs e)
    {
        this.OnEdited();
    }

    private void userControl_PageRange_RangeChanged(object sender, EventArgs e)
    {
        this.OnEdited();
    }

    /// <summary>
    /// Method-group predicate used with Any over the placeholder array in ValidatePlaceholders.
    /// </summary>
    private bool FirstFilterTextContains(string placeholder)
    {
        return this.FirstFilterText.Contains(placeholder);
    }

    private bool SecondFilterTextContains(string placeholder)
    {
        return this.SecondFilterText.Contains(placeholder);
    }
}
