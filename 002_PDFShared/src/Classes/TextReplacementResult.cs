using System.Drawing;

namespace PDFShared.Classes;

/// <summary>
/// Represents the result of a text replacement operation.
/// </summary>
public class TextReplacementResult
{
	/// <summary>
	/// Gets or sets whether the replacement was successful.
	/// </summary>
	public bool Success { get; set; }

	/// <summary>
	/// Gets or sets an error message if the replacement failed.
	/// </summary>
	public string ErrorMessage { get; set; } = string.Empty;

	/// <summary>
	/// Gets or sets the original text that was replaced.
	/// </summary>
	public string OriginalText { get; set; } = string.Empty;

	/// <summary>
	/// Gets or sets the new replacement text.
	/// </summary>
	public string ReplacementText { get; set; } = string.Empty;

	/// <summary>
	/// Gets or sets the page number where the text was replaced (1-based).
	/// </summary>
	public int PageNumber { get; set; }

	/// <summary>
	/// Gets or sets the position where the replacement text was placed.
	/// </summary>
	public RectangleF Position { get; set; }

	/// <summary>
	/// Gets or sets the font that was detected in the original text.
	/// </summary>
	public FontInfo? DetectedFont { get; set; }

	/// <summary>
	/// Gets or sets the font that was used for the replacement text.
	/// </summary>
	public FontInfo? UsedFont { get; set; }

	/// <summary>
	/// Creates a successful result.
	/// </summary>
	public static TextReplacementResult CreateSuccess(
		string originalText,
		string replacementText,
		int pageNumber,
		RectangleF position,
		FontInfo? detectedFont,
		FontInfo usedFont)
	{
		// Position is the rectangle the replacement was drawn at; when a request carries a
		// RedactRect, old text was removed from that separate area, so Position need not match the
		// removed region.
		return new TextReplacementResult
		{
			Success = true,
			OriginalText = originalText,
			ReplacementText = replacementText,
			PageNumber = pageNumber,
			Position = position,
			DetectedFont = detectedFont,
			UsedFont = usedFont
		};
	}

	/// <summary>
	/// Creates a failed result.
	/// </summary>
	public static TextReplacementResult CreateFailure(string errorMessage, int pageNumber = 0)
	{
		// Failure results carry no fonts, Position or texts; PageNumber 0 means no page was known,
		// since real pages are 1-based.
		return new TextReplacementResult
		{
			Success = false,
			ErrorMessage = errorMessage,
			PageNumber = pageNumber
		};
	}
}
