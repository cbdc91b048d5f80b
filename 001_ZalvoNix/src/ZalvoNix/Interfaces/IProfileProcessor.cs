/*
 * Contract to apply, reset and validate a PDFShared Profile, with validation returning a bool,
 * plus a string-to-string label formatter.
 */
using PDFShared.Classes;

namespace ZalvoNix.Interfaces;

public interface IProfileProcessor
{
	void ApplyProfile(PDFShared.Classes.Profile profile);

	void ResetProfile(PDFShared.Classes.Profile profile);

	bool IsProfileValid(PDFShared.Classes.Profile profile);

	string FormatLabel(string text);
}
