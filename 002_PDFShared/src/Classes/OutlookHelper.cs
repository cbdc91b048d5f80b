using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using static PDFShared.Classes._Options.SendSettings;

namespace PDFShared.Classes;

public static class OutlookHelper
{
    /// <summary>
    /// Outlook COM automation needs a single-threaded apartment, so the action runs on its own STA
    /// thread and the caller blocks until it finishes. In a worker process it runs inline on the
    /// current thread.
    /// </summary>
    public static void RunOnTemporaryThread(Action action)
    {
        if (_Service.Processor.IsWorkerProcess) { action.Invoke(); return; }

        // Sonst passieren mehrmals E-Mail Verbindungen
        CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
        CultureInfo cultureInfoUI = Thread.CurrentThread.CurrentUICulture;

        ExceptionDispatchInfo? _taskException = null;

        Thread thread = new(() =>
        {
            // Ansonsten wird die Sprache im Thread nicht richtig gesetzt und im Outlook kommt zB "ComException: Das Element wurde in der Auflistung E-Mail-Konten nicht gefunden."
            try
            {
                Thread.CurrentThread.CurrentCulture = cultureInfo;
                Thread.CurrentThread.CurrentUICulture = cultureInfoUI;
                action.Invoke();
            }
            catch (Exception ex)
            {
                // The exception is captured here so it can be rethrown on the calling thread with
                // its original stack trace.
                _taskException = ExceptionDispatchInfo.Capture(ex);
            }
        })
        {
            IsBackground = true,
            Name = @"Outlook-Thread",
        };
        // The apartment state must be set before Start; setting it later has no effect on a
        // running thread.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // Join makes this call synchronous, so values written inside the action can be read as
        // soon as this method returns.
        thread.Join();

        // Sonst bleibt der Fehler falschem Thread gefangen
        _taskException?.Throw();
    }

    public static bool TryGetEmailAccounts(out List<string> smtpAdresses, out string errorMsg)
    {
        bool getOk = false;
        List<string>? _smtpAdresses = null;
        string _errorMsg = string.Empty;

        RunOnTemporaryThread(() => { getOk = TryGetEmailAccountsInternal(out _smtpAdresses, out _errorMsg); });

        smtpAdresses = _smtpAdresses ?? new List<string>();
        errorMsg = _errorMsg;
        return getOk;
    }

    static bool TryGetEmailAccountsInternal(out List<string> smtpAdresses, out string errorMsg)
    {
        smtpAdresses = new();
        errorMsg = string.Empty;

        object? application = OutlookConnection.GetApplication();
        if (application != null)
        {
            // Im Service kann es sein, dass in ganz seltenen Fällen durch Kollisionen im Outlook ein Fehler auftritt
            for (int i = 0; i < 15; i++)
            {
                try
                {
                    dynamic accounts = ((dynamic) application).Session.Accounts;
                    int accountsCount = accounts.Count;
                    // The Outlook Accounts collection is indexed from 1 to Count, not from 0.
                    for (int a = 1; a <= accountsCount; a++)
                        smtpAdresses.Add(GetAccountSmtpAddress((object) accounts.Item(a)));
                    break;
                }
                catch (Exception ex)
                {
                    Thread.Sleep(300);
                    // Addresses added before the failure are dropped so the next attempt does not
                    // add them twice.
                    smtpAdresses.Clear();
                    if (i == 14)
                        errorMsg = SharedGlobalStrings.FehlerBeimErmittelnDerOutlookKonten + @": " + (ex.InnerException ?? ex).Message;

                    // Er hat die Garbagebehandlung nicht die finalizer für openXml IDisposables durchgeführt und somit file in Verwendung...
                    CollectIf(true);
                }
            }
        }

        // An empty result with no error still counts as a failure, so a true return always comes
        // with at least one address.
        if (string.IsNullOrEmpty(errorMsg) && !smtpAdresses.Any())
            errorMsg = SharedGlobalStrings.EsWurdenKeineOutlookKontenGefunden;

        return string.IsNullOrEmpty(errorMsg);
    }

