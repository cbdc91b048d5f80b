using System;
using System.Collections.Generic;
using System.Linq;
using PDFShared.Classes.Office;
using PDFShared.Classes.ThreadManager;
using PDFShared.ValueHoldClasses.Global;

namespace PDFShared.Classes._Service
{
    /**
     * Sends a saved Outlook draft and recovers when the COM connection
     * dies while Send is on the wire, without sending the mail twice.
     *
     * Before Send the draft's EntryId, StoreId, search key and sent
     * folder are captured. After a connection loss the draft is looked
     * up again: still there and neither sent nor submitted -> it is sent
     * again; gone -> Sent Items, Outbox and Drafts are searched for the
     * search key to decide whether it already went out.
     */

    public sealed class OutlookSendRecovery
    {
        public OutlookSendRecovery(
            Func<object> getOutlookApplication,
            Func<int, bool> waitBeforeAttempt,
            Action<string, Exception> report,
            Action ensureWindowAnchor = null)
        {
            // Both delegates are invoked unguarded later, so null is rejected here; report and
            // ensureWindowAnchor may be null and are then skipped.
            this.getOutlookApplication = getOutlookApplication ?? throw new ArgumentNullException(nameof(getOutlookApplication));
            this.waitBeforeAttempt = waitBeforeAttempt ?? throw new ArgumentNullException(nameof(waitBeforeAttempt));
            this.report = report;
            this.ensureWindowAnchor = ensureWindowAnchor;
        }

        /**
         * Outcome of one recovery round trip.
         */
        public enum SendOutcome
        {
            Sent,       // The mail was handed to Outlook or found as sent.
            Failed,     // Not confirmed and not sent again.
            DraftLost   // Draft is gone before Send was handed off - start over.
        }

        /**
         * How the saved search key stands in the searched folders.
         */
        public enum SentState
        {
            InSentItems, // A saved sent copy exists.
            InOutbox,    // A submitted copy is in the Outbox or Drafts folder.
            NotSubmitted, // A matching draft exists but was never submitted.
            NotFound,    // Nowhere, although a sent copy would be kept.
            Unknown      // No search key, or no sent copy is kept.
        }

        /**
         * The state captured from the draft before it was sent.
         */
        public sealed class SavedMessage
        {
            public string EntryId { get; internal set; }
            public string StoreId { get; internal set; }

            // Hex form of the item's search key.
            public string SearchKey { get; internal set; }

            // The folder the item files its sent copy into
            // (SaveSentMessageFolder).
            public string SentFolderEntryId { get; internal set; }
            public string SentFolderStoreId { get; internal set; }

            // false when the item is deleted after submit -
            // an unfound key is then no proof.
            public bool KeepsSentCopy { get; internal set; } = true;
        }

        public const int MaxAttempts = 3;
        public const int MaxRowsToScan = 500;

        /**
         * The pause before attempt 1, 2 and 3.
         */
        public static readonly int[] PausesInSeconds = new[] { 3, 10, 20 };

        /**
         * HRESULTs of the Outlook COM connection 
         * dying while Send is on the wire.
         */
        private static readonly int[] connectionLostHResults = new[]
        {
            unchecked((int)0x800706BE), // RPC_S_CALL_FAILED
            unchecked((int)0x800706BF), // RPC_S_CALL_FAILED_DNE
            unchecked((int)0x800706BA), // RPC_S_SERVER_UNAVAILABLE
            unchecked((int)0x80010108), // RPC_E_DISCONNECTED
            unchecked((int)0x80010007), // RPC_E_SERVER_DIED
            unchecked((int)0x80010012)  // RPC_E_SERVER_DIED_DNE
        };

        private static readonly OutlookSendRecovery defaultInstance = new OutlookSendRecovery(
            () => OutlookApplicationProvider.GetActiveApplication(),
            attempt => outlookSendRecoveryWaitBeforeAttemptDefaultHandler(attempt),
            (msg, ex) => outlookSendRecoveryReportDefaultHandler(msg, ex),
            () => OutlookAnchor.Instance.Ensure());

        public static OutlookSendRecovery Default
        {
            get { return defaultInstance; }
        }

