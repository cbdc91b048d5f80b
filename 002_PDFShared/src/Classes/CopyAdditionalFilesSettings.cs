/*
 * Carries two plain options for copying remaining files, a flag and a wait time in seconds, with
 * no validation.
 */
#pragma warning disable CS1591

namespace PDFShared.Classes;

public class CopyAdditionalFilesSettings
{
    private bool m_CopyRemainingFiles;
    private int m_WaitingTimeInSeconds;

    public bool CopyRemainingFiles { get => this.m_CopyRemainingFiles; set => this.m_CopyRemainingFiles = value; }
    public int WaitingTimeInSeconds { get => this.m_WaitingTimeInSeconds; set => this.m_WaitingTimeInSeconds = value; }
}
