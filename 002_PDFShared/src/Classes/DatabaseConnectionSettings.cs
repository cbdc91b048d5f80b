/*
 * Holds the settings for one ODBC database connection in one of three modes and turns them into a
 * connection string or a display text. The password and a full connection string are kept only in
 * encrypted form. The JSON-ignored Password and ConnectionString properties encrypt on set and
 * decrypt on get through GetEncrypted and GetDecrypted, so serialization writes just the
 * ciphertext. IsConfigured, GetDisplayName and BuildOdbcConnectionString each switch on
 * ConnectionType. The SQL Server path asks OdbcDriverCatalog for a driver when none is set, and
 * for which encryption keywords that driver takes. Values go into the string through Quote, and
 * GetConnectionStringWithoutSecrets masks passwords for display.
 */
using System;
using System.Text;
using Newtonsoft.Json;

namespace PDFShared.Classes
{
    public class DatabaseConnectionSettings
    {
        public enum ConnectionTypes
        {
            SqlServer,
            Dsn,
            ConnectionString
        }

        #region Fields
        private ConnectionTypes _ConnectionType = ConnectionTypes.SqlServer;
        private bool _EncryptConnection = false;
        private string _Server = string.Empty;
        private string _Database = string.Empty;
        private bool _UseWindowsAuthentication = true;
        private string _SqlServerDriver = string.Empty; // leer = OdbcDriverCatalog.GetBestSqlServerDriver waehlt den Treiber
        private string _UserName = string.Empty;
        private string _PasswordEncrypted = string.Empty;
        private string _DsnName = string.Empty;
        private string _ConnectionStringEncrypted = string.Empty;
        private int _CommandTimeoutSeconds = 30;
        #endregion //Fields

        #region Properties
        public ConnectionTypes ConnectionType { get => _ConnectionType; set => _ConnectionType = value; }
        public string Server { get => _Server; set => _Server = value; }
        public string Database { get => _Database; set => _Database = value; }
        public bool UseWindowsAuthentication { get => _UseWindowsAuthentication; set => _UseWindowsAuthentication = value; }
        public bool EncryptConnection { get => _EncryptConnection; set => _EncryptConnection = value; }
        public string SqlServerDriver { get => _SqlServerDriver; set => _SqlServerDriver = value; }
        public string UserName { get => _UserName; set => _UserName = value; }
        public string PasswordEncrypted { get => _PasswordEncrypted; set => _PasswordEncrypted = value; }
        public string DsnName { get => _DsnName; set => _DsnName = value; }
        public string ConnectionStringEncrypted { get => _ConnectionStringEncrypted; set => _ConnectionStringEncrypted = value; }
        public int CommandTimeoutSeconds { get => _CommandTimeoutSeconds; set => _CommandTimeoutSeconds = value; }
        #endregion //Properties

        #region Methods
        /// <summary>
        /// Defaults come from the field initializers: SQL Server mode with Windows authentication,
        /// no explicit driver and a 30-second command timeout.
        /// </summary>
        public DatabaseConnectionSettings()
        {
        }

        /// <summary>
        /// Null and empty both map to an empty string, so assigning null or empty to Password or
        /// ConnectionString leaves the encrypted field empty.
        /// </summary>
        public static string GetEncrypted(string plain)
        {
            if (string.IsNullOrEmpty(plain))
                return string.Empty;
            return AESEncryption.Encrypt(plain, "<ENCRYPTION_KEY_PLACEHOLDER>");
        }

        public static string GetDecrypted(string encrypted)
        {
            if (string.IsNullOrEmpty(encrypted))
                return string.Empty;

            try
            {
                return AESEncryption.Decrypt(encrypted, "<ENCRYPTION_KEY_PLACEHOLDER>");
            }
            catch
            {
                //Ein unentschluesselbarer Schluesseltext wird als leer behandelt.
                return string.Empty;
            }
        }

        /// <summary>
        /// Klartext des Datenbank-Passworts (wird verschluesselt gehalten, siehe <see cref="PasswordEncrypted"/>).
        /// Beim Serialisieren wird der Klartext bewusst weder geschrieben noch gelesen.
        /// </summary>
        [JsonIgnore]
        public string Password
        {
            get { return GetDecrypted(PasswordEncrypted); }
            set { PasswordEncrypted = GetEncrypted(value); }
        }

        /// <summary>
        /// Klartext des Connection-Strings (Modus <see cref="ConnectionTypes.ConnectionString"/>, siehe <see cref="ConnectionStringEncrypted"/>).
        /// Wird ebenfalls nicht serialisiert.
        /// </summary>
        [JsonIgnore]
        public string ConnectionString
        {
            get { return GetDecrypted(ConnectionStringEncrypted); }
            set { ConnectionStringEncrypted = GetEncrypted(value); }
        }

        /// <summary>
        /// A SQL Server setup needs a server and a database, plus a user name unless Windows
        /// authentication is on; no password is required. In ConnectionString mode the text is
        /// decrypted first, so a ciphertext that fails to decrypt counts as not configured.
        /// </summary>
        public bool IsConfigured()
        {
            switch (ConnectionType)
            {
                case ConnectionTypes.SqlServer:
                    return !string.IsNullOrWhiteSpace(Server) && !string.IsNullOrWhiteSpace(Database) && (UseWindowsAuthentication || !string.IsNullOrWhiteSpace(UserName));
                case ConnectionTypes.Dsn:
                    return !string.IsNullOrWhiteSpace(DsnName);
                case ConnectionTypes.ConnectionString:
                    return !string.IsNullOrWhiteSpace(ConnectionString);
            }
            return false;
        }

