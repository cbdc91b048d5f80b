/*
 * Keeps one shared LogItems collection up to date from a 100 ms Windows Forms timer and raises
 * OnUpdate after each refresh that succeeds. A refresh runs only once local PDF infos are loaded,
 * and then only when IPCData.LastProcessing differs from the last applied value or EnforceUpdate
 * has queued a request. The timer is enabled at the end of CheckForUpdate, so ticks begin only
 * after that method has been called once.
 */
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace ZalvoNix.Classes
{
    public class LogManager
    {
        public static readonly LogManager Instance = new LogManager();

        #region Protperties
        public LogItems LogItems { get; set; }
        #endregion

        public bool IsUpdating { get; set; } = true;

        #region Timer
        private Timer _tmrUpdate;
        #endregion

        public event EventHandler OnUpdate;

        /// <summary>
        /// Holds the last LastProcessing value whose refresh succeeded; a skipped or failed refresh
        /// leaves it unchanged, so the change is retried on the next tick.
        /// </summary>
        private DateTime _previousLastProcessedDate = DateTime.MinValue;

        /// <summary>
        /// Each queued entry stands for one forced refresh; the queued value itself is never read.
        /// </summary>
        private Queue<int> _enforceUpdate = new Queue<int>();

        private object _thisLock = new object();

        #region Constructor
        public LogManager()
        {
            LogItems = new LogItems();
            _tmrUpdate = new Timer() { Interval = 100 };
            _tmrUpdate.Tick += _tmrUpdate_Tick;
        }
        #endregion

        #region Timer_Tick
        private void _tmrUpdate_Tick(object sender, EventArgs e)
        {
            _tmrUpdate.Enabled = false;
            
            CheckForUpdate();

            _tmrUpdate.Enabled = true;
        }
        #endregion

        #region EnforceUpdate
        public void EnforceUpdate()
        {
            lock (_thisLock)
            {
                _enforceUpdate.Enqueue(0);
            }
        }
        #endregion

        #region CheckForUpdate
        public void CheckForUpdate()
        {
            var currentLastProcessingDate = IPCData.LastProcessing;
            var lastProcessedDateChanged = (_previousLastProcessedDate != currentLastProcessingDate);
            if ((lastProcessedDateChanged == true || _enforceUpdate.Count > 0) && LocalPDFInfos.Instance.IsLoaded == true)
            {
                IsUpdating = true;
                // A changed date also needs the transfer DB to be readable, while a forced refresh
                // with an unchanged date skips that check. For example, if the date changed but
                // the DB is unreadable, nothing is dequeued and the next tick tries again.
                if (lastProcessedDateChanged == false || AppManager.Instance.GetCanReadTransferDB() == true)
                {
                    // Only one forced request is used per pass, so three EnforceUpdate calls lead
                    // to refreshes on three passes; the request is used up even if RefreshResults
                    // returns false.
                    if (_enforceUpdate.Any() == true)
                        _enforceUpdate.Dequeue();
                    
                    if (LogItems.RefreshResults(lastProcessedDateChanged) == true)
                    {
                        OnUpdate?.Invoke(this, EventArgs.Empty);
                        _previousLastProcessedDate = currentLastProcessingDate;
                    }
                }
                IsUpdating = false;
            }
            _tmrUpdate.Enabled = true;
        }
        #endregion

        #region GetLastExtractionDate
        public string GetLastExtractionDate(int profileId)
        {
            // Returned when the statuses, which are loaded fresh on every call, hold no entry for
            // profileId.
            string lastExtractionDate = "-";

            ProfileStatusses statusses = ProfileStatusses.Load();
            if (statusses.Dict.ContainsKey(profileId) == true)
            {
                lastExtractionDate = statusses.Dict[profileId].LastApplicationTime.ToString(AppData.OriginalCulture);
            }

            return lastExtractionDate;
        }
        #endregion
    }
}
