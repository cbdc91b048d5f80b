/*
 * Holds the fields of a control that edits one rule's extraction filter; the data type, fixed at
 * construction, decides which editor controls get created.
 */
using System.Windows.Forms;
using PDFShared.Classes._Data;

public sealed partial class FilterEditorControl : UserControl {
    private readonly int ruleId;
    private readonly string title;
    private readonly DataType.Types dataType;
    private GroupBox groupBox;
    private TableLayoutPanel layoutPanel;
    private ComboBox stateComboBox;
    /// <summary>
    /// Set only for text types; the date or number controls below stay null for those.
    /// </summary>
    private FilterValueControl containsControl;
    private FilterValueControl doesNotContainControl;
    private ComboBox dateOperatorComboBox;
    private DateTimePicker dateFromPicker, dateToPicker;
    private Label dateAndLabel;
    private NumericUpDown periodValueUpDown;
    private ComboBox periodComboBox;
    private ComboBox numberOperatorComboBox;
    private NumericUpDown numberValue1UpDown, numberValue2UpDown;
    private Label numberAndLabel;
}
