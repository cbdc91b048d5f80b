using System.Windows.Forms;
using PDFShared.Classes._Options;

/// <summary>
/// Logging settings for options.
/// </summary>
public sealed partial class LogSettingsPanel : UserControl, IOptionsPanel {
    /// <summary>
    /// Initializes a new instance of the <see cref="LogSettingsPanel"/> class.
    /// </summary>
    public LogSettingsPanel() {
        InitializeComponent();
    }

    /// <summary>
    /// stores current options.
    /// </summary>
    /// <param name="_act">current options</param>
    public void Save(Options _act) {
        // The cast cannot overflow, because the controls cap both values at 1000000 or less.
        _act.Log.RetentionPeriod = (int)retentionPeriodNumeric.Value;
        _act.Log.MaxNumberOfLogEntriesDisplayed = (int)maxLogEntriesNumeric.Value;
        _act.Log.ShowCurrentFileName = showCurrentFileNameCheckBox.Checked;
    }

    /// <summary>
    /// checks whether the options displayed are valid.
    /// </summary>
    /// <returns>always true</returns>
    public bool IsValid() {
        return true;
    }

    /// <summary>
    /// refresh options displayed.
    /// </summary>
    /// <param name="_options">options to be dislayed</param>
    public void Load(Options _options) {
        // Setting Value outside the designer range of 30 to 1000 days throws
        // ArgumentOutOfRangeException, so a stored retention period must already lie in that
        // range.
        retentionPeriodNumeric.Value = _options.Log.RetentionPeriod;
        // Same rule for the 1000 to 1000000 range; the step of 1000 only applies to the arrows, so
        // a typed value like 1500 is kept.
        maxLogEntriesNumeric.Value = _options.Log.MaxNumberOfLogEntriesDisplayed;
        showCurrentFileNameCheckBox.Checked = _options.Log.ShowCurrentFileName;
    }
}
