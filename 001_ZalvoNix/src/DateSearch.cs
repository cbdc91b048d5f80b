using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

/// <summary>
/// Interation logic for control used during date data type.
/// </summary>
public sealed partial class DateSearch : UserControl, IRuleControl
{
  #region Variables.


  /// <summary>
  /// Handler called when the property was changed.
  /// </summary>
  private EventHandler m_oDataChangedHandler;

  /// <summary>
  /// Determines if extracted date is verified.
  /// </summary>
  private bool m_bIsVerified = false;

  /// <summary>
  /// Determines if data is being loaded into controls.
  /// </summary>
  private bool ItemLoading = true;

  /// <summary>
  /// Stores just extracted text.
  /// </summary>
  private string m_strJustExtractedText = string.Empty;

  /// <summary>
  /// Used to get proper data type.
  /// </summary>
  private DataType m_oDataType = new DataType { Type = DataType.Types.StringSearch };

  /// <summary>
  /// Stores last verified date value.
  /// </summary>
  private DateTime m_dtVerifiedDate = DateTime.MinValue;

  /// <summary>
  /// Current data extraction rule.
  /// </summary>
  private DataExtractionRule DER = new DataExtractionRule();
  #endregion Variables.


  public DateSearch( )
  {
    // Creates the child controls and wires their events. ItemLoading is already true, so events
    // raised here are ignored.
    Initialize( );
  }


  #region Methods.


  /// <summary>
  /// Gets the handler called when the property was changed.
  /// </summary>
  /// <returns></returns>
  public EventHandler GetDataChangedHandler( )
  {
    return m_oDataChangedHandler;
  }

  /// <summary>
  /// Sets the handler called when the property was changed.
  /// </summary>
  /// <param name="p_oHandler"></param>
  public void SetDataChangedHandler( EventHandler p_oHandler )
  {
    m_oDataChangedHandler = p_oHandler;
  }

  /// <summary>
  /// Sets verification from current control to an object.
  /// </summary>
  /// <param name="p_oDER"></param>
  public void SetVerifications( DataExtractionRule p_oDER )
  {
    // Set verifications.
    p_oDER.Verifications.DateVerification = GetVerification();
  }

  /// <summary>
  /// Gets date verification object.
  /// </summary>
  /// <returns></returns>
  public VerificationForDataTypeDate GetVerification( )
  {
    // .Date drops any time of day the pickers hold, so the range compares whole days.
    VerificationForDataTypeDate l_oResult = new VerificationForDataTypeDate {
      CheckDateIsBetween = chkDateIsBetween.Checked,
      DateFrom = dtpFrom.Value.Date,
      DateTo = dtpTo.Value.Date
    };

    return l_oResult;
  }

  /// <summary>
  /// Loads data into UI controls.
  /// </summary>
  /// <param name="p_oDER"></param>
  public void AddRule( DataExtractionRule p_oDER )
  {
    DER = p_oDER;
    // Raised before any control is assigned, because setting Checked or Value fires the change
    // handlers, which would re-run verification and notify the owner while the rule is only being
    // loaded.
    ItemLoading = true;

    // Set data controls.
    chkDateIsBetween.Checked = p_oDER.Verifications.DateVerification.CheckDateIsBetween;
    dtpFrom.Value = p_oDER.Verifications.DateVerification.DateFrom;
    dtpTo.Value = p_oDER.Verifications.DateVerification.DateTo;

    // Cleared only after all three controls hold the rule's values, so later user edits are
    // handled.
    ItemLoading = false;
  }

  /// <summary>
  /// Validates if extracted value is free of errors.
  /// </summary>
  /// <param name="p_oDER"></param>
  /// <returns></returns>
  public bool ContainsRule(DataExtractionRule p_oDER)
  {
    return true;
  }

