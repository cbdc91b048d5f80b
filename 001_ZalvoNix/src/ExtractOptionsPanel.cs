/*
 * A WinForms panel for editing extraction output settings: file format, checked rules, CSV
 * delimiter, header and single-file flags, text encoding and code page. LoadOptions copies an
 * ExtractManager's values into the controls, and SaveOptions copies them back, with
 * ValidateOptions meant to run before saving. Format and collective-file changes are passed to
 * handlers stored through the Set methods. The _SuppressEvents flag starts true and is cleared
 * only at the end of LoadOptions, so no change is forwarded until the first load has finished.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;

/// <summary>
/// File format UI
/// </summary>
public sealed class ExtractOptionsPanel : UserControl
{
    #region Control events
    /// <summary>
    /// Event changed format event
    /// </summary>
    EventHandler _FormatChangedEvent;

    /// <summary>
    /// Collective file option changed event
    /// </summary>
    EventHandler _CollectiveFileChangedEvent;

    /// <summary>
    /// Get changed format event handler
    /// </summary>
    /// <returns></returns>
    public EventHandler GetFileFormatChanged()
    {
        return _FormatChangedEvent;
    }

    /// <summary>
    /// Set changed format event handler
    /// </summary>
    /// <param name="value"></param>
    public void SetFileFormatChanged( EventHandler value )
    {
        // Replaces any handler stored before instead of adding to it, and passing null stops
        // format change notifications.
        _FormatChangedEvent = value;
    }

    /// <summary>
    /// Get collective file option changed event handler
    /// </summary>
    /// <returns></returns>
    public EventHandler GetCollectiveFileChanged()
    {
        return _CollectiveFileChangedEvent;
    }

    /// <summary>
    /// Set collective file option changed event handler
    /// </summary>
    /// <param name="value"></param>
    public void SetCollectiveFileChanged( EventHandler value )
    {
        _CollectiveFileChangedEvent = value;
    }
    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="ExtractOptionsPanel" /> class.
    /// </summary>
    public ExtractOptionsPanel()
    {
        InitializeComponent();

        if (!DesignMode)
        {
            // Marking wheel events handled stops the mouse wheel from changing a combo's
            // selection, so scrolling over the panel cannot silently change a setting.
            this._FormatCombo.MouseWheel += (s, e) => ((HandledMouseEventArgs)e).Handled = true;
            this._EncodingCombo.MouseWheel += (s, e) => ((HandledMouseEventArgs)e).Handled = true;
            this._CodepageCombo.MouseWheel += (s, e) => ((HandledMouseEventArgs)e).Handled = true;

            // The combos must be bound here, before LoadOptions sets SelectedValue, because
            // SelectedValue can only select values that exist in the bound items.
            this.LoadListItems();
        }
    }

    /// <summary>
    /// Save input data
    /// </summary>
    /// <returns></returns>
    public void SaveOptions( ExtractManager exmgr )
    {
        // Each cast unboxes the combo's SelectedValue, so every combo needs a selected item; a
        // null value cannot be unboxed to an enum or int.
        exmgr.FileFormat           = (ExtractManager.FileFormats)_FormatCombo.SelectedValue;
        exmgr.CheckedRuleInfos     = this._RulesList1.GetCheckedRuleInfos();
        exmgr.CSVDelimiter         = this._DelimTextBox.Text;
        exmgr.CSVColumnHeader      = this._ColHeaderCheckbox.Checked;
        exmgr.CSVCollectiveFile    = this._CollectiveResultCheckbox.Checked;
        exmgr.EncodingType         = (ExtractManager.EncodingTypes)this._EncodingCombo.SelectedValue;
        // The code page is saved even when the encoding is not OTHER and its combo is hidden.
        exmgr.Codepage             = (int)this._CodepageCombo.SelectedValue;
    }

    /// <summary>
    /// Load saved data
    /// </summary>
    public void LoadOptions( ExtractManager exmgr, DataExtractionRules drs )
    {
        // Setting the controls below raises their change events, and this flag keeps those events
        // from reaching the outside handlers.
        this._SuppressEvents = true; // don't raise change event when init

        // This assignment still runs FormatCombo_SelectedIndexChanged, which shows or hides the
        // CSV section to match the loaded format.
        this._FormatCombo.SelectedValue             = exmgr.FileFormat;
        this._RulesList1.LoadOptions( exmgr.CheckedRuleInfos, drs );
        this._DelimTextBox.Text                     = exmgr.CSVDelimiter;
        this._ColHeaderCheckbox.Checked             = exmgr.CSVColumnHeader;
        this._CollectiveResultCheckbox.Checked      = exmgr.CSVCollectiveFile;
        this._EncodingCombo.SelectedValue           = exmgr.EncodingType;
        // A stored code page of 0 means none was chosen, so the first code page from
        // Encoding.GetEncodings is used, which is also the first combo item; a stored 65001
        // selects that entry if it is listed.
        this._CodepageCombo.SelectedValue           = exmgr.Codepage is 0 ? Encoding.GetEncodings().First().CodePage : exmgr.Codepage;

        // From here on, user edits to the format and collective-file option are forwarded to the
        // handlers.
        this._SuppressEvents = false;
    }

    /// <summary>
    /// Check if the panel input values are valid
    /// </summary>
    public bool ValidateOptions()
    {
        var isvalid = true;
        if (isvalid)
        {
            // Only CSV needs a delimiter, and a delimiter made only of spaces still passes because
            // only null or empty text is rejected.
            if ((ExtractManager.FileFormats)this._FormatCombo.SelectedValue is ExtractManager.FileFormats.CSV && String.IsNullOrEmpty( this._DelimTextBox.Text ))
            {
                isvalid = false;
                // The user is told why, and false is returned, so the caller should not go on to
                // SaveOptions.
                MessageBox.Show(ResourceStrings.GetEmptyDelimiterMessage(), ResourceStrings.GetInformationCaption(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        return isvalid;
    }

    /// <summary>
    /// Check if results are written to one collective file
    /// </summary>
    /// <returns></returns>
    public bool IsCollectiveFile()
        => this._CollectiveResultCheckbox.Checked;

    /// <summary>
    /// Returns the given value unchanged
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public string Identity( string value )
    {
        return value;
    }

    /// <summary>
    /// Load list items
    /// </summary>
    void LoadListItems()
    {
        this._FormatCombo.DisplayMember = "Text";
        this._FormatCombo.ValueMember   = "Value";
        // DisplayMember and ValueMember name the anonymous type's Text and Value properties, so
        // renaming either property breaks the binding.
        this._FormatCombo.DataSource    = Enum.GetValues( typeof( ExtractManager.FileFormats ) ).Cast<ExtractManager.FileFormats>().Select( x => new { Value = x, Text = ExtractManager.GetFileFormatDescription( x ) } ).ToList();

        this._EncodingCombo.DisplayMember = "Text";
        this._EncodingCombo.ValueMember   = "Value";
        // The cast to EncodingUtils.EncodingTypes depends on the two enums having matching
        // underlying values.
        this._EncodingCombo.DataSource    = Enum.GetValues( typeof( ExtractManager.EncodingTypes ) ).Cast<ExtractManager.EncodingTypes>().Select( x => new { Value = x, Text = EncodingUtils.GetEncodingDescription( (EncodingUtils.EncodingTypes)x ) } ).ToList();

        this._CodepageCombo.DisplayMember = "Text";
        this._CodepageCombo.ValueMember   = "Value";
        // Each entry shows the code page number, then a resource string, then the encoding's
        // display name, and its value is the numeric code page.
        this._CodepageCombo.DataSource    = Encoding.GetEncodings().Select( x => new { Value = x.CodePage, Text = x.CodePage.ToString()+ResourceStrings2.Lookup(-734790108) + x.DisplayName  } ).ToList();
    }

    /// <summary>
    /// Format combo box selection changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void FormatCombo_SelectedIndexChanged( object sender, EventArgs e )
    {
        // The CSV-only controls are shown only for CSV, and this runs even while events are
        // suppressed, so the layout always matches the selection.
        this._SetTableLayout.Visible = (ExtractManager.FileFormats)this._FormatCombo.SelectedValue is ExtractManager.FileFormats.CSV;

        if (!_SuppressEvents) this.GetFileFormatChanged()?.Invoke( this, EventArgs.Empty );
    }

    /// <summary>
    /// Encoding combo box selection changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void EncodingCombo_SelectedIndexChanged( object sender, EventArgs e )
    {
        // The code page choice is shown only when the encoding is OTHER.
        this._CodepageLabel.Visible = this._CodepageCombo.Visible = (ExtractManager.EncodingTypes)this._EncodingCombo.SelectedValue is ExtractManager.EncodingTypes.OTHER;
    }

    /// <summary>
    /// Collective result checkbox checked change event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void CollectiveResultCheckbox_CheckedChanged( object sender, EventArgs e )
    {
        // As with the format, this is forwarded only after LoadOptions has finished.
        if (!_SuppressEvents) this.GetCollectiveFileChanged()?.Invoke( this, EventArgs.Empty );
    }

    /// <summary>
    /// On dispose method
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // components stays null unless the designer adds components to it, hence the check.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractOptionsPanel));
        this._CSVSettingsGroup = new System.Windows.Forms.GroupBox();
        this._TableLayout = new System.Windows.Forms.TableLayoutPanel();
        this._FormatCombo = new System.Windows.Forms.ComboBox();
        this._FormatLabel = new System.Windows.Forms.Label();
        this._CodepageCombo = new System.Windows.Forms.ComboBox();
        this._RulesLabel = new System.Windows.Forms.Label();
        this._SetTableLayout = new System.Windows.Forms.TableLayoutPanel();
        this._CollectiveResultCheckbox = new System.Windows.Forms.CheckBox();
        this._DelimLabel = new System.Windows.Forms.Label();
        this._DelimTextBox = new System.Windows.Forms.TextBox();
        this._ColHeaderCheckbox = new System.Windows.Forms.CheckBox();
        this._EncodingLabel = new System.Windows.Forms.Label();
        this._EncodingCombo = new System.Windows.Forms.ComboBox();
        this._CodepageLabel = new System.Windows.Forms.Label();
        this._RulesList1 = new CheckedRuleListView();
        this._CSVSettingsGroup.SuspendLayout();
        this._TableLayout.SuspendLayout();
        this._SetTableLayout.SuspendLayout();
        this.SuspendLayout();
        // 
        // _CSVSettingsGroup
        // 
        resources.ApplyResources(this._CSVSettingsGroup, "_CSVSettingsGroup");
        this._CSVSettingsGroup.Controls.Add(this._TableLayout);
        this._CSVSettingsGroup.ForeColor = System.Drawing.Color.Gray;
        this._CSVSettingsGroup.Name = "_CSVSettingsGroup";
        this._CSVSettingsGroup.TabStop = false;
        // 
        // _TableLayout
        // 
        resources.ApplyResources(this._TableLayout, "_TableLayout");
        this._TableLayout.Controls.Add(this._FormatCombo, 0, 1);
        this._TableLayout.Controls.Add(this._FormatLabel, 0, 0);
        this._TableLayout.Controls.Add(this._CodepageCombo, 0, 8);
        this._TableLayout.Controls.Add(this._RulesLabel, 0, 2);
        this._TableLayout.Controls.Add(this._SetTableLayout, 0, 4);
        this._TableLayout.Controls.Add(this._EncodingLabel, 0, 5);
        this._TableLayout.Controls.Add(this._EncodingCombo, 0, 6);
        this._TableLayout.Controls.Add(this._CodepageLabel, 0, 7);
        this._TableLayout.Controls.Add(this._RulesList1, 0, 3);
        this._TableLayout.ForeColor = System.Drawing.SystemColors.ControlText;
        this._TableLayout.Name = "_TableLayout";
        // 
        // _FormatCombo
        // 
        this._FormatCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this._FormatCombo.FormattingEnabled = true;
        resources.ApplyResources(this._FormatCombo, "_FormatCombo");
        this._FormatCombo.Name = "_FormatCombo";
        this._FormatCombo.SelectedIndexChanged += new System.EventHandler(this.FormatCombo_SelectedIndexChanged);
        // 
        // _FormatLabel
        // 
        resources.ApplyResources(this._FormatLabel, "_FormatLabel");
        this._FormatLabel.Name = "_FormatLabel";
        // 
        // _CodepageCombo
        // 
        this._CodepageCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this._CodepageCombo.FormattingEnabled = true;
        resources.ApplyResources(this._CodepageCombo, "_CodepageCombo");
        this._CodepageCombo.Name = "_CodepageCombo";
        // 
        // _RulesLabel
        // 
        resources.ApplyResources(this._RulesLabel, "_RulesLabel");
        this._RulesLabel.Name = "_RulesLabel";
        // 
        // _SetTableLayout
        // 
        resources.ApplyResources(this._SetTableLayout, "_SetTableLayout");
        this._SetTableLayout.Controls.Add(this._CollectiveResultCheckbox, 0, 3);
        this._SetTableLayout.Controls.Add(this._DelimLabel, 0, 0);
        this._SetTableLayout.Controls.Add(this._DelimTextBox, 0, 1);
        this._SetTableLayout.Controls.Add(this._ColHeaderCheckbox, 0, 2);
        this._SetTableLayout.Name = "_SetTableLayout";
        // 
        // _CollectiveResultCheckbox
        // 
        resources.ApplyResources(this._CollectiveResultCheckbox, "_CollectiveResultCheckbox");
        this._CollectiveResultCheckbox.Name = "_CollectiveResultCheckbox";
        this._CollectiveResultCheckbox.UseVisualStyleBackColor = true;
        this._CollectiveResultCheckbox.CheckedChanged += new System.EventHandler(this.CollectiveResultCheckbox_CheckedChanged);
        // 
        // _DelimLabel
        // 
        resources.ApplyResources(this._DelimLabel, "_DelimLabel");
        this._DelimLabel.Name = "_DelimLabel";
        // 
        // _DelimTextBox
        // 
        resources.ApplyResources(this._DelimTextBox, "_DelimTextBox");
        this._DelimTextBox.Name = "_DelimTextBox";
        // 
        // _ColHeaderCheckbox
        // 
        resources.ApplyResources(this._ColHeaderCheckbox, "_ColHeaderCheckbox");
        this._ColHeaderCheckbox.Name = "_ColHeaderCheckbox";
        this._ColHeaderCheckbox.UseVisualStyleBackColor = true;
        // 
        // _EncodingLabel
        // 
        resources.ApplyResources(this._EncodingLabel, "_EncodingLabel");
        this._EncodingLabel.Name = "_EncodingLabel";
        // 
        // _EncodingCombo
        // 
        this._EncodingCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this._EncodingCombo.FormattingEnabled = true;
        resources.ApplyResources(this._EncodingCombo, "_EncodingCombo");
        this._EncodingCombo.Name = "_EncodingCombo";
        this._EncodingCombo.SelectedIndexChanged += new System.EventHandler(this.EncodingCombo_SelectedIndexChanged);
        // 
        // _CodepageLabel
        // 
        resources.ApplyResources(this._CodepageLabel, "_CodepageLabel");
        this._CodepageLabel.Name = "_CodepageLabel";
        // 
        // _RulesList1
        // 
        resources.ApplyResources(this._RulesList1, "_RulesList1");
        this._RulesList1.BackColor = System.Drawing.SystemColors.Window;
        this._RulesList1.Name = "_RulesList1";
        // 
        // ExtractOptionsPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this._CSVSettingsGroup);
        this.DoubleBuffered = true;
        this.Name = "ExtractOptionsPanel";
        this._CSVSettingsGroup.ResumeLayout(false);
        this._CSVSettingsGroup.PerformLayout();
        this._TableLayout.ResumeLayout(false);
        this._TableLayout.PerformLayout();
        this._SetTableLayout.ResumeLayout(false);
        this._SetTableLayout.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
    private System.Windows.Forms.GroupBox _CSVSettingsGroup;
    private System.Windows.Forms.TableLayoutPanel _TableLayout;
    private System.Windows.Forms.ComboBox _FormatCombo;
    private System.Windows.Forms.Label _FormatLabel;
    private System.Windows.Forms.ComboBox _CodepageCombo;
    private System.Windows.Forms.Label _CodepageLabel;
    private System.Windows.Forms.TableLayoutPanel _SetTableLayout;
    private System.Windows.Forms.CheckBox _CollectiveResultCheckbox;
    private System.Windows.Forms.Label _DelimLabel;
    private System.Windows.Forms.TextBox _DelimTextBox;
    private System.Windows.Forms.CheckBox _ColHeaderCheckbox;
    private System.Windows.Forms.Label _EncodingLabel;
    private System.Windows.Forms.ComboBox _EncodingCombo;
    private CheckedRuleListView _RulesList1;
    private System.Windows.Forms.Label _RulesLabel;
    /// <summary>
    /// Starts true so that the events raised while the constructor binds the combos are not
    /// forwarded.
    /// </summary>
    bool _SuppressEvents = true;
}
