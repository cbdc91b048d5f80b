public partial class AttachmentEditorControl
{
    /// <summary>
    /// Holds one delegate rather than an event, so SetAttachmentChanged replaces any handler
    /// already stored.
    /// </summary>
    private System.EventHandler attachmentChanged;

    public AttachmentEditorControl()
    {
        InitializeComponent();
    }

    public System.EventHandler GetAttachmentChanged()
    {
        return attachmentChanged;
    }

    public void SetAttachmentChanged(System.EventHandler handler)
    {
        attachmentChanged = handler;
    }

    private void AttachmentEditorControl_Load(object sender, System.EventArgs e)
    {
        if (DesignMode)
        {
            return;
        }

        // Skipped in design mode. Combines this control's handler with whatever delegate the
        // filter box already holds, so its text changes are passed on through OnAttachmentChanged.
        this.textFilterBox.SetAttachmentChanged(this.textFilterBox.GetAttachmentChanged() + new System.EventHandler(this.TextFilterBox_AttachmentChanged));
    }

    public void ExportAttachment(PDFShared.Classes.AttachmentManager attachment)
    {
        attachment.AttachmentName = this.textFilterBox.GetContainsText();
        attachment.AttachmentNameDNC = this.textFilterBox.GetNotContainsText();
    }

    /// <summary>
    /// Starts true, so changes made before the first ImportAttachment are not passed on.
    /// </summary>
    private bool isLoading = true;

    public void ImportAttachment(PDFShared.Classes.AttachmentManager attachment)
    {
        // Keeps the two setters from raising AttachmentChanged. If either setter throws, the flag
        // stays true and later changes stay silent.
        this.isLoading = true;

        this.textFilterBox.SetContainsText(attachment.AttachmentName);
        this.textFilterBox.SetNotContainsText(attachment.AttachmentNameDNC);

        this.isLoading = false;
    }

    public bool Validate()
    {
        // Accepts every state of the control.
        return true;
    }


    public string NormalizeText(string text)
    {
        // Returns the input unchanged, null included.
        return text;
    }



    private void Control_Changed(object sender, System.EventArgs e)
    {
        this.OnAttachmentChanged();
    }

    private void TextFilterBox_AttachmentChanged(object sender, System.EventArgs e)
    {
        this.OnAttachmentChanged();
    }

    private void OnAttachmentChanged()
    {
        if (this.isLoading == true)
        {
            return;
        }

        // Reads the stored delegate once and invokes it only when non-null.
        System.EventHandler handler = GetAttachmentChanged();
        if (handler != null)
        {
            handler(this, System.EventArgs.Empty);
        }
    }



}