    public static bool GetIsEmailAccountNeeded(OutlookSettings outlookSettings)
    {
        // For the default account, a lookup is only needed when CheckDefaultAccount is set. A
        // custom account always needs one.
        bool needed = outlookSettings.Account == OutlookSettings.Accounts.Default && outlookSettings.CheckDefaultAccount;
        if (outlookSettings.Account == OutlookSettings.Accounts.Custom && string.IsNullOrWhiteSpace(outlookSettings.CustomSMTPAddress))
        {
            // A custom account with a blank address is logged and reported as not needed.
            ErrorLog.Instance.Add(new ErrorLogItem(new Exception("SendMailOutlook: Es wurde in SendSettings ein benutzerdefinierter Account für Outlook ausgewählt, aber keine Outlook-E-Mail Adresse angegeben."), string.Empty));
            return false;
        }
        return needed || outlookSettings.Account == OutlookSettings.Accounts.Custom;
    }

    /// <summary>
    /// True, wenn kein Account benötigt wird oder der Account erfolgreich aufgelöst UND gesetzt wurde;
    /// False wenn Konfiguration kaputt ist. Im letzteren Fall ist der aufrufende Send-Pfad zu
    /// stoppen — die Failure ist bereits in ErrorLog angeloggt.
    /// Custom-Account: configured-but-unresolvable → false (kein stilles Outlook-Default-Fallback).
    /// </summary>
    public static bool TryAssignSendAccountOrLog(object mailItem, OutlookSettings outlookSettings, string context)
    {
        if (!GetIsEmailAccountNeeded(outlookSettings))
            return outlookSettings.Account != OutlookSettings.Accounts.Custom;

        // When an account is needed but cannot be resolved, SendUsingAccount stays unset and false
        // is returned.
        if (TryGetEmailAccount(outlookSettings, out object? account, out string? accountErrorMsg))
        {
            OutlookLateBinding.SetPropertyRef(mailItem, "SendUsingAccount", account);
            return true;
        }

        string desired = outlookSettings.Account == OutlookSettings.Accounts.Custom
            ? outlookSettings.CustomSMTPAddress
            : @"<Standardkonto>";
        ErrorLog.Instance.Add(new ErrorLogItem(new Exception(
            $@"Outlook-Konto '{desired}' nicht aufgelöst, Versand wird abgebrochen. Kontext: {context} | Fehler: {accountErrorMsg}".Trim()), string.Empty));
        return false;
    }

    public static bool TryGetEmailAccount(OutlookSettings outlookSettings, out object? account, out string errorMsg)
    {
        if (outlookSettings.Account == OutlookSettings.Accounts.Default)
            return TryGetDefaultEmailAccount(out account, out errorMsg);

        return TryGetCustomEmailAccount(outlookSettings.CustomSMTPAddress, out account, out errorMsg);
    }

    public static bool TryGetCustomEmailAccount(string smtpAdress, out object? customAccount, out string errorMsg)
    {
        customAccount = null;
        errorMsg = string.Empty;

        object? application = OutlookConnection.GetApplication();
        if (application != null)
        {
            // Im Service kann es sein, dass in ganz seltenen Fällen durch Kollisionen im Outlook ein Fehler auftritt
            for (int i = 0; i < 15; i++)
            {
                try
                {
                    dynamic accounts = ((dynamic) application).Session.Accounts;
                    int accountsCount = accounts.Count;
                    for (int a = 1; a <= accountsCount; a++)
                    {
                        object account = accounts.Item(a);
                        // The match ignores case by lowering both sides with the current culture.
                        // A null smtpAdress is compared as an empty string.
                        if (GetAccountSmtpAddress(account).ToLower() == (smtpAdress ?? string.Empty).ToLower())
                        {
                            customAccount = account;
                            return true;
                        }
                    }
                    // When no account matches, the loop ends without retrying, because only
                    // exceptions trigger another attempt.
                    errorMsg = SharedGlobalStrings.FehlerBeimErmittelnDesOutlookEmailKontos + @": " + smtpAdress + @": " + SharedGlobalStrings.EsWurdenKeineOutlookKontenGefunden;
                    break;
                }
                catch (Exception ex)
                {
                    Thread.Sleep(300);
                    customAccount = null;
                    if (i == 14)
                        errorMsg = SharedGlobalStrings.FehlerBeimErmittelnDesOutlookEmailKontos + @": " + smtpAdress + @" | " + (ex.InnerException ?? ex).Message;

                    // Er hat die Garbagebehandlung nicht die finalizer für openXml IDisposables durchgeführt und somit file in Verwendung...
                    CollectIf(true);
                }
            }
        }
        return false;
    }

