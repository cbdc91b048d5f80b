/*
 * Wraps ODBC access for the shared PDF code: opening and probing connections, listing tables and
 * columns, running parameterized commands and turning driver errors into readable text. Callers
 * first get a connection from OpenConnection and then pass it to the other methods, which neither
 * open nor close it. Commands arrive as DatabaseCommandBuilder.BuiltCommand objects whose
 * parameters are bound by position. Schema rows are read through GetValue, so a column a driver
 * does not report comes back as null rather than throwing.
 */
namespace PDFShared.Classes
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Odbc;

    public static class DatabaseAccess
    {
        public static OdbcConnection OpenConnection(DatabaseConnectionSettings settings)
        {
            if (settings == null || !settings.IsConfigured())
            {
                throw new InvalidOperationException(SharedGlobalStrings.DatenbankVerbindungNichtKonfiguriert);
            }

            // Unconfigured settings never reach here, so the connection string is built only from
            // settings that passed IsConfigured.
            OdbcConnection connection = new OdbcConnection(settings.BuildOdbcConnectionString());
            try
            {
                connection.Open();
                return connection;
            }
            catch
            {
                // A failed Open still leaves an allocated connection object, so it is disposed
                // before the exception is rethrown to the caller.
                connection.Dispose();
                throw;
            }
        }

        public static Func<string, string> GetQuoteIdentifier(OdbcConnection connection)
        {
            try
            {
                OdbcCommandBuilder builder = new OdbcCommandBuilder();
                // The builder is probed once with a sample identifier; if that call throws or
                // yields a result shorter than seven characters, plain ANSI quoting is used
                // instead.
                if (builder.QuoteIdentifier("TimeStamp", connection).Length >= 7)
                {
                    // The delegate keeps using this builder and connection for every later
                    // identifier.
                    return identifier => builder.QuoteIdentifier(identifier, connection);
                }
            }
            catch
            {
            }

            return DatabaseCommandBuilder.QuoteAnsi;
        }

        public static string TestConnection(DatabaseConnectionSettings settings)
        {
            using (OdbcConnection connection = OpenConnection(settings))
            {
                string server = string.Empty;
                string serverVersion = string.Empty;
                string database = string.Empty;
                // Each property is read on its own because some drivers throw for one of them, and
                // a missing value only shortens the summary.
                try
                {
                    server = connection.DataSource;
                }
                catch
                {
                }

                try
                {
                    serverVersion = connection.ServerVersion;
                }
                catch
                {
                }

                try
                {
                    database = connection.Database;
                }
                catch
                {
                }

                List<string> parts = new List<string>();
                if (!string.IsNullOrEmpty(server))
                {
                    parts.Add(server + (string.IsNullOrEmpty(serverVersion) ? string.Empty : " (" + serverVersion + ")"));
                }

                if (!string.IsNullOrEmpty(database))
                {
                    parts.Add(database);
                }

                string text = string.Join(" / ", parts);
                // For example server "SRV", version "15.0", database "Main" and driver "drv.dll"
                // give "SRV (15.0) / Main [drv.dll]"; with none of the three it is just the driver
                // name.
                return string.IsNullOrEmpty(text) ? connection.Driver : text + " [" + connection.Driver + "]";
            }
        }

        public static List<string> GetTableNames(OdbcConnection connection)
        {
            List<string> names = new List<string>();
            DataTable schema = connection.GetSchema("Tables");
            foreach (DataRow row in schema.Rows)
            {
                string type = (GetValue(row, "TABLE_TYPE") ?? string.Empty).ToUpperInvariant();
                // Any type containing "SYS" (such as "SYSTEM TABLE") is dropped, and among the
                // rest only an empty type, TABLE, VIEW or INTERNAL is kept.
                if (type.Contains("SYS") || !(string.IsNullOrEmpty(type) || type == "TABLE" || type == "VIEW" || type == "INTERNAL"))
                {
                    continue;
                }

                string schemaName = GetValue(row, "TABLE_SCHEMA");
                string table = GetValue(row, "TABLE_NAME");
                if (string.IsNullOrEmpty(table))
                {
                    continue;
                }

                if (schemaName != null && (schemaName.Equals("sys", StringComparison.OrdinalIgnoreCase) || schemaName.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)))
                {
                    continue;
                }

                // Names are schema-qualified when a schema is reported, which is the form
                // GetColumns splits back apart.
                names.Add(string.IsNullOrEmpty(schemaName) ? table : schemaName + "." + table);
            }

            // Distinct uses the default case-sensitive comparison while sorting ignores case, so
            // names differing only in case both remain.
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(System.Linq.Enumerable.Distinct(names), value => value, StringComparer.OrdinalIgnoreCase));
        }

        public static List<DatabaseColumnInfo> GetColumns(OdbcConnection connection, string qualifiedTableName)
        {
            string schemaName;
            string tableName;
            SplitQualifiedName(qualifiedTableName, out schemaName, out tableName);
            // The restriction array is catalog, schema, table, column; a null entry leaves that
            // part unrestricted, so an unqualified name matches the table in any schema.
            DataTable schema = connection.GetSchema("Columns", new[] { null, schemaName, tableName, null });
            List<DatabaseColumnInfo> columns = new List<DatabaseColumnInfo>();
            foreach (DataRow row in schema.Rows)
            {
                // A missing or unrecognized nullability value counts as nullable; only "NO" or
                // "FALSE" mark a column as required.
                string nullable = (GetValue(row, "IS_NULLABLE") ?? GetValue(row, "NULLABLE") ?? string.Empty).ToUpperInvariant();
                int ordinal;
                columns.Add(new DatabaseColumnInfo
                {
                    Name = GetValue(row, "COLUMN_NAME") ?? string.Empty,
                    TypeName = GetValue(row, "TYPE_NAME") ?? string.Empty,
                    IsNullable = nullable != "NO" && nullable != "FALSE",
                    Ordinal = int.TryParse(GetValue(row, "ORDINAL_POSITION"), out ordinal) ? ordinal : (columns.Count + 1)
                });
            }

            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(columns, value => value.Ordinal));
        }

        public static int Execute(OdbcConnection connection, DatabaseCommandBuilder.BuiltCommand command, int timeoutSeconds)
        {
            using (OdbcTransaction transaction = connection.BeginTransaction())
            {
                try
                {
                    using (OdbcCommand sqlCommand = connection.CreateCommand())
                    {
                        sqlCommand.Transaction = transaction;
                        sqlCommand.CommandText = command.CommandText;
                        // Negative timeouts are clamped to 0, which ADO.NET treats as no time
                        // limit.
                        sqlCommand.CommandTimeout = Math.Max(0, timeoutSeconds);
                        foreach (DatabaseCommandBuilder.Parameter parameter in command.Parameters)
                        {
                            // ODBC binds "?" placeholders by position, so the parameter list order
                            // must match the order of placeholders in CommandText.
                            parameter.ApplyTo(sqlCommand.Parameters.Add("?", parameter.OdbcType));
                        }

                        int rowsAffected = sqlCommand.ExecuteNonQuery();
                        transaction.Commit();
                        return rowsAffected;
                    }
                }
                catch
                {
                    // A failing rollback is swallowed so that the original exception, not the
                    // rollback error, reaches the caller.
                    try
                    {
                        transaction.Rollback();
                    }
                    catch
                    {
                    }

                    throw;
                }
            }
        }

        public static string GetFriendlyErrorMessage(Exception exception, DatabaseConnectionSettings settings)
        {
            OdbcException odbcException = exception as OdbcException;
            if (odbcException != null && odbcException.Errors.Count > 0)
            {
                // The error collection is copied into a list so the LINQ checks below can run over
                // it more than once.
                List<OdbcError> errors = new List<OdbcError>();
                foreach (OdbcError error in odbcException.Errors)
                {
                    errors.Add(error);
                }

                {
                    string userName = GetEffectiveUserName(settings);
                    // Native code 4060 is tested before 18456, so an error list holding both
                    // yields the message formatted with database and user name.
                    if (System.Linq.Enumerable.Any(errors, delegate(OdbcError error) { return error.NativeError == 4060; }))
                    {
                        return string.Format(SharedGlobalStrings.DatenbankNichtVorhandenOderKeinZugriff, settings == null ? string.Empty : settings.Database, userName);
                    }

                    if (System.Linq.Enumerable.Any(errors, delegate(OdbcError error) { return error.NativeError == 18456; }))
                    {
                        return string.Format(SharedGlobalStrings.DatenbankAnmeldungFehlgeschlagen, userName);
                    }

                    {
                        // Driver prefixes are stripped, blank results dropped and duplicates
                        // removed, so repeated driver errors show only once.
                        List<string> messages = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Where(System.Linq.Enumerable.Select(errors, error => CleanDriverMessage(error.Message)), msg => msg.Length > 0)));
                        if (messages.Count > 0)
                        {
                            return string.Join(Environment.NewLine, messages);
                        }
                    }
                }
            }

            // Non-ODBC exceptions, and ODBC ones whose messages are all blank after cleaning, fall
            // back to the general task error text.
            return ExceptionMessageHelper.GetTaskErrorMessage(exception);
        }

        private static string GetEffectiveUserName(DatabaseConnectionSettings settings)
        {
            if (settings == null)
            {
                return string.Empty;
            }

            if ((settings.ConnectionType == DatabaseConnectionSettings.ConnectionTypes.SqlServer && settings.UseWindowsAuthentication) || string.IsNullOrEmpty(settings.UserName))
            {
                return Environment.UserDomainName + @"\" + Environment.UserName;
            }

            return settings.UserName;
        }

        public static string CleanDriverMessage(string message)
        {
            message = (message ?? string.Empty).Trim();
            // Leading bracketed tags are removed one by one, e.g. "[A][B] Text" becomes "Text"; an
            // unclosed "[" stops the loop and leaves the rest unchanged.
            while (message.StartsWith("["))
            {
                int index = message.IndexOf(']');
                if (index < 0)
                {
                    break;
                }

                message = message.Substring(index + 1).TrimStart();
            }

            return message;
        }

        public static long ExecuteCount(OdbcConnection connection, DatabaseCommandBuilder.BuiltCommand command, int timeoutSeconds)
        {
            // Unlike Execute this runs without a transaction, since it only reads a single value.
            using (OdbcCommand sqlCommand = connection.CreateCommand())
            {
                sqlCommand.CommandText = command.CommandText;
                sqlCommand.CommandTimeout = Math.Max(0, timeoutSeconds);
                foreach (DatabaseCommandBuilder.Parameter parameter in command.Parameters)
                {
                    parameter.ApplyTo(sqlCommand.Parameters.Add("?", parameter.OdbcType));
                }

                object scalar = sqlCommand.ExecuteScalar();
                // An empty result counts as 0; a non-numeric scalar makes Convert.ToInt64 throw.
                return scalar == null || scalar == DBNull.Value ? 0 : Convert.ToInt64(scalar);
            }
        }

        private static void SplitQualifiedName(string qualifiedTableName, out string schemaName, out string tableName)
        {
            string[] parts = (qualifiedTableName ?? string.Empty).Trim().Split('.');
            // "dbo.Orders" gives schema "dbo" and table "Orders"; with three parts such as
            // "db.s.t" the first is ignored, and a null input gives an empty table name with a
            // null schema.
            tableName = System.Linq.Enumerable.Last(parts).Trim().Trim('[', ']', '"', '`');
            schemaName = parts.Length > 1 ? parts[parts.Length - 2].Trim().Trim('[', ']', '"', '`') : null;
        }

        private static string GetValue(DataRow row, string column)
        {
            // Returning null for both an absent column and DBNull lets callers chain "??" across
            // alternative column names.
            if (!row.Table.Columns.Contains(column) || row[column] == DBNull.Value)
            {
                return null;
            }

            return row[column].ToString();
        }
    }
}