        /**
         * Runs the window anchor hook. A failed anchor is reported but
         * does not stop anything.
         */
        public void EnsureWindowAnchor()
        {
            try
            {
                ensureWindowAnchor?.Invoke();
            }
            catch (Exception ex)
            {
                // The anchor is a side concern; a failure here is only reported and must never
                // block sending.
                Report("Fenster anker am fehler gescheitert: " + ex.Message, null);
            }
        }

        private readonly Func<object> getOutlookApplication;
        private readonly Func<int, bool> waitBeforeAttempt;
        private readonly Action<string, Exception> report;
        private readonly Action ensureWindowAnchor;

        /**
         * The saved message the last SaveCloseAndSend acted on.
         */
        public SavedMessage LastSavedMessage { get; private set; }

        public object GetOutlookApplication()
        {
            return getOutlookApplication();
        }

        public bool WaitBeforeAttempt(int attempt)
        {
            return waitBeforeAttempt(attempt);
        }

        public void Report(string message, Exception ex = null)
        {
            report?.Invoke(message, ex);
        }

        /**
         * True for the HRESULTs of a dead connection while Send is on
         * the wire, or anywhere in the inner exception chain.
         */
        public static bool GetIsConnectionLost(Exception ex)
        {
            return exceptionChainContainsHResult(ex, connectionLostHResults);
        }

        /**
         * True for the HRESULT of "item not there anymore" anywhere in
         * the inner exception chain.
         */
        public static bool GetIsItemNotFound(Exception ex)
        {
            return exceptionChainContainsHResult(ex, new[]
            {
                unchecked((int)0x8004010F) // MAPI_E_NOT_FOUND
            });
        }