  /// <summary>
  /// Gets a text for a status bar summary.
  /// </summary>
  /// <param name="p_strInitialText"></param>
  /// <returns></returns>
  public string Translate(string p_strInitialText)
  {
    // The three parts are never negative, so the sum is zero only at midnight, and then the
    // date-only format is used; milliseconds are ignored. For example, 14:00:00 gives 14, so the
    // full date and time is shown.
    string l_strVerifiedDate = m_dtVerifiedDate.Hour + m_dtVerifiedDate.Minute + m_dtVerifiedDate.Second == 0 ? m_dtVerifiedDate.ToString(ResourceStrings2.Lookup(-734828114), AppData.OriginalCulture) : m_dtVerifiedDate.ToString(AppData.OriginalCulture);
    if (!m_bIsVerified)
      return p_strInitialText + ResourceStrings2.Lookup(-734810003) + ResourceStrings.DataTypeDate() + ResourceStrings2.Lookup(-734828106) + ResourceStrings.NotVerified();

    return p_strInitialText + ResourceStrings2.Lookup(-734810003) + ResourceStrings.DataTypeDate() + ResourceStrings2.Lookup(-734828106) + ResourceStrings.Verified() + ResourceStrings2.Lookup(-734826470) + l_strVerifiedDate;
  }

  /// <summary>
  /// Loads all data related to the property.
  /// </summary>
  /// <param name="p_strJustExtractedText"></param>
  /// <param name="p_oDER"></param>
  public void ShowUIData(string p_strJustExtractedText, DataExtractionRule p_oDER)
  {
    DER = p_oDER;

    int li_LineHeight = 15;                                                            // line height in just extracted
    using (Graphics g = CreateGraphics())
    {
      SizeF szf = g.MeasureString(ResourceStrings2.Lookup(-734826449), Font);
      li_LineHeight = Convert.ToInt32(szf.Height);
    }

    // Fill controls.
    txtJustExtractedFoundDates.Text = m_strJustExtractedText = p_strJustExtractedText;
    // Two separators are both replaced by a third before splitting, so each counted line ends in
    // the same token. Null counts as empty, which still gives one line.
    int li_txtJEHeight = (p_strJustExtractedText ?? string.Empty).Replace(ResourceStrings2.Lookup(-734826441), ResourceStrings2.Lookup(-734826434)).Replace(ResourceStrings2.Lookup(-734826042), ResourceStrings2.Lookup(-734826434))
      .Split(new string[] { ResourceStrings2.Lookup(-734826434) }, StringSplitOptions.None).Length;
    // The height is line count times measured line height plus 3. For example, 3 lines at 15 px
    // give 48 px.
    txtJustExtractedFoundDates.Height = Math.Max(1, li_txtJEHeight) * li_LineHeight + 3;
    // If the client area is taller than the height minus a scrollbar, room for a horizontal
    // scrollbar plus 3 px is added.
    if (txtJustExtractedFoundDates.ClientSize.Height > txtJustExtractedFoundDates.Height - SystemInformation.HorizontalScrollBarHeight)
      txtJustExtractedFoundDates.Height += SystemInformation.HorizontalScrollBarHeight + 3;
    txtJustExtractedFoundDates.Select(0, (p_strJustExtractedText ?? string.Empty).Length);
    txtJustExtractedFoundDates.SelectionBackColor = Color.FromArgb(0xe8, 0xe8, 0xe8);
    // The whole text is shaded and then the selection is collapsed to the start, so the shading
    // stays and nothing appears selected.
    txtJustExtractedFoundDates.Select(0, 0);

    // Get first or last date from extracted text.
    if (DER.General.DataType.GetHasActiveSearchForDates())
    {
      // When date search is active, only the found date, formatted, is passed on to the verifiers;
      // when no date is found, an empty string is passed. The field keeps the raw text, so a
      // re-run from a change event starts from the original text again.
      if (DateRegexBuilder.Instance.TryGetFirstDateTimeFromText(m_strJustExtractedText, p_oDER, out DateTime p_dtFoundDateTime, out string p_strFoundDateAsString))
      {
        p_strJustExtractedText = p_dtFoundDateTime == p_dtFoundDateTime.Date ? p_dtFoundDateTime.ToString(ResourceStrings2.Lookup(-734828114), AppData.OriginalCulture) : p_dtFoundDateTime.ToString(AppData.OriginalCulture);
      }
      else
      {
        p_strJustExtractedText = string.Empty;
      }
    }

    // This stays MinValue when no date can be read.
    DateTime p_dtExtractedValue = DateTime.MinValue;
    if (new Verifier(DER, p_strJustExtractedText, false).TryGetDate(out p_dtExtractedValue))
    {
      txtExtractedValue.Text = p_dtExtractedValue == p_dtExtractedValue.Date ? p_dtExtractedValue.ToString(ResourceStrings2.Lookup(-734828114), AppData.OriginalCulture) : p_dtExtractedValue.ToString(AppData.OriginalCulture);
    }
    else
    {
      txtExtractedValue.Text = ResourceStrings2.Lookup(-734790143);
    }
    // Determine if empty values are allowed for verification.
    bool l_bIsExtracting = DER.General.DataDetermination.Source == DataDetermination.Sources.FormFieldValue && DER.General.DataDetermination.FormsSettings.AllowEmptyValues;

    // Get verified text.
    DataExtractionRuleVerifications l_oVerifications = new DataExtractionRuleVerifications { DateVerification = GetVerification() };
    Verifier.Verifications l_oVerification = default(Verifier.Verifications);
    // Verification uses the current control values from GetVerification, not the rule's stored
    // verifications, so an unsaved edit to the range is reflected immediately.
    if (new Verifier(DER, p_strJustExtractedText, l_bIsExtracting).GetIsValid(l_oVerifications, m_oDataType, out l_oVerification))
    {
      lblVerificationResult.Text = ResourceStrings.VerificationCorrect();
      lblVerificationResult.ForeColor = Color.Green;
      // Translate reads this value and the flag below, so they must be set together.
      m_dtVerifiedDate = p_dtExtractedValue;
      m_bIsVerified = true;
    }
    else
    {
      lblVerificationResult.Text = l_oVerification == Verifier.Verifications.DateIsBetween ? ResourceStrings.VerificationIncorrect() + ResourceStrings2.Lookup(-734825129) + Verifier.GetVerificationFailureDescription(l_oVerification)
        : ResourceStrings.VerificationIncorrect() + ResourceStrings2.Lookup(-734810003) + Verifier.GetVerificationFailureDescription(l_oVerification) + ResourceStrings2.Lookup(-734809996);
      lblVerificationResult.ForeColor = Color.DarkRed;
      m_dtVerifiedDate = DateTime.MinValue;
      m_bIsVerified = false;
    }
  }
  #endregion Methods.


