/*
 * Edits an attachment-name filter stored on an AttachmentManager as a plain text and a DNC text,
 * using the embedded ContainsFilterEditor. LoadFrom copies the manager's two values into the
 * editor, and SaveTo writes them back. Edits in the editor are forwarded as this control's own
 * ValueChanged, but only after Load has attached the handler and while no load is running.
 * GetGroupBox exposes the designer's group box for IGroupBoxSource.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalvoNix.Interfaces;

namespace ZalvoNix.Decision_Content.Custom_Attachments;

public sealed partial class AttachmentNameControl : UserControl , IGroupBoxSource
{
    public AttachmentNameControl()
    {
        InitializeComponent();
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler ValueChanged { get; set; }
    //##################################################################################################################
    private void AttachmentNameControl_Load(object sender, EventArgs e)
    {
        // At design time no handler is attached, so editor changes there never reach ValueChanged.
        if ( DesignMode ) { return; }

        filterEditor.ValueChanged += FilterEditor_ValueChanged;
    }
    //##################################################################################################################
    public void SaveTo( PDFShared.Classes.AttachmentManager manager )
    {
        manager.AttachmentName    = filterEditor.FilterText;
        manager.AttachmentNameDNC = filterEditor.FilterTextDNC;
    }
    //##################################################################################################################
    private bool isLoading = true;
    /// <summary>
    /// isLoading starts as true, so nothing is forwarded until LoadFrom has run once. Here it also
    /// blocks any change events raised while the two texts are set.
    /// </summary>
    public void LoadFrom( PDFShared.Classes.AttachmentManager manager )
    {
        isLoading = true;
        filterEditor.FilterText    = manager.AttachmentName;
        filterEditor.FilterTextDNC    = manager.AttachmentNameDNC;
        isLoading = false;
    }
    //##################################################################################################################
    public bool Validate()
    {
        // There are no checks, so any text, including an empty one, passes.
        return true;
    }
    //##################################################################################################################
    public string ResolveText(string text)
    {
        return text;
    }
    //##################################################################################################################
    private void OnControlChanged(object sender, EventArgs e)
    {
        RaiseValueChanged();
    }
    //##################################################################################################################
    private void RaiseValueChanged()
    {

        // Drops notifications that come from LoadFrom filling the editor, so loading is not
        // reported as a user edit.
        if (!isLoading)
        {
            ValueChanged?.Invoke(this,EventArgs.Empty);
        }
    }
    //##################################################################################################################
    public GroupBox GetGroupBox()
    {
        return groupBox;
    }
    //##################################################################################################################
    private void FilterEditor_ValueChanged(object sender, EventArgs e)
    {
        RaiseValueChanged();
    }
}