        private static bool exceptionChainContainsHResult(Exception ex, int[] candidates)
        {
            int guard = 0;
            // The walk is capped at 10 inner exceptions so that a very deep or cyclic chain cannot
            // loop forever.
            for (Exception cur = ex; cur != null && guard < 10; cur = cur.InnerException, guard++)
            {
                if (Array.IndexOf(candidates, cur.HResult) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        public static string GetConnectionLostMessage(Exception ex)
        {
            return string.Format(SharedGlobalStrings.OutlookVerbindungBeimSendenAbgebrochen, exceptionMessageText(ex));
        }

        private static string exceptionMessageText(Exception ex)
        {
            if (ex == null)
            {
                return string.Empty;
            }
            // The inner message is preferred because COM errors usually carry the specific text
            // there.
            return (ex.InnerException ?? ex).Message;
        }

        /**
         * Saves a draft, closes its inspector and sends it.
         *
         * The restorable state (EntryId, StoreId, search key, sent
         * folder) is taken directly after Save, before Close and Send.
         *
         * On a lost connection up to MaxAttempts recovery rounds follow,
         * each after a pause:
         * - draft still there, neither sent nor submitted -> send it again
         * - draft still there, sent or submitted          -> Sent
         * - draft gone before Send was handed off         -> DraftLost
         * - draft gone after Send was handed off          -> search the key:
         *     in Sent Items, submitted in Outbox/Drafts, or unknown -> Sent
         *     unsubmitted copy in Outbox/Drafts -> send that copy
         *     nowhere -> next round, at the end Failed
         */
        public SendOutcome SaveCloseAndSend(
            object mailItemObject,
            object inspectorObject,
            out string note,
            out string errorMessage)
        {
            note = string.Empty;
            errorMessage = string.Empty;

            dynamic mailItem = mailItemObject;
            mailItem.Save();

            // Captured after Save so the draft has an EntryId and search key, and before Close and
            // Send, after which the item may no longer be readable.
            SavedMessage savedMessage = GetSavedMessage(mailItemObject);
            LastSavedMessage = savedMessage;
            bool sendHandedOff = false;
            try
            {
                dynamic inspector = inspectorObject;
                if (inspectorObject != null)
                {
                    // A loss during Close leaves sendHandedOff false, so a draft that cannot be
                    // found afterwards yields DraftLost rather than a folder search.
                    inspector.Close(0); // olSave - the draft is saved already
                }
                // Set before Send, so a connection loss raised inside Send counts as "after
                // handoff": the draft may already be gone because Outlook took it, and a missing
                // draft is then searched for instead of being treated as lost.
                sendHandedOff = true;

                dynamic summaryMailItem = mailItem;
                summaryMailItem.Send();
                return SendOutcome.Sent;
            }
            catch (Exception ex) when (GetIsConnectionLost(ex))
            {
                // Only connection-loss HRESULTs reach recovery; any other exception from Save,
                // Close or Send propagates to the caller unchanged.
                return recoverFromSendFailure(savedMessage, ex, sendHandedOff, out note, out errorMessage);
            }
        }

        /**
         * Captures restorable identity and state from a Outlook item.
         */
        public static SavedMessage GetSavedMessage(object mailItemObject)
        {
            dynamic mailItem = mailItemObject;
            SavedMessage saved = new SavedMessage();

            try
            {
                saved.EntryId = mailItem.EntryID as string;
            }
            catch { }
            try
            {
                saved.StoreId = mailItem.Parent.StoreID as string;
            }
            catch { }
            try
            {
                object searchKeyValue = mailItem.PropertyAccessor.GetProperty(PropertiesClasses.EmailPropertiesClass.PR_SEARCH_KEY);
                saved.SearchKey = toHexString(searchKeyValue);
            }
            catch { }
            try
            {
                object deleteAfterSubmit = mailItem.DeleteAfterSubmit;
                saved.KeepsSentCopy = !(deleteAfterSubmit is bool deleted && deleted);
            }
            catch { }
            try
            {
                object sentFolderObject = mailItem.SaveSentMessageFolder;
                if (sentFolderObject != null)
                {
                    dynamic sentFolder = sentFolderObject;
                    saved.SentFolderEntryId = sentFolder.EntryID as string;
                    saved.SentFolderStoreId = sentFolder.StoreID as string;
                }
            }
            catch { }

            return saved;
        }

        private static string toHexString(object value)
        {
            // Byte arrays become uppercase hex, for example {0x0A, 0xFF} becomes "0AFF"; empty
            // input yields null, so an empty key never matches.
            byte[] bytes = value as byte[];
            if (bytes != null)
            {
                return bytes.Length > 0 ? Convert.ToHexString(bytes) : null;
            }

            string text = value as string;
            return text != null && text.Length > 0 ? text.ToUpperInvariant() : null;
        }

        private SendOutcome recoverFromSendFailure(SavedMessage savedMessage, Exception sendEx, bool sendHandedOff, out string note, out string errorMessage)
        {
            note = string.Empty;
            errorMessage = string.Empty;

            Exception lastEx = sendEx;
            bool notFoundAfterHandoff = false;
            string reference = savedMessage.EntryId;
            string referenceStoreId = savedMessage.StoreId;
            string contextPrefix = "Outlook-Senden" + (sendHandedOff ? " nach Übergabe" : " vor Übergabe") + " (" + exceptionMessageText(sendEx) + ")";

            // Without an EntryId the draft cannot be looked up, so no round runs and the result is
            // Failed with the original exception.
            if (!string.IsNullOrEmpty(reference))
            {
                for (int attempt = 1; attempt <= MaxAttempts; attempt++)
                {
                    // A false return from the wait hook stops all further rounds at once, for
                    // example when sleeping is no longer allowed.
                    if (!waitBeforeAttempt(attempt))
                    {
                        break;
                    }

                    // Reset each round, so only the outcome of the last round decides which
                    // failure message is used at the end.
                    notFoundAfterHandoff = false;
                    try
                    {
                        object app = getOutlookApplication();
                        if (app == null)
                        {
                            lastEx = new Exception(OutlookApplicationProvider.GetNotAvailableMessage());
                            // With no Outlook instance available this round is spent; the next one
                            // waits again and retries.
                            continue;
                        }

                        dynamic application = app;

                        object resolvedItem = null;
                        bool isResolved = true;
                        try
                        {
                            resolvedItem = string.IsNullOrEmpty(referenceStoreId)
                                ? application.Session.GetItemFromID(reference)
                                : application.Session.GetItemFromID(reference, referenceStoreId);
                        }
                        catch (Exception resolveEx) when (GetIsItemNotFound(resolveEx))
                        {
                            isResolved = false;
                            lastEx = resolveEx;
                        }

                        if (!isResolved)
                        {
                            if (!sendHandedOff)
                            {
                                Report(contextPrefix + " gescheitert; nichts in diesem Anlauf an Outlook gesendet - Entwurf ist weg, von vorn", null);
                                errorMessage = GetConnectionLostMessage(sendEx);
                                return SendOutcome.DraftLost;
                            }

                            SentState state = FindSentMessage(app, savedMessage, out string unsentEntryId, out string unsentStoreId);
                            if (state == SentState.InSentItems)
                            {
                                Report(contextPrefix + " gescheitert; im Sent Items wiedergefunden", null);
                                note = SharedGlobalStrings.OutlookNachVerbindungsabbruchInGesendeteElemente;
                                return SendOutcome.Sent;
                            }

                            if (state == SentState.InOutbox)
                            {
                                Report(contextPrefix + " gescheitert; noch im Outbox, Server hat submit verweigert", null);
                                note = SharedGlobalStrings.OutlookNachVerbindungsabbruchBereitsUebergeben;
                                return SendOutcome.Sent;
                            }

                            // Unknown means there is no search key or no sent copy is kept, so
                            // absence proves nothing; it is reported as Sent rather than risking a
                            // second mail.
                            if (state == SentState.Unknown)
                            {
                                Report(contextPrefix + " gescheitert; Outlook antwortet nicht mehr im Sent Items-Zugriff", null);
                                note = SharedGlobalStrings.OutlookNachVerbindungsabbruchNichtMehrInEntwuerfen;
                                return SendOutcome.Sent;
                            }

                            if (state == SentState.NotSubmitted)
                            {
                                dynamic unsentItem = string.IsNullOrEmpty(unsentStoreId)
                                    ? application.Session.GetItemFromID(unsentEntryId)
                                    : application.Session.GetItemFromID(unsentEntryId, unsentStoreId);

                                // The copy found in Outbox or Drafts is re-read because its state
                                // may have changed since the table row was read; it is sent only
                                // while neither Sent nor Submitted.
                                if ((bool)unsentItem.Sent || (bool)unsentItem.Submitted)
                                {
                                    Report(contextPrefix + " gescheitert; Outlook versandte kurz vor dem Senden-Versuch", null);
                                    note = SharedGlobalStrings.OutlookNachVerbindungsabbruchBereitsUebergeben;
                                    return SendOutcome.Sent;
                                }

                                unsentItem.Send();
                                Report(contextPrefix + " gescheitert; unsent twin nach " + attempt.ToString() + ". Versuch versandt", null);
                                note = SharedGlobalStrings.OutlookNachVerbindungsabbruchGesendet;
                                return SendOutcome.Sent;
                            }

                            // Not found anywhere although a sent copy would be kept: the next
                            // round searches again, since Outlook may still be filing the item.
                            notFoundAfterHandoff = true;
                            continue;
                        }

                        dynamic draftItem = resolvedItem;
                        // A draft that Outlook already sent or submitted in the meantime must not
                        // be sent again; this is the check that prevents the double send.
                        if ((bool)draftItem.Sent || (bool)draftItem.Submitted)
                        {
                            Report(contextPrefix + " gescheitert; Outlook versandte kurz vor dem Senden-Versuch", null);
                            note = SharedGlobalStrings.OutlookNachVerbindungsabbruchBereitsUebergeben;
                            return SendOutcome.Sent;
                        }

                        // Marks this Send as handed off too, so a later round that cannot resolve
                        // the draft searches the folders instead of returning DraftLost.
                        sendHandedOff = true;
                        draftItem.Send();
                        Report(contextPrefix + " gescheitert; Entwurf nach " + attempt.ToString() + ". Versuch versandt", null);
                        note = SharedGlobalStrings.OutlookNachVerbindungsabbruchGesendet;
                        return SendOutcome.Sent;
                    }
                    catch (Exception ex)
                    {
                        // Any failure inside a round, including a new connection loss during the
                        // resend, is recorded and the next round is tried; after MaxAttempts
                        // rounds the result is Failed.
                        lastEx = ex;
                        continue;
                    }
                }
            }

            // Distinguishes "searched and definitely not found" from "never confirmed" so the
            // caller gets the more specific message.
            if (notFoundAfterHandoff)
            {
                Report("Outlook-Senden abgebrochen; nach " + MaxAttempts.ToString() + " Versuchen weder im Sent Items noch im Outbox gefunden", sendEx);
                errorMessage = string.Format(SharedGlobalStrings.OutlookVerbindungAbgebrochenNachrichtNichtGefunden, exceptionMessageText(sendEx));
                return SendOutcome.Failed;
            }

            Report("Outlook-Senden abgebrochen; nach " + MaxAttempts.ToString() + " Versuchen nicht bestätigt", lastEx);
            errorMessage = GetConnectionLostMessage(lastEx);
            return SendOutcome.Failed;
        }

        /**
         * Classifies where the saved message stands.
         */
        public static SentState FindSentMessage(object outlookApplicationObject, SavedMessage savedMessage)
        {
            string unsentEntryId, unsentStoreId;
            return FindSentMessage(outlookApplicationObject, savedMessage, out unsentEntryId, out unsentStoreId);
        }

        /**
         * Like the plain overload, but on NotSubmitted also hands back
         * the unsent copy's EntryId/StoreId.
         *
         * Sent Items are searched first (the item's own sent folder, the
         * store's and the session's default one), then Outbox and Drafts.
         */
        public static SentState FindSentMessage(object outlookApplicationObject, SavedMessage savedMessage, out string unsentEntryId, out string unsentStoreId)
        {
            unsentEntryId = null;
            unsentStoreId = null;

            // Every folder search matches on the search key, so without one the state cannot be
            // decided.
            if (savedMessage == null || string.IsNullOrEmpty(savedMessage.SearchKey))
            {
                return SentState.Unknown;
            }

            dynamic application = outlookApplicationObject;
            object session = application.Session;

            // 5 = olFolderSentMail
            foreach (object sentFolder in collectCandidateFolders(session, savedMessage.StoreId, 5, savedMessage.SentFolderEntryId, savedMessage.SentFolderStoreId))
            {
                if (TryFindInFolder(sentFolder, savedMessage.SearchKey, out bool sentSubmitted, out string sentEntryId))
                {
                    return SentState.InSentItems;
                }
            }

            // 4 = olFolderOutbox, 16 = olFolderDrafts
            foreach (int folderType in new[] { 4, 16 })
            {
                foreach (object folder in collectCandidateFolders(session, savedMessage.StoreId, folderType, null, null))
                {
                    if (TryFindInFolder(folder, savedMessage.SearchKey, out bool submitted, out string entryId))
                    {
                        if (submitted)
                        {
                            return SentState.InOutbox;
                        }

                        if (!string.IsNullOrEmpty(entryId))
                        {
                            unsentEntryId = entryId;
                            try
                            {
                                dynamic dynamicFolder = folder;
                                unsentStoreId = dynamicFolder.StoreID as string;
                            }
                            catch { }
                            return SentState.NotSubmitted;
                        }
                    }
                }
            }

            // When the item is deleted after submit, no sent copy exists, so not finding one is no
            // proof that it was not sent.
            if (!savedMessage.KeepsSentCopy)
            {
                return SentState.Unknown;
            }

            return SentState.NotFound;
        }

        /**
         * Collects the folder given by its EntryId, the default folder of
         * the type in the item's store and the session's default folder
         * of the type, each folder once. A folder that cannot be opened
         * is skipped.
         */
        private static List<object> collectCandidateFolders(object session, string storeId, int folderType, string folderEntryId, string folderStoreId)
        {
            List<object> folders = new List<object>();
            HashSet<string> seenEntryIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            dynamic outlookSession = session;

            if (!string.IsNullOrEmpty(folderEntryId))
            {
                tryAddFolder(() => string.IsNullOrEmpty(folderStoreId)
                    ? outlookSession.GetFolderFromID(folderEntryId)
                    : outlookSession.GetFolderFromID(folderEntryId, folderStoreId),
                    seenEntryIds, folders);
            }

            if (!string.IsNullOrEmpty(storeId))
            {
                tryAddFolder(() => outlookSession.GetStoreFromID(storeId).GetDefaultFolder(folderType), seenEntryIds, folders);
            }

            // Also added are folders in other stores; seenEntryIds keeps a folder reached by two
            // of these routes from being scanned twice.
            tryAddFolder(() => outlookSession.GetDefaultFolder(folderType), seenEntryIds, folders);

            return folders;
        }

        private static void tryAddFolder(Func<object> getFolder, HashSet<string> seenEntryIds, List<object> folders)
        {
            try
            {
                object folder = getFolder();
                if (folder == null)
                {
                    return;
                }

                dynamic dynamicFolder = folder;
                string entryId = dynamicFolder.EntryID as string;
                // A folder whose EntryID cannot be read is keyed by the empty string, so only the
                // first such folder is kept.
                if (seenEntryIds.Add(entryId ?? string.Empty))
                {
                    folders.Add(folder);
                }
            }
            catch { }
        }

        public static bool FolderContains(object folderObject, string searchKey, bool requireSubmitted)
        {
            return TryFindInFolder(folderObject, searchKey, out bool submitted, out _) && (submitted || !requireSubmitted);
        }

        /**
         * Looks for the search key in the first MaxRowsToScan rows of the
         * folder's table and reports whether the match was submitted and
         * its EntryId.
         */
        public static bool TryFindInFolder(object folderObject, string searchKey, out bool submitted, out string entryId)
        {
            submitted = false;
            entryId = null;

            if (folderObject == null || string.IsNullOrEmpty(searchKey))
            {
                return false;
            }

            dynamic folder = folderObject;
            dynamic table = folder.GetTable();
            // Column order matters: GetArray is read by position as search key, flags, then
            // EntryID at offsets 0, 1 and 2.
            table.Columns.RemoveAll();
            table.Columns.Add(PropertiesClasses.EmailPropertiesClass.PR_SEARCH_KEY);
            table.Columns.Add("PR_DELETE_AFTER_SUBMIT");
            table.Columns.Add("EntryID");
            // Newest items come first, so the recently sent mail falls inside the first
            // MaxRowsToScan (500) rows; older matches beyond that are not seen.
            table.Sort("LastModificationTime", true);
            if ((bool)table.EndOfTable)
            {
                return false;
            }

            System.Array rows = table.GetArray(MaxRowsToScan) as System.Array;
            if (rows == null || rows.Rank != 2) return false;

            int colFirst = rows.GetLowerBound(1);
            for (int i = rows.GetLowerBound(0); i <= rows.GetUpperBound(0); i++)
            {
                // Compared as hex without regard to case, matching the uppercase form produced by
                // toHexString for the captured key.
                if (!string.Equals(toHexString(rows.GetValue(i, colFirst)), searchKey, StringComparison.OrdinalIgnoreCase)) continue;
                object flagsValue = rows.GetValue(i, colFirst + 1);
                // Bit 4 of the second column is taken as the submitted mark; a null cell counts as
                // not submitted.
                submitted = flagsValue != null && (Convert.ToInt32(flagsValue) & 4) != 0;
                entryId = toHexString(rows.GetValue(i, colFirst + 2));
                return true;
            }
            return false;
        }

        private static bool outlookSendRecoveryWaitBeforeAttemptDefaultHandler(int attempt)
        {
            // The attempt is clamped to 1..3, so attempt 1 waits 3 s, attempt 2 waits 10 s, and
            // attempt 3 or any later attempt waits 20 s.
            int seconds = PausesInSeconds[Math.Min(Math.Max(attempt, 1), PausesInSeconds.Length) - 1];
            // A heartbeat tick on both sides of the sleep keeps a long pause from looking like a
            // hung process.
            ProcessingHeartbeat.Tick();
            SleepHelper.Instance.Sleep(seconds * 1000);
            ProcessingHeartbeat.Tick();
            return SleepHelper.Instance.GetCanSleep();
        }

        private static void outlookSendRecoveryReportDefaultHandler(string message, Exception ex)
        {
            if (ex != null)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, message));
            }
            else
            {
                HealthLogger.Warn(message);
            }
        }
    }
}