    public static bool TryGetDefaultEmailAddress(out string smtpAddress, out string errorMsg)
    {
        string? _smtpAddress = null;
        string _errorMsg = string.Empty;
        bool getOk = false;

        RunOnTemporaryThread(() => { getOk = TryGetDefaultEmailAddressInternal(out _smtpAddress, out _errorMsg); });

        smtpAddress = _smtpAddress ?? string.Empty;
        errorMsg = _errorMsg;
        return getOk;
    }

    static bool TryGetDefaultEmailAddressInternal(out string smtpAddress, out string errorMsg)
    {
        smtpAddress      = string.Empty;
        errorMsg         = string.Empty;
        bool defaultHit = TryGetDefaultEmailAccount(out object? defaultAccount, out errorMsg);
        if (defaultHit)
        {
            // The SMTP address is read from the account's CurrentUser entry, not from the session.
            string? _smtpAddress = GetSMTPAddress((object) ((dynamic) defaultAccount).CurrentUser.AddressEntry);
            if (_smtpAddress != null) smtpAddress = _smtpAddress;
        }
        // Success requires a non-empty address, even when the account itself was found.
        return !string.IsNullOrEmpty(smtpAddress);
    }

    public static bool TryGetDefaultEmailAccount(out object? defaultAccount, out string? errorMsg)
    {
        defaultAccount    = null;
        errorMsg          = null;
        object? application = OutlookConnection.GetApplication();
        if (application != null)
        {
            // Im Service kann es sein, dass in ganz seltenen Fällen durch Kollisionen im Outlook ein Fehler auftritt
            for (int i = 0; i < 15; i++)
            {
                try
                {
                    string? defaultSmtpAdress = GetSMTPAddress((object) ((dynamic) application).Session.CurrentUser.AddressEntry);
                    // A null address is turned into an exception so that it goes through the same
                    // retry path as a COM failure.
                    if (defaultSmtpAdress == null) throw new Exception();
                    // TryGetCustomEmailAccount runs its own retry loop of up to 15 attempts.
                    // Nested inside this loop, that allows up to 225 account lookups before the
                    // method returns false.
                    if (!TryGetCustomEmailAccount(defaultSmtpAdress, out defaultAccount, out errorMsg))
                        throw new Exception(errorMsg);
                    return true;
                }
                catch (Exception ex)
                {
                    Thread.Sleep(300);
                    defaultAccount = null;
                    if (i == 14)
                        errorMsg = SharedGlobalStrings.FehlerBeimErmittelnDesOutlookStandardKontos + @": " + (ex.InnerException ?? ex).Message;

                    // Er hat die Garbagebehandlung nicht die finalizer für openXml IDisposables durchgeführt und somit file in Verwendung...
                    CollectIf(true);
                }
            }
        }
        return false;
    }

    public static string GetAccountSmtpAddress(object? account)
    {
        string? smtpAdress;
        // adapted from http://code.viadeo.com/2009/03/17/outlook-tip-3-working-out-the-sender-adress/
        // School/Exchange accounts

        // First try Mapi accounts
        try
        {
            // MailAddress can hold a value that is not an SMTP address, so it is only accepted
            // when it contains an @. Any exception here falls through to the Exchange path.
            smtpAdress = ((dynamic) account)?.MailAddress as string;
            if (!string.IsNullOrWhiteSpace(smtpAdress) && smtpAdress.Contains(@"@")) // maybe contains something else than a smtp address
                return smtpAdress.Trim();
        }
        catch
        {
        }

        // Now try Exchange accounts
        return GetSMTPAddress((object?) ((dynamic) account)?.CurrentUser?.AddressEntry); // exchange object model
    }

