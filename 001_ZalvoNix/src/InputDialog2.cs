/*
 * Shows a modal text-entry dialog prefilled with an initial caption; its label text depends on
 * whether multiline input is requested. GetCaption returns the initial value until OK copies the
 * text box into it, while Cancel leaves it unchanged.
 */
using System;
using System.Windows.Forms;

public sealed partial class InputDialog2 : Form
{
    private string _captionName;

    public InputDialog2(string captionName, bool isMultilined)
    {
        InitializeComponent();
        // Replaces the designer font with the system message-box font.
        this.Font = new System.Drawing.Font(System.Drawing.SystemFonts.MessageBoxFont, System.Drawing.FontStyle.Regular);

        this._valueTextBox.Text = captionName;
        this.SetCaptionName(captionName);

        if (isMultilined)
            this._textBoxLabel.Text = StringTable.Get(25354254);
        else
            this._textBoxLabel.Text = StringTable.Get(25354242);
    }


    #region public methods

    public string GetCaption()
    {
        return this._captionName;
    }

    #endregion

    #region private methods

    private void SetCaptionName(string captionName)
    {
        this._captionName = captionName;
    }

    #endregion


    #region events

    private void _okButton_Click(object sender, EventArgs e)
    {
        // Only OK stores the edited text.
        this.SetCaptionName(this._valueTextBox.Text);
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    private void _cancelButton_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
        this.Close();
    }

    #endregion
}
