/*
 * Checks a remote CSV list for a newer release of this program and raises OnUpdateAvailable if one
 * exists. The constructor starts the check at once, without waiting for it. Each line holds a
 * program name and a version separated by a semicolon. The first line whose name matches, ignoring
 * case, is compared with the running product version, and the search stops there. Any failure is
 * written to the error log instead of being thrown.
 */
using PDFShared;
using PDFShared.Classes;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace ZalvoNix.Classes
{
    public class UpdateManager
    {
        private string _programName;
        private const string cURL = "https://updates.example/downloads/updates.csv";
        private const char cSeparator = ';';
        public EventHandler OnUpdateAvailable { get; set; }

        /// <summary>
        /// With an empty name, the program looks itself up under its name and version string.
        /// </summary>
        public UpdateManager(string programName = "")
        {
            _programName = programName;
            if (string.IsNullOrWhiteSpace(programName)) _programName = AppData.AppNamePlusVersion;
            CheckForUpdate();
        }

        private async void CheckForUpdate() // siehe auch https://stackoverflow.com/questions/15120428/how-to-call-asynchronous-method-from-synchronous-method-in-c
        {
            try
            {
                var client = new WebClient();
                var download = new StreamReader(new MemoryStream(await client.DownloadDataTaskAsync(cURL)));

                for (string s = download.ReadLine(); s != null; s = download.ReadLine())
                {
                    var columns = s.Split(cSeparator);

                    if (columns.Length == 2 && columns[0].Equals(_programName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        var currentVersion = new Version(Application.ProductVersion);

                        // The handler is read only after the download has finished. Subscribers
                        // attached right after construction are therefore seen, but with no
                        // subscriber the result is lost.
                        if (new Version(columns[1]) > currentVersion && OnUpdateAvailable != null)
                            OnUpdateAvailable(this, EventArgs.Empty);

                        break;
                    }
                }
            }
            catch (Exception ex) 
            {
                // Download errors and malformed version strings land here. Since the method is
                // async void, an exception not caught here would not reach the caller.
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }
        }
    }
}
