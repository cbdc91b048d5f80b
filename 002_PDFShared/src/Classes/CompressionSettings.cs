/*
 * Holds the adjustable options for PDF compression as a mutable settings object. Its defaults
 * compress images at quality 75 and reduce them to at most 150 DPI, use object streams, keep
 * SkipIfLarger on and remove thumbnails and JavaScript actions. Metadata, attachments, bookmarks
 * and logical structure are kept by default. Static helpers return the fixed list of DPI choices
 * and a display string from SharedGlobalStrings for each resolution mode.
 */
using System.Collections.Generic;

#pragma warning disable CS1591

namespace PDFShared.Classes;

public class CompressionSettings
{
    private bool m_ConvertToGrayscale = false;
    private bool m_RemoveMetadata = false;
    private bool m_RemoveAttachments = false;
    private bool m_RemoveBookmarks = false;
    private bool m_RemoveThumbnails = true;
    private bool m_RemoveJavaScriptActions = true;
    private bool m_RemoveLogicalStructure = false;
    private bool m_CompressImages = true;
    /// <summary>
    /// No range validation is done here or in the setter; any int is accepted.
    /// </summary>
    private int m_ImageQuality = 75;
    private ImageResolutionModes m_ImageResolutionMode = ImageResolutionModes.ReduceToMaxDpi;
    /// <summary>
    /// The default of 150 is one of the values from GetAvailableMaxDpiValues, but the setter also
    /// accepts values outside that list.
    /// </summary>
    private int m_MaxImageDpi = 150;
    private bool m_UseObjectStreams = true;
    private bool m_SkipIfLarger = true;

    public bool CompressImages { get => this.m_CompressImages; set => this.m_CompressImages = value; }
    public int ImageQuality { get => this.m_ImageQuality; set => this.m_ImageQuality = value; }
    public ImageResolutionModes ImageResolutionMode { get => this.m_ImageResolutionMode; set => this.m_ImageResolutionMode = value; }
    public int MaxImageDpi { get => this.m_MaxImageDpi; set => this.m_MaxImageDpi = value; }

    public bool ConvertToGrayscale { get => this.m_ConvertToGrayscale; set => this.m_ConvertToGrayscale = value; }
    public bool RemoveMetadata { get => this.m_RemoveMetadata; set => this.m_RemoveMetadata = value; }
    public bool RemoveAttachments { get => this.m_RemoveAttachments; set => this.m_RemoveAttachments = value; }
    public bool RemoveBookmarks { get => this.m_RemoveBookmarks; set => this.m_RemoveBookmarks = value; }
    public bool RemoveThumbnails { get => this.m_RemoveThumbnails; set => this.m_RemoveThumbnails = value; }
    public bool RemoveJavaScriptActions { get => this.m_RemoveJavaScriptActions; set => this.m_RemoveJavaScriptActions = value; }
    public bool RemoveLogicalStructure { get => this.m_RemoveLogicalStructure; set => this.m_RemoveLogicalStructure = value; }
    public bool UseObjectStreams { get => this.m_UseObjectStreams; set => this.m_UseObjectStreams = value; }
    public bool SkipIfLarger { get => this.m_SkipIfLarger; set => this.m_SkipIfLarger = value; }

    public enum ImageResolutionModes
    {
        KeepOriginal,
        ReduceToMaxDpi
    }

    /// <summary>
    /// Returns a new ascending list on each call, so a caller may change it without affecting other
    /// callers.
    /// </summary>
    public static List<int> GetAvailableMaxDpiValues()
    {
        return [72, 96, 120, 150, 200, 300];
    }

    public static string GetImageResolutionModeDescription(ImageResolutionModes mode)
    {
        switch (mode)
        {
            case ImageResolutionModes.KeepOriginal:
                return SharedGlobalStrings.CompressionSettings_KeepOriginal;
            case ImageResolutionModes.ReduceToMaxDpi:
                return SharedGlobalStrings.CompressionSettings_ReduceToMaxDpi;
            // Any value outside the two defined members, such as an out-of-range cast integer,
            // yields an empty label instead of throwing.
            default:
                return string.Empty;
        }
    }
}