  #region Form events.

  /// <summary>
  /// Detects when a verification setting changed.
  /// </summary>
  /// <param name="p_oObject"></param>
  /// <param name="p_oArgs"></param>
  private void chkDateIsBetween_CheckedChanged(object p_oObject, EventArgs p_oArgs)
  {
    if (ItemLoading)
      return;

    // The panel is refreshed before the owner is notified, so the owner sees the updated
    // verification state when the handler runs.
    ShowUIData(m_strJustExtractedText, DER);
    GetDataChangedHandler()?.Invoke(this, EventArgs.Empty);
  }

  /// <summary>
  /// Detects when value changed.
  /// </summary>
  /// <param name="p_oObject"></param>
  /// <param name="p_oArgs"></param>
  private void dtpFrom_ValueChanged(object p_oObject, EventArgs p_oArgs)
  {
    // Routed through the checkbox handler so the ItemLoading guard also covers the pickers.
    chkDateIsBetween_CheckedChanged(this, EventArgs.Empty);
  }

  /// <summary>
  /// Detects when value changed.
  /// </summary>
  /// <param name="p_oObject"></param>
  /// <param name="p_oArgs"></param>
  private void dtpTo_ValueChanged(object p_oObject, EventArgs p_oArgs)
  {
    chkDateIsBetween_CheckedChanged(this, EventArgs.Empty);
  }


  /// <summary>
  /// Detects when checked changed.
  /// </summary>
  /// <param name="p_oObject"></param>
  /// <param name="p_oArgs"></param>
  private void chkDateIsVerified_CheckedChanged( object p_oObject, EventArgs p_oArgs )
  {
    // Pickers are enabled or disabled before re-verifying, matching the checkbox state.
    chkDateIsBetween_Visualize();
    chkDateIsBetween_CheckedChanged( this, EventArgs.Empty );
  }

  private void chkDateIsBetween_Visualize( )
  {
    // Both pickers are editable only while the range check is on.
    dtpFrom.Enabled = dtpTo.Enabled = chkDateIsBetween.Checked;
  }

  /// <summary>
  /// Is being fired at form opening.
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private void DateSearch_Load( object sender, EventArgs e )
  {
    // In the designer there is no runtime data, so the picker state is left untouched.
    if( DesignMode )
      return;

    chkDateIsBetween_Visualize();
  }

  #endregion Form events.
}
