/*
 * Backs a user control that edits the text checks of a data extraction rule and shows whether a
 * sample of extracted text passes them. AddRule copies a rule's text verification into the child
 * editors, and GetTextVerification reads them back into a new object, which SaveRule stores. Once
 * the Load handler has hooked every child editor, each edit calls OnDataChanged, which re-runs
 * VerifyText on the last text and rule and then raises the data-changed handler. VerifyText stores
 * the outcome in isValid and validText, which Translate uses to build a caption with an example.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PDFShared.Classes._Data;
#pragma warning disable CA1416

public sealed partial class TextRuleEditor : UserControl, IDataExtractionRuleEditor
{
	/// <summary>
	/// Result of the last VerifyText call; Translate reads it together with validText.
	/// </summary>
	private bool isValid;
	/// <summary>
	/// Starts true, so edits are ignored by OnDataChanged until AddRule has run once.
	/// </summary>
	private bool isLoading = true;
	/// <summary>
	/// The last text passed to VerifyText; OnDataChanged checks it again after each edit.
	/// </summary>
	private string extractedText = string.Empty;
	private DataExtractionRule rule = new DataExtractionRule();
	/// <summary>
	/// Holds the last verified text only when it passed, and is empty otherwise.
	/// </summary>
	private string validText = string.Empty;

	public TextRuleEditor()
	{
		this.InitializeComponent();
	}

	#region Event
	private EventHandler dataChanged;

	public EventHandler GetDataChangedHandler()
	{
		return this.dataChanged;
	}

	public void SetDataChangedHandler(EventHandler value)
	{
		this.dataChanged = value;
	}
	#endregion

	#region Event Handler
	private void TextRuleEditor_Load(object sender, EventArgs e)
	{
		// The handlers are combined with the existing delegates; the designer set them to null,
		// and null plus a delegate gives just that delegate.
		this.charactersVerifier.SetValueChangedHandler(this.charactersVerifier.GetValueChangedHandler() + new EventHandler(this.OnDataChanged));
		this.charactersPerLineVerifier.SetValueChangedHandler(this.charactersPerLineVerifier.GetValueChangedHandler() + new EventHandler(this.OnDataChanged));
		this.textEqualVerifier.SetChangedHandler(this.textEqualVerifier.GetChangedHandler() + new EventHandler(this.OnDataChanged));
		this.textNotEqualVerifier.SetChangedHandler(this.textNotEqualVerifier.GetChangedHandler() + new EventHandler(this.OnDataChanged));
		this.textMatchVerifier.SetChangedHandler(this.textMatchVerifier.GetChangedHandler() + new EventHandler(this.OnDataChanged));
		this.textNotMatchVerifier.SetChangedHandler(this.textNotMatchVerifier.GetChangedHandler() + new EventHandler(this.OnDataChanged));
		this.textContainsVerifier.SetChangedHandler(this.textContainsVerifier.GetChangedHandler() + new EventHandler(this.OnDataChanged));
		this.textEndsWithVerifier.SetChangedHandler(this.textEndsWithVerifier.GetChangedHandler() + new EventHandler(this.OnDataChanged));
		this.textNotEndWithVerifier.SetChangedHandler(this.textNotEndWithVerifier.GetChangedHandler() + new EventHandler(this.OnDataChanged));
		this.textNotStartVerifier.SetChangedHandler(this.textNotStartVerifier.GetChangedHandler() + new EventHandler(this.OnDataChanged));
		this.regEx2Box.TextChanged += this.OnDataChanged;
		this.regEx1Box.TextChanged += this.OnDataChanged;
		this.characterCollectionControl.SetChangedHandler(this.characterCollectionControl.GetChangedHandler() + new EventHandler(this.OnDataChanged));
	}
	#endregion

	#region Methods

	/// <summary>
	/// Saves the rule settings defined in the rule block.
	/// </summary>
	/// <param name="rule">The rule that receives the settings.</param>
	public void SaveRule(DataExtractionRule rule)
	{
		// Replaces the text verification of the given rule with a new object built from the
		// controls; the stored rule field is not touched.
		rule.Verifications.TextVerification = this.GetTextVerification();
	}

	public VerificationForDataTypeText GetTextVerification()
	{
		// Each control feeds the same property that AddRule loads it from, e.g.
		// textContainsVerifier goes to TextDoesStartWith and regEx2Box to TextDoesMatchRegex, so a
		// load and save round trip keeps every value in place.
		return new VerificationForDataTypeText
		{
			NumberOfChars = this.charactersVerifier.GetNumberVerification(),
			NumberOfLines = this.charactersPerLineVerifier.GetNumberVerification(),
			TextIsEqualTo = this.textEqualVerifier.GetVerification(),
			TextIsNotEqualTo = this.textNotEqualVerifier.GetVerification(),
			TextDoesContain = this.textMatchVerifier.GetVerification(),
			TextDoesNotContain = this.textNotMatchVerifier.GetVerification(),
			TextDoesStartWith = this.textContainsVerifier.GetVerification(),
			TextDoesNotStartWith = this.textEndsWithVerifier.GetVerification(),
			TextDoesEndWith = this.textNotEndWithVerifier.GetVerification(),
			TextDoesNotEndWith = this.textNotStartVerifier.GetVerification(),
			TextDoesMatchRegex = { Text = this.regEx2Box.Text },
			TextDoesNotMatchRegex = { Text = this.regEx1Box.Text },
			CharacterVerifications = this.characterCollectionControl.CharacterVerifications
		};
	}

	/// <summary>Loads the the data from a data extraction rule.</summary>
	/// <param name="rule">The rule to load.</param>
	public void AddRule(DataExtractionRule rule)
	{
		this.rule = rule;
		// Setting the controls below can raise their change events; with isLoading true,
		// OnDataChanged returns at once instead of re-verifying a half-loaded rule.
		this.isLoading = true;

		this.charactersVerifier.SetNumberVerification(rule.Verifications.TextVerification.NumberOfChars);
		this.charactersPerLineVerifier.SetNumberVerification(rule.Verifications.TextVerification.NumberOfLines);
		this.textEqualVerifier.SetVerification(rule.Verifications.TextVerification.TextIsEqualTo);
		this.textNotEqualVerifier.SetVerification(rule.Verifications.TextVerification.TextIsNotEqualTo);
		this.textMatchVerifier.SetVerification(rule.Verifications.TextVerification.TextDoesContain);
		this.textNotMatchVerifier.SetVerification(rule.Verifications.TextVerification.TextDoesNotContain);
		this.textContainsVerifier.SetVerification(rule.Verifications.TextVerification.TextDoesStartWith);
		this.textEndsWithVerifier.SetVerification(rule.Verifications.TextVerification.TextDoesNotStartWith);
		this.textNotEndWithVerifier.SetVerification(rule.Verifications.TextVerification.TextDoesEndWith);
		this.textNotStartVerifier.SetVerification(rule.Verifications.TextVerification.TextDoesNotEndWith);
		this.regEx2Box.Text = rule.Verifications.TextVerification.TextDoesMatchRegex.Text;
		this.regEx1Box.Text = rule.Verifications.TextVerification.TextDoesNotMatchRegex.Text;
		this.characterCollectionControl.CharacterVerifications = rule.Verifications.TextVerification.CharacterVerifications;

		this.isLoading = false;
	}

	/// <summary>
	/// Validates the rule settings defined in the rule block.
	/// </summary>
	public bool ContainsRule(DataExtractionRule rule)
	{
		return true;
	}

	public string Translate(string caption)
	{
		string sample = this.validText;

		// A valid sample longer than 20 characters is cut: a 25-character text becomes its first
		// 20 characters plus "...".
		if (this.isValid && sample.Length > 20)
		{
			sample = sample.Substring(0, 20) + "...";
		}

		if (!this.isValid)
		{
			return caption + "\n" + ResourceStrings.GetVerificationText() + "\n" + ResourceStrings.GetNoValidExampleText();
		}

		return caption + "\n" + ResourceStrings.GetVerificationText() + "\n" + ResourceStrings.GetValidExampleText() + "\n\"" + sample + "\"\n";
	}
	#endregion

	#region Validation

	/// <summary>
	/// Verifies the given text against the current settings
	/// and displays the verification outcome in the designated control.
	/// </summary>
	public void VerifyText(string text, DataExtractionRule rule)
	{
		this.rule = rule;
		text = text ?? string.Empty;

		// Fallback height, used only if measuring fails to assign a value.
		int lineHeight = 15;

		using (Graphics graphics = this.CreateGraphics())
		{
			lineHeight = Convert.ToInt32(graphics.MeasureString(Strings.SpaceX, this.Font).Height);
		}

		this.extractedText = this.text1RichTextBox.Text = text;

		// Both CRLF and a lone CR become LF before splitting, so "a\r\nb\rc" counts as 3 lines; an
		// empty string still splits into 1 line.
		var lineCount = (text ?? string.Empty).Replace(Strings.CarriageReturnAndLineFeed, Strings.LineFeed).Replace(Strings.CarriageReturn, Strings.LineFeed).Split(new[] { Strings.LineFeed }, StringSplitOptions.None).Length;

		// With a measured line height of 15 and 3 lines, the box is 3 * 15 + 3 = 48 pixels tall.
		this.text1RichTextBox.Height = Math.Max(1, lineCount) * lineHeight + 3;

		// If the client area leaves no room beside a horizontal scroll bar, the box grows by the
		// scroll bar height plus 3 so the last line stays visible.
		if (this.text1RichTextBox.ClientSize.Height <= this.text1RichTextBox.Height - SystemInformation.HorizontalScrollBarHeight)
		{
			this.text1RichTextBox.Height += SystemInformation.HorizontalScrollBarHeight + 3;
		}

		this.text1RichTextBox.Select(0, text.Length);
		this.text1RichTextBox.SelectionBackColor = System.Drawing.Color.FromArgb(232, 232, 232);
		this.text1RichTextBox.Select(0, 0);

		// Empty text is allowed only when the data comes from a form field value and that source's
		// settings allow empty values.
		bool allowEmpty = this.rule.General.DataDetermination.Source == DataDetermination.Sources.FormFieldValue && this.rule.General.DataDetermination.FormsSettings.AllowEmptyValues;

		// create verification
		var verifications = new DataExtractionRuleVerifications
		{
			TextVerification = this.GetTextVerification()
		};

		// verify     
		Verifier.Verifications failure = default(Verifier.Verifications);
		// The check uses the verifications currently shown in the controls, not those saved in the
		// rule, so unsaved edits are tested immediately.
		bool valid = new Verifier(this.rule, this.extractedText, allowEmpty).GetIsValid(verifications, this.rule.General.DataType, out failure);

		if (valid)
		{
			this.text1VerificationResultLabel.Text = ResourceStrings.GetVerificationSuccessText();
			this.text1VerificationResultLabel.ForeColor = System.Drawing.Color.Green;

			this.validText = text;
			this.isValid = true;
		}
		else
		{
			// The failure out value from GetIsValid selects the description appended to the
			// message.
			this.text1VerificationResultLabel.Text = ResourceStrings.GetVerificationFailureText() + "\n" + Verifier.GetVerificationFailureDescription(failure) + "\".";
			this.text1VerificationResultLabel.ForeColor = System.Drawing.Color.DarkRed;

			this.validText = string.Empty;
			this.isValid = false;
		}
	}
	#endregion

	#region Event Hadling
	private void OnDataChanged(object sender, EventArgs e)
	{
		if (this.isLoading) return;

		// Re-checks the stored text so the result label follows each edit, then notifies the owner
		// that the rule data has changed.
		this.VerifyText(this.extractedText, this.rule);

		this.GetDataChangedHandler()?.Invoke(this, EventArgs.Empty);
	}
	#endregion

	protected override void Dispose(bool disposing)
	{
		if (disposing && (this.components != null)) this.components.Dispose();

		base.Dispose(disposing);
	}
}
#pragma warning restore CA1416