    public static string GetSMTPAddress(object? addressEntry)
    {
        // http://www.dotnetmonster.com/Uwe/Forum.aspx/vsto-office-programming/3121/Outlook-2003-Address-Changes
        // Adapted from http://www.cambiaresearch.com/articles/62/getting-the-primary-smtp-address-with-extended-mapi
        string smtpAddress = string.Empty;

        try
        {
            if (addressEntry != null)
            {
                // Zuerst ("der schnellste") über ExchangeUser den SMTP-Wert ermitteln
                // zB Lokale PST-Datenbanken werden beim addressEntry.Type == "SMTP" ermittelt
                if ((string) ((dynamic) addressEntry).Type == @"EX")
                {
                    // https://learn.microsoft.com/de-de/previous-versions/office/troubleshoot/office-developer/get-e-mail-address-exchange-object-model
                    object exchangeUser = ((dynamic) addressEntry).GetExchangeUser();
                    if (exchangeUser != null)
                        smtpAddress = ((dynamic) exchangeUser).PrimarySmtpAddress;
                }
                else
                {
                    smtpAddress = ((dynamic) addressEntry).Address;
                }

                // Wenn über obige Lösungen der SMTP-Wert nicht ergattert werden kann
                // wird nun "Schritt für Schritt" versucht an den SMTP-Wert zu kommen
                object propertyAccessor = ((dynamic) addressEntry).PropertyAccessor;
                if (propertyAccessor != null)
                {
                    // The MAPI properties are only read while there is still no value containing
                    // an @. Each read swallows its own exceptions, so a missing property does not
                    // end the lookup.
                    if (string.IsNullOrEmpty(smtpAddress) || !smtpAddress.Contains(@"@"))
                    {
                        try
                        {
                            smtpAddress = ((dynamic) propertyAccessor).GetProperty(@"http://schemas.microsoft.com/mapi/proptag/0x39FE001E") as string;
                        }
                        catch { }
                    }
                    if (string.IsNullOrEmpty(smtpAddress) || !smtpAddress.Contains(@"@"))
                    {
                        try
                        {
                            string[]? addressEntryUserTypeProperties = OutlookLateBinding.ToStringArray((object) ((dynamic) propertyAccessor).GetProperty(@"http://schemas.microsoft.com/mapi/proptag/0x8083001E"));
                            if (addressEntryUserTypeProperties != null)
                            {
                                // Only entries that contain "smtp" in any casing and an @ are
                                // kept. One with an upper-case "SMTP" is preferred; otherwise the
                                // first remaining entry is used.
                                addressEntryUserTypeProperties = addressEntryUserTypeProperties.Where(m => m != null && m.IndexOf(@"smtp", StringComparison.OrdinalIgnoreCase) >= 0 && m.Contains(@"@")).ToArray();
                                if (addressEntryUserTypeProperties.IsNotNullOrEmpty())
                                    smtpAddress = addressEntryUserTypeProperties.FirstOrDefault(m => m.IndexOf(@"SMTP", StringComparison.InvariantCulture) >= 0) ?? addressEntryUserTypeProperties.First();
                            }
                        }
                        catch { }
                    }
                }

                // A leading "SMTP:" prefix in any casing is removed from the result and the
                // surrounding whitespace is trimmed.
                if (!string.IsNullOrEmpty(smtpAddress))
                {
                    smtpAddress = Regex.Replace(smtpAddress, @"^\s*smtp:", string.Empty, RegexOptions.IgnoreCase)
                                             .Trim();
                }
            }
        }
        catch (Exception exception)
        {
            // Any error is logged, and whatever address was found up to that point is still
            // returned.
            ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
        }
        // The method never returns null. A failed lookup yields an empty string.
        return smtpAddress ?? string.Empty;
    }

    public static void CollectIf(bool condition)
    {
        // Er hat die Garbagebehandlung nicht die finalizer für openXml IDisposables durchgeführt und somit file in Verwendung...
        if (condition)
        {
            // Two collect-and-wait rounds: objects kept alive only by pending finalizers can be
            // collected in the second round, which releases the COM and file handles they hold.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
