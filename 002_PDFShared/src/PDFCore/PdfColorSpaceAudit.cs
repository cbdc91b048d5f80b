/*
 * Audits a PdfDocument for RGB and CMYK colour use, then reports or adds the colour space entries
 * that the output intent does not already cover. CollectUsage walks every indirect object and
 * builds a ColorUsage for each form-like stream, page and Type3Subtype font it recognises. It
 * scans their content bytes with ScanContent, then resolves only the resource names that content
 * used, through CheckUsedResources and CheckColorSpace. FindMissingDefaultColorSpace compares each
 * usage with the signature from the output-intent profile. AddDefaultRgbColorSpaces separately
 * gives every resource dictionary that lacks one an entry under DefaultRgbKey, all pointing at a
 * single new profile stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.BasicTypes;
namespace PDFCore
{
internal static class PdfColorSpaceAudit
{
private static string ResourcesKey => StringTable.Get(-839615356);
private static string ColorSpaceKey => StringTable.Get(-839516267);
private static string DefaultRgbKey => StringTable.Get(-839516526);
private static string DefaultCmykKey => StringTable.Get(-839516400);
private static string RgbSignature => StringTable.Get(-839517398);
private static string CmykName => StringTable.Get(-839516389);
private static string MissingDefaultRgbMessage => StringTable.Get(-839516511);
private static string MissingDefaultCmykMessage => StringTable.Get(-839516354);
private static string ComponentCountKey => StringTable.Get(-839586964);
private static string IccBasedName => StringTable.Get(-839516252);
private static string OutputIntentsKey => StringTable.Get(-839516235);
private static string DestOutputProfileKey => StringTable.Get(-839517119);
private static string TypeKey => StringTable.Get(-839613571);
private static string SubtypeKey => StringTable.Get(-839615287);
private static string FormSubtype => StringTable.Get(-839615269);
private static string BBoxKey => StringTable.Get(-839517079);
private static string PageType => StringTable.Get(-839517065);
private static string ParentKey => StringTable.Get(-839615340);
private static string ContentsKey => StringTable.Get(-839615245);
private static string FontType => StringTable.Get(-839614982);
private static string Type3Subtype => StringTable.Get(-839517172);
private static string CharProcsKey => StringTable.Get(-839517184);
private static string GroupKey => StringTable.Get(-839517168);
private static string GroupColorSpaceKey => StringTable.Get(-839517148);
private static string XObjectKey => StringTable.Get(-839615321);
private static string ImageSubtype => StringTable.Get(-839517125);
private static string ShadingKey => StringTable.Get(-839516977);
private static string PatternKey => StringTable.Get(-839516991);
private static string DeviceRgbName => StringTable.Get(-839516973);
private static string RgbName => StringTable.Get(-839516957);
private static string DeviceCmykName => StringTable.Get(-839516935);
private static string IndexedName => StringTable.Get(-839517048);
private static string IndexedShortName => StringTable.Get(-839640680);
private static string SeparationName => StringTable.Get(-839517030);
private static string DeviceNName => StringTable.Get(-839517015);
private static string InlineRgbMarker => StringTable.Get(-839516997);
private static string DeviceRgbOperand => StringTable.Get(-839517008);
private static string InlineCmykMarker => StringTable.Get(-839516833);
private static string DeviceCmykOperand => StringTable.Get(-839516845);
/// <summary>
/// Returns null when no usage lacks an entry it needs; otherwise returns the message for the first
/// gap found, in object-number order, with RGB checked before CMYK within each usage.
/// </summary>
internal static string FindMissingDefaultColorSpace(PdfDocument document)
{
// When no profile qualifies this is the empty string, compared below like any other signature.
string outputIntentColorSpace = GetOutputIntentColorSpace(document);
List<ColorUsage> audit = CollectUsage(document);
foreach (ColorUsage entry in audit)
{
// An output intent whose signature equals RgbSignature already covers RGB use, so the
// DefaultRgbKey entry is required only otherwise.
if (entry.UsesRgb && outputIntentColorSpace != RgbSignature)
{
// HasColorSpace is false both when the usage has no resources and when its colour space dictionary
// lacks the key.
if (!HasColorSpace(entry.Resources, DefaultRgbKey))
return MissingDefaultRgbMessage;
}

if (entry.UsesCmyk && outputIntentColorSpace != CmykName)
{
if (!HasColorSpace(entry.Resources, DefaultCmykKey))
return MissingDefaultCmykMessage;
}
}

return null;
}
/// <summary>
/// Unlike the audit, this touches every object that has a resource dictionary, whether or not its
/// content uses RGB, and returns how many entries were added. The profile is embedded only if at
/// least one entry is added.
/// </summary>
internal static int AddDefaultRgbColorSpaces(PdfDocument document, byte[] profile)
{
PdfTypeDictionary colorSpaces;
PdfIndirectList objects = PdfIndirectList.FromPdfDocument(document);
List<PdfTypeDictionary> resourceList = new List<PdfTypeDictionary>();
for (int number = 1; number <= objects.LastObjectNum; number++)
{
PdfTypeBase item;
// Object numbers whose lookup throws are skipped rather than aborting the pass.
try { item = objects[number]; } catch { continue; }
PdfTypeDictionary dictionary = GetObjectDictionary(item, out _);
if (dictionary != null)
{
PdfTypeDictionary resources = GetEntry<PdfTypeDictionary>(dictionary, ResourcesKey);
if (resources != null) resourceList.Add(resources);
}
}

// -1 means the profile stream has not been created yet; after the first addition it holds that
// object number, which every later entry shares.
int profileNumber = -1;
int added = 0;
foreach (var resources in resourceList)
{
colorSpaces = GetEntry<PdfTypeDictionary>(resources, ColorSpaceKey);
if (colorSpaces == null)
{
// A ColorSpaceKey entry that exists but does not resolve to a dictionary is left alone rather than
// overwritten.
if (resources.ContainsKey(ColorSpaceKey)) continue;
colorSpaces = PdfTypeDictionary.Create();
resources.SetAt(ColorSpaceKey, colorSpaces);
}
// Existing entries are never replaced, so a resource dictionary reached from several objects gains
// at most one entry.
if (!colorSpaces.ContainsKey(DefaultRgbKey))
{
if (profileNumber < 0)
{
PdfTypeStream stream = PdfTypeStream.Create();
PdfTypeDictionary streamDictionary = PdfTypeDictionary.Create();
streamDictionary.SetIntegerAt(ComponentCountKey, 3);
stream.Init(profile, streamDictionary);
profileNumber = objects.Add(stream);
}
// Each entry is a two-element array: the IccBasedName name followed by an indirect reference to
// the shared profile stream.
var colorSpace = PdfTypeArray.Create();
colorSpace.AddName(IccBasedName, Encoding.ASCII);
colorSpace.AddIndirect(objects, profileNumber);
colorSpaces.SetAt(DefaultRgbKey, colorSpace);
added++;
}
}
return added;
}
internal static string GetOutputIntentColorSpace(PdfDocument document)
{
// GetOutputIntentProfile returns only profiles of at least 20 bytes, so reading four bytes at
// offset 16 stays in range.
byte[] profile = GetOutputIntentProfile(document);
return profile == null ? string.Empty : Encoding.ASCII.GetString(profile, 16, 4);
}
/// <summary>
/// Returns the decoded DestOutputProfileKey stream of the first output intent whose profile has at
/// least 20 bytes; entries without such a profile are passed over, and null means none qualified.
/// </summary>
internal static byte[] GetOutputIntentProfile(PdfDocument document)
{
var outputIntents = GetEntry<PdfTypeArray>(document.Root, OutputIntentsKey);
if (outputIntents == null) return null;
for (int index = 0; index < outputIntents.Count; index++)
{
byte[] data = GetEntry<PdfTypeStream>(outputIntents[index]?.As<PdfTypeDictionary>(false), DestOutputProfileKey)?.DecodedData;
if (data != null && data.Length >= 20) return data;
}

return null;
}
internal static T GetEntry<T>(PdfTypeDictionary dictionary, string key) where T : PdfTypeBase
{
// Null for a null dictionary, a missing key or a null value.
if (dictionary == null || !dictionary.ContainsKey(key)) return default;
PdfTypeBase value = dictionary[key];
return value == null ? default : value.As<T>();
}
private static bool HasColorSpace(PdfTypeDictionary resources, string key)
{
return GetEntry<PdfTypeDictionary>(resources, ColorSpaceKey)?.ContainsKey(key) ?? false;
}
/// <summary>
/// A stream yields its own dictionary and is also returned through stream, while a plain dictionary
/// yields itself with stream null. Callers use a non-null stream to tell content streams from plain
/// dictionaries.
/// </summary>
private static PdfTypeDictionary GetObjectDictionary(PdfTypeBase item, out PdfTypeStream stream)
{
stream = item != null && item.Is<PdfTypeStream>() ? item.As<PdfTypeStream>(false) : null;
PdfTypeDictionary dictionary = stream?.Dictionary;
if (dictionary != null) return dictionary;
return item != null && item.Is<PdfTypeDictionary>() ? item.As<PdfTypeDictionary>(false) : null;
}
private static List<ColorUsage> CollectUsage(PdfDocument document)
{
List<ColorUsage> result = new List<ColorUsage>();
PdfIndirectList objects = PdfIndirectList.FromPdfDocument(document);
for (int number = 1; number <= objects.LastObjectNum; number++)
{
PdfTypeBase item;
try { item = objects[number]; } catch { continue; }
PdfTypeDictionary dictionary = GetObjectDictionary(item, out var stream);
if (dictionary == null) continue;
string type = GetEntry<PdfTypeName>(dictionary, TypeKey)?.Value;
string subtype = GetEntry<PdfTypeName>(dictionary, SubtypeKey)?.Value;
ColorUsage usage = null;
if (stream != null)
{
// A stream counts only when its subtype is FormSubtype or it has a BBoxKey entry; all other
// streams are skipped.
if (subtype != FormSubtype && !dictionary.ContainsKey(BBoxKey)) continue;
usage = new ColorUsage { Resources = GetEntry<PdfTypeDictionary>(dictionary, ResourcesKey) };
ScanStream(stream, usage);
}
else if (type == PageType)
{
var node = dictionary;
PdfTypeDictionary resources = null;
// Resources can be inherited, so the loop climbs ParentKey links until a level has ResourcesKey,
// and the cap of 50 stops a cyclic chain. Example: a page without resources whose parent has them
// ends after level 1 with the parent's dictionary.
for (int level = 0; node != null && resources == null && level < 50; level++)
{
resources = GetEntry<PdfTypeDictionary>(node, ResourcesKey);
node = GetEntry<PdfTypeDictionary>(node, ParentKey);
}

usage = new ColorUsage { Resources = resources };
// Contents may be a single stream or an array of streams, and every part feeds the same usage, so
// flags and names accumulate across them.
if (dictionary.ContainsKey(ContentsKey))
{
PdfTypeBase contents = dictionary[ContentsKey];
PdfTypeStream contentStream = contents.As<PdfTypeStream>(false);
if (contentStream != null)
{
ScanStream(contentStream, usage);
}
else
{
var contentArray = contents.As<PdfTypeArray>(false);
if (contentArray != null)
{
for (int index = 0; index < contentArray.Count; index++) ScanStream(contentArray[index]?.As<PdfTypeStream>(false), usage);
}
}
}
}
else if (type == FontType && subtype == Type3Subtype)
{
PdfTypeDictionary charProcs = GetEntry<PdfTypeDictionary>(dictionary, CharProcsKey);
if (charProcs != null)
{
usage = new ColorUsage { Resources = GetEntry<PdfTypeDictionary>(dictionary, ResourcesKey) };
// All glyph procedures share the font's Resources, so they are scanned into one usage.
foreach (PdfTypeBase charProc in charProcs.Values) ScanStream(charProc?.As<PdfTypeStream>(false), usage);
}
}

if (usage != null)
{
// A group's own colour space counts as colour use even if the content never names it.
var group = GetEntry<PdfTypeDictionary>(dictionary, GroupKey);
if (group != null && group.ContainsKey(GroupColorSpaceKey))
CheckColorSpace(group[GroupColorSpaceKey], usage, 0);

// Must follow scanning, because only names that the content recorded in UsedNames are resolved.
CheckUsedResources(usage);
result.Add(usage);
}
}

return result;
}
/// <summary>
/// Resources defined but never referenced set no flags. Example: if a ColorSpace dictionary holds
/// CS0 and CS1 and the content only says "/CS0 cs", only CS0 is checked.
/// </summary>
private static void CheckUsedResources(ColorUsage usage)
{
if (usage.Resources == null) return;
PdfTypeDictionary xObjectDictionary;
var colorSpaces = GetEntry<PdfTypeDictionary>(usage.Resources, ColorSpaceKey);
if (colorSpaces != null)
{
foreach (string name in colorSpaces.Keys.ToList())
{
if (usage.UsedNames.Contains(name))
CheckColorSpace(colorSpaces[name], usage, 0);
}
}

var xObjects = GetEntry<PdfTypeDictionary>(usage.Resources, XObjectKey);
if (xObjects != null)
{
foreach (string name in xObjects.Keys.ToList())
{
if (usage.UsedNames.Contains(name))
{
// Only image XObjects with ColorSpaceKey are checked here; form XObjects are streams that
// CollectUsage scans on their own.
xObjectDictionary = xObjects[name]?.As<PdfTypeStream>(false)?.Dictionary;
if (xObjectDictionary != null && GetEntry<PdfTypeName>(xObjectDictionary, SubtypeKey)?.Value == ImageSubtype && xObjectDictionary.ContainsKey(ColorSpaceKey))
CheckColorSpace(xObjectDictionary[ColorSpaceKey], usage, 0);
}
}
}

var shadings = GetEntry<PdfTypeDictionary>(usage.Resources, ShadingKey);
if (shadings != null)
{
foreach (string name in shadings.Keys.ToList())
{
if (usage.UsedNames.Contains(name))
CheckShading(shadings[name], usage);
}
}

var patterns = GetEntry<PdfTypeDictionary>(usage.Resources, PatternKey);
if (patterns != null)
{
foreach (string name in patterns.Keys.ToList())
{
if (usage.UsedNames.Contains(name))
{
var pattern = patterns[name]?.As<PdfTypeDictionary>(false);
// Only a pattern's ShadingKey entry is followed; a pattern that is a stream with BBoxKey gets its
// own usage in CollectUsage.
if (pattern != null && pattern.ContainsKey(ShadingKey)) CheckShading(pattern[ShadingKey], usage);
}
}
}
}
private static void CheckShading(PdfTypeBase shading, ColorUsage usage)
{
// A shading may be a stream, whose dictionary is used, or a plain dictionary.
var shadingDictionary = shading?.As<PdfTypeStream>(false)?.Dictionary ?? shading?.As<PdfTypeDictionary>(false);
if (shadingDictionary != null && shadingDictionary.ContainsKey(ColorSpaceKey))
CheckColorSpace(shadingDictionary[ColorSpaceKey], usage, 0);
}
/// <summary>
/// A bare name is compared directly. Arrays whose family matches IndexedName, IndexedShortName or
/// PatternKey recurse into element 1, SeparationName and DeviceNName arrays into element 2, and any
/// other family sets nothing. Example: an IndexedName array whose base is DeviceRgbName sets
/// UsesRgb at depth 1; depth above 6 stops self-nesting arrays.
/// </summary>
private static void CheckColorSpace(PdfTypeBase colorSpace, ColorUsage usage, int depth)
{
if (colorSpace == null || depth > 6) return;
string name = colorSpace.As<PdfTypeName>(false)?.Value;
if (name != null)
{
if (name == DeviceRgbName || name == RgbName)
{ usage.UsesRgb = true; return; }
if (name == DeviceCmykName || name == CmykName) usage.UsesCmyk = true;
return;
}

var array = colorSpace.As<PdfTypeArray>(false);
if (array == null || array.Count == 0) return;
string family = array[0]?.As<PdfTypeName>(false)?.Value;
if (family != IndexedName && family != IndexedShortName && family != PatternKey)
{
if (family != SeparationName && family != DeviceNName) return;
if (array.Count > 2) CheckColorSpace(array[2], usage, depth + 1);
return;
}

if (array.Count <= 1) return;
CheckColorSpace(array[1], usage, depth + 1);
}
private static void ScanStream(PdfTypeStream stream, ColorUsage usage)
{
byte[] data;
// Any exception while decoding skips the stream, keeping what earlier streams recorded; a null
// stream does nothing.
try { data = stream?.DecodedData; } catch { return; }
if (data != null)
ScanContent(data, ref usage.UsesRgb, ref usage.UsesCmyk, usage.UsedNames);
}

/// <summary>
/// A single-pass tokenizer that remembers only the most recent operand span and acts when a bare
/// token is an operator. It sets usesRgb on rg/RG and usesCmyk on k/K, and hands the operand of
/// cs/CS, sh, Do and scn to name collection. Example: for "/CS0 cs", "/CS0" becomes the operand; cs
/// compares it with DeviceRgbOperand and DeviceCmykOperand and adds "CS0".
/// </summary>
internal static void ScanContent(
byte[] data,
ref bool usesRgb,
ref bool usesCmyk,
HashSet<string> usedNames)
{
int position = 0;
byte current;
var length = data.Length;
int tokenStart;
byte first;
var operandStart = -1;
var operandEnd = -1;
while (position < length)
{
current = data[position];
if (IsWhiteSpace(current)) { position++; continue; }
tokenStart = position;
// '%' starts a comment running to the next CR or LF, and the terminator is then skipped as
// whitespace.
if (current == 0x25)
{
while (position < length && data[position] is not (0x0A or 0x0D)) position++;
continue;
}

// In a literal string a backslash skips the next byte and nested parentheses are counted; an
// unterminated string ends the whole scan.
if (current == 0x28)
{
var nesting = 0;
while (position < length)
{
if (data[position] == 0x5C) position++;
else if (data[position] == 0x28) nesting++;
else if (data[position] == 0x29 && --nesting == 0) break;
position++;
}

if (position >= length) return;
operandStart = tokenStart;
operandEnd = position = position + 1;
continue;
}

// '<<' and '>>' are two-byte tokens, a lone '>' is one byte, and '<...>' is a hex string; an
// unclosed hex string ends the scan.
if (current is 0x3C or 0x3E)
{
if (position + 1 < length && data[position + 1] == current) position += 2;
else if (current == 0x3E) position++;
else
{
while (position < length && data[position] != 0x3E) position++;
if (position >= length) return;
position++;
}

operandStart = tokenStart;
operandEnd = position;
continue;
}

if (current is 0x5B or 0x5D or 0x7B or 0x7D or 0x29)
{
operandStart = tokenStart;
operandEnd = position = position + 1;
continue;
}

// The name span keeps its slash, which AddResourceName strips.
if (current == 0x2F)
{
position++;
while (position < length && IsRegularChar(data[position])) position++;
operandStart = tokenStart;
operandEnd = position;
continue;
}

while (position < length && IsRegularChar(data[position])) position++;
if (position == tokenStart) { position++; continue; }
// Each number replaces the remembered operand, so for "0 0 1 rg" only the last "1" is held when rg
// arrives.
if (IsNumber(data, tokenStart, position)) { operandStart = tokenStart; operandEnd = position; continue; }
// Operators are told apart by length and their first two or three bytes.
int tokenLength = position - tokenStart; first = data[tokenStart]; var second = tokenLength > 1 ? data[tokenStart + 1] : (byte)0;
if (tokenLength == 2 && ((first == 0x72 && second == 0x67) || (first == 0x52 && second == 0x47))) usesRgb = true;
else if (tokenLength == 1 && (first == 0x6B || first == 0x4B)) usesCmyk = true;
else if (tokenLength == 2 && ((first == 0x63 && second == 0x73) || (first == 0x43 && second == 0x53))) { if (operandStart >= 0) CheckColorSpaceOperand(data, operandStart, operandEnd, ref usesRgb, ref usesCmyk); AddResourceName(data, operandStart, operandEnd, usedNames); }
else if (tokenLength == 2 && ((first == 0x73 && second == 0x68) || (first == 0x44 && second == 0x6F)) || (tokenLength == 3 && (first is 0x73 or 0x53) && (second is 0x63 or 0x43) && (data[tokenStart + 2] is 0x6E or 0x4E))) AddResourceName(data, operandStart, operandEnd, usedNames);
else if (tokenLength == 2 && first == 0x42 && second == 0x49)
{
// Looks for ID with whitespace on both sides; the text between BI and ID is the inline image
// dictionary, searched for the RGB and CMYK markers.
int dataStart = -1;
for (operandEnd = position; operandEnd + 2 < length; operandEnd++)
if (data[operandEnd] == 0x49 && data[operandEnd + 1] == 0x44 && IsWhiteSpace(data[operandEnd - 1]) && IsWhiteSpace(data[operandEnd + 2])) { dataStart = operandEnd + 3; break; }
if (dataStart < 0) return;
var imageDictionary = Encoding.ASCII.GetString(data, position, dataStart - position);
if (imageDictionary.Contains(InlineRgbMarker) || imageDictionary.Contains(DeviceRgbOperand)) usesRgb = true;
if (imageDictionary.Contains(InlineCmykMarker) || imageDictionary.Contains(DeviceCmykOperand)) usesCmyk = true;
var imageEnd = -1;
// The binary image data is skipped up to an EI preceded by whitespace and followed by whitespace
// or end of data; if none is found, scanning stops.
for (tokenStart = dataStart; tokenStart + 1 < length; tokenStart++)
if (data[tokenStart] == 0x45 && data[tokenStart + 1] == 0x49 && IsWhiteSpace(data[tokenStart - 1]) && (tokenStart + 2 == length || IsWhiteSpace(data[tokenStart + 2]))) { imageEnd = tokenStart + 2; break; }
if (imageEnd < 0) return;
position = imageEnd;
}

// Every operator clears the remembered operand, so an operator never sees one left from before a
// previous operator.
operandStart = operandEnd = -1;
}
}

private static void AddResourceName(byte[] data, int start, int end, HashSet<string> usedNames)
{
// Missing operands (start -1) and non-name operands add nothing; names are stored without the
// slash, decoded as Latin-1.
if (usedNames != null && start >= 0 && data[start] == 0x2F) usedNames.Add(Encoding.Latin1.GetString(data, start + 1, end - start - 1));
}

private static void CheckColorSpaceOperand(byte[] data, int start, int end, ref bool usesRgb, ref bool usesCmyk)
{
// The whole operand, slash included, is compared.
var operand = Encoding.Latin1.GetString(data, start, end - start);
if (operand == DeviceRgbOperand) usesRgb = true;
else if (operand == DeviceCmykOperand) usesCmyk = true;
}

private static bool IsWhiteSpace(byte value) => value is 0 or 9 or 10 or 12 or 13 or 32;
private static bool IsRegularChar(byte value) => !IsWhiteSpace(value) && value is not (40 or 41 or 60 or 62 or 91 or 93 or 123 or 125 or 47 or 37);
/// <summary>
/// Digits, signs and dots with at least one digit count as a number, so "-.5" does but "." does
/// not.
/// </summary>
private static bool IsNumber(byte[] data, int start, int end)
{
var hasDigit = false;
for (int index = start; index < end; index++)
{
var value = data[index];
if (value is >= 48 and <= 57) { hasDigit = true; continue; }
if (value is 43 or 45 or 46) continue;
return false;
}

return hasDigit;
}
/// <summary>
/// Per-object record: the resources used to resolve names, the two flags set by ScanContent and
/// CheckColorSpace, and the names the content referenced.
/// </summary>
private sealed class ColorUsage
{
public PdfTypeDictionary Resources;
public bool UsesRgb;
public bool UsesCmyk;
/// <summary>
/// Ordinal comparison makes resource names match case-sensitively.
/// </summary>
public readonly HashSet<string> UsedNames = new HashSet<string>(StringComparer.Ordinal);
}
}
}
