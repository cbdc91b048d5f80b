/*
 * Looks up a product name (the given one, or the app name plus version when blank) in a downloaded
 * list and raises the stored handler when the listed version is newer. The check starts from the
 * constructor without being awaited, so a handler set through SetUpdateHandler only fires if it is
 * set before the download finishes.
 */
using PDFShared;
using System;
using System.Threading.Tasks;
using System.Net;
using System.IO;
using Version = System.Version;
using PDFShared.Classes;

/// <summary>
/// checks the published version list asynchronously and fires the update delegate when the listed version is newer than the installed product version
/// </summary>
public sealed class UpdateChecker
{
    private System.EventHandler newversion;
    private string programName = "";
    public UpdateChecker(string programName = "")
    {
        this.programName = programName;
        if (string.IsNullOrWhiteSpace(programName))
        {
            this.programName = AppData.AppNamePlusVersion;
        }
        CheckForNewVersion();
    }
    public System.EventHandler GetVersionCheckProperty()
    {
        return newversion;
    }
    public void SetUpdateHandler(System.EventHandler eh)
    {
        newversion = eh;
    }
    private async void CheckForNewVersion()
    {
        try
        {
            WebClient w = new WebClient();
            try
            {
                w.Proxy.Credentials = CredentialCache.DefaultCredentials;
            }
            catch
            {
                // ignored
            }
            // ConfigureAwait(false) means the parsing and the handler call run on a thread-pool
            // thread, not the caller's UI thread.
            byte[] byteContent = await w.DownloadDataTaskAsync(@"https://downloads.example/software.txt").ConfigureAwait(false);
            StreamReader sr = new StreamReader(new MemoryStream(byteContent));

            string line;
            while ((line = sr.ReadLine()) != null)
            {
                var curr = line.Split(';');
                // Lines must have exactly two fields, e.g. "Name;1.2.3"; other lines are skipped.
                if (curr.Length == 2 && curr[0].Equals(programName, StringComparison.CurrentCultureIgnoreCase))
                {
                    // could be found!
                    Version newVers = new Version(curr[1]);
                    Version installedVers = new Version(AppData.ProductVersionNumeric);
                    // Version compares each part as a number, so 1.10 counts as newer than 1.9.
                    if (newVers > installedVers)
                    {
                        if (newversion != null)
                        {
                            newversion(this, EventArgs.Empty);
                        }
                    }
                    // The search stops at the first matching name, whether or not it is newer.
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            // This catch also covers a version field that does not parse.
            ErrorLog.Instance.Add(new ErrorLogItem(ex));
        }
    }
}
