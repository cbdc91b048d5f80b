using System.Drawing;

namespace PDFShared.Classes;

/// <summary>
/// Represents a request to replace text in a PDF document.
/// Used for fillable field text replacement operations.
/// </summary>
public class TextReplacementRequest
{
	/// <summary>
	/// Gets or sets the page number (1-based) where the text should be replaced.
	/// </summary>
	public int PageNumber { get; set; }

	/// <summary>
	/// Gets or sets the rectangle defining the area of text to replace.
	/// Coordinates are in PDF points with top-left origin.
	/// </summary>
	public RectangleF Rect { get; set; }

	/// <summary>
	/// Gets or sets the rectangle used for removing old text.
	/// When set, text is removed from this rect and the replacement is drawn at Rect.
	/// This allows visually-tight old-text removal while centering the new text.
	/// </summary>
	public RectangleF? RedactRect { get; set; }

	/// <summary>
	/// Gets the effective rectangle for text removal.
	/// Returns RedactRect if set, otherwise falls back to Rect.
	/// </summary>
	public RectangleF EffectiveRedactRect => RedactRect ?? Rect;

	/// <summary>
	/// Gets or sets the original text content to detect/replace.
	/// </summary>
	public string OriginalText { get; set; } = string.Empty;

	/// <summary>
	/// Gets or sets the replacement text content.
	/// </summary>
	public string ReplacementText { get; set; } = string.Empty;
}
