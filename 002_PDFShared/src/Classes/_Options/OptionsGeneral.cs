/*
 * Holds the general application settings and the logic that depends on them. The constructor fills
 * defaults, two of them taken from the environment: whether starting with Windows applies on this
 * system, and the UI language from the installed culture. UpdateRegistry writes or removes a
 * per-user registry value holding the quoted executable path, following StartWithWindows, and runs
 * only when the executable path check passes. Registry paths, value names and language codes all
 * come from StringTable lookups, so their text does not appear in this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Globalization;

namespace PDFShared.Classes._Options
{
    public class OptionsGeneral
    {
        /// <summary>
        /// HideTutorialsButton and Version1TakeOverDeclined are not assigned here, so they start
        /// false. StartWithWindows starts true unless the OS check below recognizes a Mac or
        /// UNI-prefixed system.
        /// </summary>
        public OptionsGeneral()
        {
            StartWithWindows = CheckIsStartableWithWindows();
            StartToTray = false;
            MinimizeToTray = true;
            CloseToTray = true;
            Language = GetSystemLanguage();
            CentrallyManagedProfileFile = string.Empty;
            AllowEditingOfCentrallyManagedProfileFile = false;
            SuppressRegularProcessingInAdminMode = false;
            PasswordStorageMode = PasswordStorageModes.EncryptedInConfig;
            WorkingDir = string.Empty;
            // Starts as an empty list rather than null, but the setter accepts any value, null
            // included.
            CustomDatePlaceholderFormats = new List<string>();
        }

        private string _Language;

        private bool _StartWithWindows;

        private bool _StartToTray;

        private bool _MinimizeToTray;

        private bool _CloseToTray;

        private bool _HideTutorialsButton;

        private string _CentrallyManagedProfileFile;

        private bool _AllowEditingOfCentrallyManagedProfileFile;

        private bool _SuppressRegularProcessingInAdminMode;

        private string _WorkingDir;

        private PasswordStorageModes _PasswordStorageMode;
        private List<string> _CustomDatePlaceholderFormats;
        private bool _Version1TakeOverDeclined;

        /// <summary>
        /// Read once when the type is initialized. UpdateRegistry opens this path as a subkey of
        /// HKEY_CURRENT_USER with write access.
        /// </summary>
        internal static string ADMIN_MODE_USERCFG_SUBKEY = StringTable.GetValue("GENERAL_STARTINTRAY_FIELD");

        /// <summary>
        /// Language identifier.
        /// </summary>
        public string Language
        {
            get { return _Language; }
            set { _Language = value; }
        }
        /// <summary>
        /// Start with Windows?
        /// </summary>
        public bool StartWithWindows
        {
            get { return _StartWithWindows; }
            set { _StartWithWindows = value; }
        }
        /// <summary>
        /// Start to notification area?
        /// </summary>
        public bool StartToTray
        {
            get { return _StartToTray; }
            set { _StartToTray = value; }
        }
        /// <summary>
        /// Minimize to notification area?
        /// </summary>
        public bool MinimizeToTray
        {
            get { return _MinimizeToTray; }
            set { _MinimizeToTray = value; }
        }
        /// <summary>
        /// Close to notification area?
        /// </summary>
        public bool CloseToTray
        {
            get { return _CloseToTray; }
            set { _CloseToTray = value; }
        }
        /// <summary>
        /// Hide tutorials button?
        /// </summary>
        public bool HideTutorialsButton
        {
            get { return _HideTutorialsButton; }
            set { _HideTutorialsButton = value; }
        }

        /// <summary>
        /// Optional centrally managed profile file.
        /// </summary>
        public string CentrallyManagedProfileFile
        {
            get { return _CentrallyManagedProfileFile; }
            set { _CentrallyManagedProfileFile = value; }
        }

        /// <summary>
        /// Another version's main window (frmZalvoNix) keeps the id of its selected central profile here while it
        /// refreshes its list; it is not saved.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string CentrallyManagedProfileId { get; set; }

        /// <summary>
        /// If a centrally managed profile file is configured, setting this to true allows to edit the central file.
        /// </summary>
        public bool AllowEditingOfCentrallyManagedProfileFile
        {
            get { return _AllowEditingOfCentrallyManagedProfileFile; }
            set { _AllowEditingOfCentrallyManagedProfileFile = value; }
        }
        /// <summary>
        /// If a centrally managed profile file is configured and AllowEditingOfCentrallyManagedProfileFile is true, setting this to true suppresses regular processing when the user has admin mode enabled.
        /// </summary>
        public bool SuppressRegularProcessingInAdminMode
        {
            get { return _SuppressRegularProcessingInAdminMode; }
            set { _SuppressRegularProcessingInAdminMode = value; }
        }
        /// <summary>
        /// Working directory.
        /// </summary>
        public string WorkingDir
        {
            get { return _WorkingDir; }
            set { _WorkingDir = value; }
        }

        public PasswordStorageModes PasswordStorageMode
        {
            get { return _PasswordStorageMode; }
            set { _PasswordStorageMode = value; }
        }

        public List<string> CustomDatePlaceholderFormats
        {
            get
            {
                return _CustomDatePlaceholderFormats;
            }
            set
            {
                _CustomDatePlaceholderFormats = value;
            }
        }

        public bool Version1TakeOverDeclined
        {
            get
            {
                return _Version1TakeOverDeclined;
            }
            set
            {
                _Version1TakeOverDeclined = value;
            }
        }

        /// <summary>
        /// True only when all three conditions hold: the central profile path is not null, empty or
        /// whitespace, editing of that file is allowed, and suppression is requested. For example,
        /// path "central.json" with editing allowed but suppression off gives false, and a path of
        /// only spaces gives false whatever the two flags are.
        /// </summary>
        public bool GetIsAutomaticProcessingSuppressedInAdminMode()
        {
            return !string.IsNullOrWhiteSpace(this.CentrallyManagedProfileFile)
                && this.AllowEditingOfCentrallyManagedProfileFile
                && this.SuppressRegularProcessingInAdminMode;
        }

        /// <summary>
        /// Uses the environment variable named by the OS_ENV_VAR key. If that variable is absent,
        /// the result is true. If its value, upper-cased, starts with MAC or UNI, the result is
        /// false, and any other value gives true. A value shorter than three characters makes
        /// Substring throw, and that, like any other exception, lands in the catch and yields true.
        /// </summary>
        private static bool CheckIsStartableWithWindows()
        {
            try
            {
                if (!(Environment.GetEnvironmentVariables().Contains(StringTable.GetValue("OS_ENV_VAR"))))
                    return true;
                else
                    switch (Environment.GetEnvironmentVariable(StringTable.GetValue("OS_ENV_VAR")).ToUpper().Substring(0, 3))
                    {
                        case "MAC": return false;
                        case "UNI": return false;
                        case "WIN": return true;
                        default: return true;
                    }
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the LanguageDeDefault value when the installed UI culture's two-letter code
        /// matches the LanguageDeIsoCode value, ignoring case, and the LanguageEnDefault value
        /// otherwise. LanguageDeDefault is preset before the try, so a failure inside it is logged
        /// and that preset is returned.
        /// </summary>
        public static string GetSystemLanguage()
        {
            string language = StringTable.GetValue("LanguageDeDefault");
            try
            {
                if (CultureInfo.InstalledUICulture.TwoLetterISOLanguageName.Equals(StringTable.GetValue("LanguageDeIsoCode"), StringComparison.CurrentCultureIgnoreCase))
                    language = StringTable.GetValue("LanguageDeDefault");
                else
                    language = StringTable.GetValue("LanguageEnDefault");
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
            }
            return language;
        }

        /// <summary>
        /// Supplies the executable path for both the suffix check and the registry value. Because
        /// it is an assignable static, another path source can be put in its place.
        /// </summary>
        internal static Func<string> APP_FILE_PATH_HOOK = () => Application.ExecutablePath;

        /// <summary>
        /// False when the hook returns null, when the path does not end with the EXE_PATHEND string
        /// (ordinal, case-insensitive), or when the hook or the lookup throws.
        /// </summary>
        internal static bool CHECK_FILE_PATH_ENDSWITH_EXE()
        {
            try
            {
                return APP_FILE_PATH_HOOK()?.EndsWith(StringTable.GetValue("EXE_PATHEND"), StringComparison.OrdinalIgnoreCase) ?? false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Does nothing unless the executable path passes the suffix check. It also does nothing
        /// when the subkey does not exist, because OpenSubKey then returns null and no key is
        /// created.
        /// </summary>
        public void UpdateRegistry()
        {
            if (!CHECK_FILE_PATH_ENDSWITH_EXE())
                return;

            try
            {
                using (RegistryKey RegistryKey = Registry.CurrentUser.OpenSubKey(ADMIN_MODE_USERCFG_SUBKEY, true))
                {
                    if (RegistryKey != null)
                    {
                        if (this.StartWithWindows)
                        {
                            // The path is wrapped on both sides in the REG_PROGRAM_QUOTE string
                            // and overwrites any existing value of the same name.
                            string regKeyValue = StringTable.GetValue("REG_PROGRAM_QUOTE") + APP_FILE_PATH_HOOK() + StringTable.GetValue("REG_PROGRAM_QUOTE");
                            RegistryKey.SetValue(StringTable.GetValue("REG_HOST_VALUE_FIELD"), regKeyValue);
                        }
                        else if (RegistryKey.GetValueNames().Contains(StringTable.GetValue("REG_HOST_VALUE_FIELD")))
                        {
                            // The code checks that the value exists before deleting it, because
                            // RegistryKey.DeleteValue(name) throws when the value is missing.
                            RegistryKey.DeleteValue(StringTable.GetValue("REG_HOST_VALUE_FIELD"));
                        }

                        RegistryKey.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Each failure is logged and also queued as a user notification. The message uses
                // the inner exception when there is one, otherwise the exception itself.
                ErrorLog.Instance.Add(new ErrorLogItem(ex, string.Empty));
                UINotificationItems.Instance.Add(SharedGlobalStrings.FehlerBeimZugriffAufDieRegistry + StringTable.GetValue("ERR_INNER_PREFIX") + (ex.InnerException ?? ex).Message);
            }
        }
    }
}
