/*
 * Holds the options for sending mail: the account type (SMTP by default, or Outlook, Exchange
 * Online or an on-premise Exchange account), SMTP host, port, credentials, encryption and
 * certificate checks, S/MIME signing, a pause after sending, and nested settings objects for
 * Outlook, Exchange Online and Exchange. Stored passwords are either encrypted text or the
 * cCredentialManagerPlaceholder value. The Get and Try password methods send both the SMTP
 * password and the S/MIME certificate password through TryResolvePassword, which reads the
 * placeholder case from PasswordMigrationHelper and decrypts the other case. Static helpers turn
 * enum values into SharedGlobalStrings text and build the list of account types to offer.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace PDFShared.Classes._Options
{
    /// <summary>
    /// A new instance is usable without setup: every string field starts empty except the two
    /// credential targets, which start null, and all three nested settings objects already exist.
    /// </summary>
    public class SendSettings
    {
        /// <summary>
        /// Members have no explicit values, so their numbers follow declaration order from 0
        /// (Outlook 0 through Exchange 3); adding a member anywhere but the end would renumber
        /// those after it.
        /// </summary>
        public enum AccountTypes
        {
            Outlook,
            SMTP,
            ExchangeOnline,

            // The main program's editors and menus list these names.
            Exchange
        }

        /// <summary>
        /// A new SendSettings starts at Auto (see _smtpEncryption), and each member has its own
        /// text in GetSMTPEncryptionsDescription.
        /// </summary>
        public enum SMTPEncryptions
        {
            None,
            Auto,
            SslOnConnect,
            StartTls,
            StartTlsWhenAvailable
        }

        public enum Purposes
        {
            Notification,
            Transmission
        }

        public enum SMIMECertificateSources
        {
            WindowsStore,
            File
        }

        /// <summary>
        /// Sender identity and timeout for the ExchangeOnline account type; SendSettings creates
        /// one instance up front, so ExchangeOnline is non-null unless something assigns null to
        /// it.
        /// </summary>
        public class ExchangeOnlineSettings
        {
            private string _senderName = string.Empty;

            public string SenderName
            {
                get
                {
                    return _senderName;
                }
                set
                {
                    _senderName = value;
                }
            }

            private string _senderEmailAddress = string.Empty;

            public string SenderEmailAddress
            {
                get
                {
                    return _senderEmailAddress;
                }
                set
                {
                    _senderEmailAddress = value;
                }
            }

            /// <summary>
            /// Defaults to 30 seconds; the setter stores any int, including zero or negative
            /// values, without checking.
            /// </summary>
            private int _timeoutInSeconds = 30;

            public int TimeoutInSeconds
            {
                get
                {
                    return _timeoutInSeconds;
                }
                set
                {
                    _timeoutInSeconds = value;
                }
            }
        }

        /// <summary>
        /// The on-premise Exchange account of another version's send settings (ExchangeSettingsControl): the
        /// credentials (the Windows user's, or a user, password and domain), the sender address and the timeout.
        /// </summary>
        public class ExchangeSettings
        {
            public bool UseDefaultCredentials { get; set; }

            public string UserName { get; set; } = string.Empty;

            /// <summary>
            /// Stored as GetPasswordEncrypted returns it.
            /// </summary>
            public string Password { get; set; } = string.Empty;

            public string Domain { get; set; } = string.Empty;

            public string EmailAddress { get; set; } = string.Empty;

            /// <summary>
            /// The same default as ExchangeOnlineSettings' timeout.
            /// </summary>
            public int TimeoutInSeconds { get; set; } = 30;
        }

        /// <summary>
        /// Options for the Outlook account type; Account starts as Default, the first member of
        /// Accounts, because the field has no initializer.
        /// </summary>
        public class OutlookSettings
        {
            public enum Accounts
            {
                Default,
                Custom
            }

            private Accounts _account;

            public Accounts Account
            {
                get
                {
                    return _account;
                }
                set
                {
                    _account = value;
                }
            }

            private bool _checkDefaultAccount = true;

            public bool CheckDefaultAccount
            {
                get
                {
                    return _checkDefaultAccount;
                }
                set
                {
                    _checkDefaultAccount = value;
                }
            }

            private string _customSMTPAddress = string.Empty;

            public string CustomSMTPAddress
            {
                get
                {
                    return _customSMTPAddress;
                }
                set
                {
                    _customSMTPAddress = value;
                }
            }
        }

        private bool _pauseAfterSending;

        public bool PauseAfterSending
        {
            get
            {
                return _pauseAfterSending;
            }
            set
            {
                _pauseAfterSending = value;
            }
        }

        /// <summary>
        /// New settings use SMTP, a type GetAccountTypes never removes, so the default is always
        /// among the offered types.
        /// </summary>
        private AccountTypes _accountType = AccountTypes.SMTP;

        public AccountTypes AccountType
        {
            get
            {
                return _accountType;
            }
            set
            {
                _accountType = value;
            }
        }

        /// <summary>
        /// The 30-second default is held separately from PauseAfterSending; nothing in this class
        /// ties the two values together.
        /// </summary>
        private int _pauseInSeconds = 30;

        public int PauseInSeconds
        {
            get
            {
                return _pauseInSeconds;
            }
            set
            {
                _pauseInSeconds = value;
            }
        }

        private string _host = string.Empty;

        public string Host
        {
            get
            {
                return _host;
            }
            set
            {
                _host = value;
            }
        }

        /// <summary>
        /// Port 25 is the standard SMTP port; changing SMTPEncryption does not change this value.
        /// </summary>
        private int _port = 25;

        public int Port
        {
            get
            {
                return _port;
            }
            set
            {
                _port = value;
            }
        }

        private string _userName = string.Empty;

        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }

        /// <summary>
        /// TryResolvePassword treats this value either as exactly cCredentialManagerPlaceholder or
        /// as text from GetPasswordEncrypted, so read it through TryGetPassword rather than
        /// directly.
        /// </summary>
        private string _password = string.Empty;
        /// <summary>
        /// TryResolvePassword compares stored passwords against this same literal, so changing one
        /// without the other stops placeholder passwords from being read from the credential store.
        /// </summary>
        public const string cCredentialManagerPlaceholder = "[CREDENTIAL_MANAGER]";

        /// <summary>
        /// No initializer, so it starts null; with the JsonProperty setting below, a null target is
        /// left out of the serialized JSON instead of being written as null.
        /// </summary>
        private string _credentialTarget;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CredentialTarget
        {
            get
            {
                return _credentialTarget;
            }
            set
            {
                _credentialTarget = value;
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        private string _senderName = string.Empty;

        public string SenderName
        {
            get { return _senderName; }
            set { _senderName = value; }
        }

        private string _senderEmailAddress = string.Empty;

        public string SenderEmailAddress
        {
            get
            {
                return _senderEmailAddress;
            }
            set
            {
                _senderEmailAddress = value;
            }
        }

        /// <summary>
        /// Auto is the default; the value is only stored here and is described in text by
        /// GetSMTPEncryptionsDescription.
        /// </summary>
        private SMTPEncryptions _smtpEncryption = SMTPEncryptions.Auto;

        public SMTPEncryptions SMTPEncryption
        {
            get
            {
                return _smtpEncryption;
            }
            set
            {
                _smtpEncryption = value;
            }
        }

        /// <summary>
        /// Starts true while IgnoreCertificateErrors starts false; the two flags are stored
        /// independently and nothing here keeps them consistent.
        /// </summary>
        private bool _checkCertificateRevocation = true;

        public bool CheckCertificateRevocation
        {
            get
            {
                return _checkCertificateRevocation;
            }
            set
            {
                _checkCertificateRevocation = value;
            }
        }

        private bool _ignoreCertificateErrors;

        public bool IgnoreCertificateErrors
        {
            get
            {
                return _ignoreCertificateErrors;
            }
            set
            {
                _ignoreCertificateErrors = value;
            }
        }

        private bool _enableSMIMESigning;

        public bool EnableSMIMESigning
        {
            get
            {
                return _enableSMIMESigning;
            }
            set
            {
                _enableSMIMESigning = value;
            }
        }

        /// <summary>
        /// Starts as WindowsStore, the first member of SMIMECertificateSources, because the field
        /// has no initializer.
        /// </summary>
        private SMIMECertificateSources _smimeCertificateSource;

        public SMIMECertificateSources SMIMECertificateSource
        {
            get
            {
                return _smimeCertificateSource;
            }
            set
            {
                _smimeCertificateSource = value;
            }
        }

        private string _smimeCertificateThumbprint = string.Empty;

        public string SMIMECertificateThumbprint
        {
            get
            {
                return _smimeCertificateThumbprint;
            }
            set
            {
                _smimeCertificateThumbprint = value;
            }
        }

        private string _smimeCertificatePath = string.Empty;

        public string SMIMECertificatePath
        {
            get
            {
                return _smimeCertificatePath;
            }
            set
            {
                _smimeCertificatePath = value;
            }
        }

        /// <summary>
        /// Read the same way as Password: either encrypted text or the placeholder, resolved by
        /// TryGetSMIMECertificatePassword together with SMIMECredentialTarget.
        /// </summary>
        private string _smimeCertificatePassword = string.Empty;

        public string SMIMECertificatePassword
        {
            get
            {
                return _smimeCertificatePassword;
            }
            set
            {
                _smimeCertificatePassword = value;
            }
        }

        /// <summary>
        /// Starts null and, like CredentialTarget, is omitted from the JSON while null.
        /// </summary>
        private string _smimeCredentialTarget;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SMIMECredentialTarget
        {
            get
            {
                return _smimeCredentialTarget;
            }
            set
            {
                _smimeCredentialTarget = value;
            }
        }

        /// <summary>
        /// Created eagerly so callers can set Outlook options without a null check on a fresh
        /// instance.
        /// </summary>
        private SendSettings.OutlookSettings _outlook = new SendSettings.OutlookSettings();

        public SendSettings.OutlookSettings Outlook
        {
            get
            {
                return _outlook;
            }
            set
            {
                _outlook = value;
            }
        }

        private SendSettings.ExchangeOnlineSettings _exchangeOnline = new SendSettings.ExchangeOnlineSettings();

        public SendSettings.ExchangeOnlineSettings ExchangeOnline
        {
            get
            {
                return _exchangeOnline;
            }
            set
            {
                _exchangeOnline = value;
            }
        }

        /// <summary>
        /// Starts as a non-null instance, the same as ExchangeOnline.
        /// </summary>
        public SendSettings.ExchangeSettings Exchange { get; set; } = new SendSettings.ExchangeSettings();

        /// <summary>
        /// Encrypts with AESEncryption; GetPasswordDecrypted(string) reverses it, so values written
        /// here are what TryResolvePassword expects on its non-placeholder path.
        /// </summary>
        public static string GetPasswordEncrypted(string password)
        {
            return AESEncryption.Encrypt(password, "");
        }

        /// <summary>
        /// Returns empty for null or empty input without calling AESEncryption; any exception
        /// during decryption is logged to ErrorLog and also yields empty, so callers cannot tell a
        /// failed decryption from a blank password.
        /// </summary>
        public static string GetPasswordDecrypted(string password)
        {
            if (string.IsNullOrEmpty(password))
                return string.Empty;

            try
            {
                return AESEncryption.Decrypt(password, "");
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                return string.Empty;
            }
        }

        /// <summary>
        /// Discards the success flag and problem text from TryGetPassword and returns only the
        /// password it produced.
        /// </summary>
        public string GetPasswordDecrypted()
        {
            string password;
            string problem;

            TryGetPassword(out password, out problem);

            return password;
        }

        /// <summary>
        /// Resolves Password with CredentialTarget as the target; on the non-placeholder path it
        /// always returns true with a null problem.
        /// </summary>
        public bool TryGetPassword(out string password, out string problem)
        {
            return TryResolvePassword(Password, CredentialTarget, "", out password, out problem);
        }

        /// <summary>
        /// Same pattern as GetPasswordDecrypted(): the flag and problem from
        /// TryGetSMIMECertificatePassword are dropped.
        /// </summary>
        public string GetSMIMECertificatePasswordDecrypted()
        {
            string password;
            string problem;

            TryGetSMIMECertificatePassword(out password, out problem);

            return password;
        }

        /// <summary>
        /// Resolves the S/MIME certificate password through the same path as the SMTP password, but
        /// with SMIMECredentialTarget as the target.
        /// </summary>
        public bool TryGetSMIMECertificatePassword(out string password, out string problem)
        {
            return TryResolvePassword(SMIMECertificatePassword, SMIMECredentialTarget, "", out password, out problem);
        }

        /// <summary>
        /// Example: a placeholder storedPassword with a null credentialTarget reads the entry named
        /// by defaultCredentialTarget, and the result and problem come from
        /// PasswordMigrationHelper; any other storedPassword, including an empty one, goes to
        /// GetPasswordDecrypted, so an empty stored value returns true with an empty password.
        /// </summary>
        private static bool TryResolvePassword(string storedPassword, string credentialTarget, string defaultCredentialTarget, out string password, out string problem)
        {
            if (storedPassword == "[CREDENTIAL_MANAGER]")
                return PasswordMigrationHelper.TryReadStoredPassword(string.IsNullOrEmpty(credentialTarget) ?
                            defaultCredentialTarget : credentialTarget, out password, out problem);

            // The out parameter must be assigned before returning; null here marks that no problem
            // occurred on the decryption path.
            problem = default(string);
            password = GetPasswordDecrypted(storedPassword);
            return true;
        }

        /// <summary>
        /// Exchange has no case here and falls through to default, returning an empty string like
        /// any value outside the enum.
        /// </summary>
        public static string GetAccountTypeDescription(AccountTypes accountType)
        {
            switch (accountType)
            {
                case AccountTypes.Outlook:
                    return SharedGlobalStrings.MitOutlook;

                case AccountTypes.SMTP:
                    return SharedGlobalStrings.ÜberEinenSMTPServer;

                case AccountTypes.ExchangeOnline:
                    return SharedGlobalStrings.ÜberEinenOnlineExchangeServer;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Values outside the five members, such as an integer cast to SMTPEncryptions, return an
        /// empty string.
        /// </summary>
        public static string GetSMTPEncryptionsDescription(SMTPEncryptions smtpEncryption)
        {
            switch (smtpEncryption)
            {
                case SMTPEncryptions.None:
                    return SharedGlobalStrings.Keine;

                case SMTPEncryptions.Auto:
                    return SharedGlobalStrings.AutomatischAushandelnEmpfohlen;

                case SMTPEncryptions.SslOnConnect:
                    return SharedGlobalStrings.UnmittelbarSSLoderTLSverwenden;

                case SMTPEncryptions.StartTls:
                    return SharedGlobalStrings.AusschließlichSTARTTLSzulassen;

                case SMTPEncryptions.StartTlsWhenAvailable:
                    return SharedGlobalStrings.STARTTLSverwendenFallsVerfügbar;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Example: the list starts as Outlook, SMTP, ExchangeOnline, Exchange; it ends as SMTP,
        /// ExchangeOnline when AppData.GetShouldIncludeOutlook() returns false, otherwise as
        /// Outlook, SMTP, ExchangeOnline. A new list is built on each call, so callers may change
        /// it freely.
        /// </summary>
        public static List<AccountTypes> GetAccountTypes()
        {
            // Enum.GetValues returns the values sorted by their underlying numbers, which here
            // matches declaration order, so the offered list keeps that order.
            var result = Enum.GetValues(typeof(AccountTypes)).Cast<AccountTypes>().ToList();

            if (AppData.GetShouldIncludeOutlook() == false)
                result.Remove(SendSettings.AccountTypes.Outlook);

            // The on-premise Exchange account (another version's ExchangeSettingsControl) has no sender here: the send
            // paths would take it for Outlook, so it is not offered.
            result.Remove(SendSettings.AccountTypes.Exchange);

            return result;
        }
    }
}