        public string GetDisplayName()
        {
            switch (ConnectionType)
            {
                case ConnectionTypes.SqlServer:
                    // With server srv and database db this gives srv/db, and with no database just
                    // srv.
                    return string.IsNullOrWhiteSpace(Database) ? Server : Server + "/" + Database;
                case ConnectionTypes.Dsn:
                    return "DSN: " + DsnName;
                case ConnectionTypes.ConnectionString:
                    return GetConnectionStringWithoutSecrets(ConnectionString);
            }
            return string.Empty;
        }

        /// <summary>
        /// Baut den vollstaendigen ODBC-Connection-String aus den Einzelfeldern.
        /// ACHTUNG: Der zurueckgegebene String enthaelt im SqlServer-/DSN-Modus das Klartext-Passwort.
        /// Zur Anzeige dient <see cref="GetDisplayName"/>.
        /// </summary>
        public string BuildOdbcConnectionString()
        {
            switch (ConnectionType)
            {
                case ConnectionTypes.SqlServer:
                    return BuildSqlServerConnectionString();
                case ConnectionTypes.Dsn:
                    // Unlike the SQL Server branch, this string has no ODBC; prefix. User and
                    // password are added only when a user name is set, and the password is
                    // decrypted at this point.
                    var sbDsn = new StringBuilder("DSN=" + Quote(DsnName) + ";");
                    if (!string.IsNullOrWhiteSpace(UserName))
                        sbDsn.Append("UID=" + Quote(UserName) + ";PWD=" + Quote(Password) + ";");
                    return sbDsn.ToString();
                case ConnectionTypes.ConnectionString:
                    // The decrypted text is returned unchanged, without quoting or masking.
                    return ConnectionString;
            }
            return string.Empty;
        }

        private string BuildSqlServerConnectionString()
        {
            // A blank driver lets the catalog choose one. A given name is trimmed and placed
            // between braces as it is, without going through Quote.
            string driver = string.IsNullOrWhiteSpace(SqlServerDriver) ? OdbcDriverCatalog.GetBestSqlServerDriver() : SqlServerDriver.Trim();
            var sb = new StringBuilder();
            sb.Append("ODBC;DRIVER={" + driver + "};");
            sb.Append("SERVER=" + Quote(Server) + ";");
            if (!string.IsNullOrWhiteSpace(Database))
                sb.Append("DATABASE=" + Quote(Database) + ";");
            if (UseWindowsAuthentication)
                sb.Append("Trusted_Connection=Yes;");
            else
                sb.Append("UID=" + Quote(UserName) + ";PWD=" + Quote(Password) + ";");
            // Encryption keywords are written only for drivers the catalog counts as modern.
            // Without EncryptConnection, drivers from version 18 get Encrypt=Optional with
            // TrustServerCertificate and older modern ones get Encrypt=No; any other driver gets
            // no Encrypt keyword at all.
            if (OdbcDriverCatalog.IsModernSqlServerDriver(driver))
            {
                if (EncryptConnection)
                    sb.Append("Encrypt=Yes;");
                else
                    sb.Append(OdbcDriverCatalog.IsSqlServerDriver18OrNewer(driver) ? "Encrypt=Optional;TrustServerCertificate=Yes;" : "Encrypt=No;");
            }
            // Every SQL Server string ends with a read-only application intent, whatever the other
            // settings are.
            sb.Append("Application Intent=ReadOnly;");
            return sb.ToString();
        }

        //ODBC-Attribut-Quoting: Werte mit Sonderzeichen in geschweifte Klammern setzen.
        private static string Quote(string value)
        {
            // Null becomes empty. A value stays as it is when it has no semicolon, brace or space,
            // or when it already starts with { and ends with }. Otherwise closing braces are
            // doubled and the whole value is braced: my pw becomes {my pw}, and a}b c becomes
            // {a}}b c}.
            value = value ?? string.Empty;
            if (value.IndexOfAny(new[] { ';', '{', '}', ' ' }) < 0 || (value.StartsWith("{") && value.EndsWith("}")))
                return value;
            return "{" + value.Replace("}", "}}") + "}";
        }

        /// <summary>
        /// Maskiert alle PWD/Password-Bestandteile eines ODBC-Connection-Strings (für Log-Anzeige bzw. GUI-Listen).
        /// </summary>
        public static string GetConnectionStringWithoutSecrets(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                return string.Empty;
            var tokens = new System.Collections.Generic.List<string>();
            foreach (string part in connectionString.Split(';'))
            {
                // The key is the text before the first equals sign, trimmed and compared without
                // regard to case. For DSN=x;UID=u;PWD=p; the result is DSN=x;UID=u;PWD=***. The
                // masked key keeps its own spelling, other parts are trimmed, and empty parts such
                // as the one after the final semicolon are dropped.
                string key = part.Split('=')[0].Trim();
                if (key.Equals("PWD", StringComparison.OrdinalIgnoreCase) || key.Equals("Password", StringComparison.OrdinalIgnoreCase))
                    tokens.Add(key + "=***");
                else if (!string.IsNullOrWhiteSpace(part))
                    tokens.Add(part.Trim());
            }
            return string.Join(";", tokens);
        }
        #endregion //Methods
    }
}
