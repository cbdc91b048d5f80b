/*
 * Combines two TemplateEditor children inside a titled group box: one holds text a match must
 * contain, the other text it must not contain. Their templates and captions are exposed as
 * properties. Once the control has loaded outside the designer, an edit in either child is
 * forwarded through the single ContentChanged delegate. ValidatePlaceholders checks both templates
 * together and shows an information box naming this filter's title when it rejects them.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed partial class ContainsFilterEditor : UserControl
{
    private EventHandler contentChanged;
    private System.ComponentModel.IContainer components;
    private GroupBox groupBox;
    private Panel panel;
    private TemplateEditor doesNotContainEditor;
    private TemplateEditor containsEditor;

    public ContainsFilterEditor()
    {
        InitializeComponent();
    }


    /// <summary>
    /// Hidden from the designer and its serializer, so it is only set in code; assigning it
    /// replaces any earlier handler instead of adding to it.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler ContentChanged
    {
        get => contentChanged;
        set => contentChanged = value;
    }


    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string ContainsTemplate
    {
        get => containsEditor.Template;
        set => containsEditor.Template = value;
    }


    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string DoesNotContainTemplate
    {
        get => doesNotContainEditor.Template;
        set => doesNotContainEditor.Template = value;
    }

    public string GetDescription()
    {
        return groupBox.Text;
    }

    /// <summary>
    /// Write-only: it sets the group box title, which GetDescription reads back and
    /// ValidatePlaceholders puts into its messages.
    /// </summary>
    [Localizable(true)]
    public string FilterDescription
    {
        set => groupBox.Text = value;
    }

    public string GetContainsDescription()
    {
        return containsEditor.GetDescription();
    }


    [Localizable(true)]
    public string FilterDescriptionC
    {
        set => containsEditor.FilterDescription = value;
    }

    public string GetDoesNotContainDescription()
    {
        return doesNotContainEditor.GetDescription();
    }


    [Localizable(true)]
    public string FilterDescriptionDNC
    {
        set => doesNotContainEditor.FilterDescription = value;
    }

    private void FilterEditor_Load(object sender, EventArgs e)
    {
        // Skipped in the designer, so child edits there raise nothing; outside it both children
        // feed the same OnContentChanged, so a listener cannot tell which template changed.
        if (DesignMode)
            return;
        containsEditor.ContentChanged += ContainsEditor_ContentChanged;
        doesNotContainEditor.ContentChanged += DoesNotContainEditor_ContentChanged;
    }

    public void SetDescriptions(string containsDescription, string doesNotContainDescription)
    {
        containsEditor.FilterDescription = containsDescription;
        doesNotContainEditor.FilterDescription = doesNotContainDescription;
    }

    public bool ValidatePlaceholders(bool extendedPlaceholders)
    {
        // First rule: both templates must pass Filter's placeholder check; the || stops early, so
        // DoesNotContainTemplate is not checked once ContainsTemplate has failed.
        if (!Filter.GetContainsValidPlaceHolders(ContainsTemplate, extendedPlaceholders) || !Filter.GetContainsValidPlaceHolders(DoesNotContainTemplate, extendedPlaceholders))
        {
            MessageBox.Show(EncodedStrings.Get(25178780) + GetDescription() + EncodedStrings.Get(25178765) + Environment.NewLine + Environment.NewLine + LocalizedStrings.GetInvalidPlaceholdersMessage(), EncodedStrings.Get(25299535), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        string[] texts = { EncodedStrings.Get(25178680), EncodedStrings.Get(25302848) };
        // The second rule applies only while the saved setting says the notice has not been shown.
        // If either template holds either of the two texts, the message is shown, the flag is set
        // and saved, and false is returned. After that the check is skipped, so a later call with
        // the same templates returns true.
        if (!ProfileStore.Instance.GetSettings().MessageDisplayedPlaceholdersNotSupported)
        {
            if (texts.Any(ContainsTemplateHas) || texts.Any(DoesNotContainTemplateHas))
            {
                MessageBox.Show(EncodedStrings.Get(25178780) + GetDescription() + EncodedStrings.Get(25178765) + Environment.NewLine + Environment.NewLine + LocalizedStrings.GetPlaceholdersNotSupportedMessage(), EncodedStrings.Get(25299535), MessageBoxButtons.OK, MessageBoxIcon.Information);
                ProfileStore.Instance.GetSettings().MessageDisplayedPlaceholdersNotSupported = true;
                ProfileStore.Instance.GetSettings().Save();
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Null-conditional, so nothing happens when no handler has been assigned.
    /// </summary>
    private void OnContentChanged()
    {
        ContentChanged?.Invoke(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContainsFilterEditor));
        groupBox = new GroupBox();
        panel = new Panel();
        doesNotContainEditor = new TemplateEditor();
        containsEditor = new TemplateEditor();
        groupBox.SuspendLayout();
        panel.SuspendLayout();
        SuspendLayout();
        // 
        // groupBox
        // 
        groupBox.Controls.Add(panel);
        resources.ApplyResources(groupBox, EncodedStrings.Get(25368988));
        groupBox.Name = EncodedStrings.Get(25368988);
        groupBox.TabStop = false;
        // 
        // panel
        // 
        resources.ApplyResources(panel, EncodedStrings.Get(25368975));
        panel.Controls.Add(doesNotContainEditor);
        panel.Controls.Add(containsEditor);
        panel.Name = EncodedStrings.Get(25368975);
        // 
        // doesNotContainEditor
        // 
        resources.ApplyResources(doesNotContainEditor, EncodedStrings.Get(25178672));
        doesNotContainEditor.Template = string.Empty;
        doesNotContainEditor.Name = EncodedStrings.Get(25178672);
        // 
        // containsEditor
        // 
        resources.ApplyResources(containsEditor, EncodedStrings.Get(25178649));
        containsEditor.Template = string.Empty;
        containsEditor.Name = EncodedStrings.Get(25178649);
        // 
        // FilterEditor
        // 
        resources.ApplyResources(this, EncodedStrings.Get(25354493));
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(groupBox);
        DoubleBuffered = true;
        Name = EncodedStrings.Get(25178632);
        Load += FilterEditor_Load;
        groupBox.ResumeLayout(false);
        panel.ResumeLayout(false);
        ResumeLayout(false);
    }

    private void ContainsEditor_ContentChanged(object sender, EventArgs e)
    {
        OnContentChanged();
    }

    private void DoesNotContainEditor_ContentChanged(object sender, EventArgs e)
    {
        OnContentChanged();
    }

    /// <summary>
    /// Gets a value indicating whether the template that must be contained holds the specified text.
    /// </summary>
    /// <param name="text">Text to look for.</param>
    /// <returns>A value indicating whether the template holds the specified text.</returns>
    private bool ContainsTemplateHas(string text)
    {
        return ContainsTemplate.Contains(text);
    }


    /// <summary>
    /// Gets a value indicating whether the template that must not be contained holds the specified text.
    /// </summary>
    /// <param name="text">Text to look for.</param>
    /// <returns>A value indicating whether the template holds the specified text.</returns>
    private bool DoesNotContainTemplateHas(string text)
    {
        return DoesNotContainTemplate.Contains(text);
    }
}
