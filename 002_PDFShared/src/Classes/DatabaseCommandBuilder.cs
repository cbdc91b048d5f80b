/*
 * Turns values extracted from a PDF into parameterised ODBC commands: an INSERT, an existence
 * check (SELECT 1), an UPDATE keyed on key columns, or a user-written custom command. Each
 * column's value template goes through EvaluateValue. A template that is one rule placeholder
 * keeps a typed value (DateTime, decimal or text), while mixed templates and property or
 * environment tokens become NVarChar text. Every evaluated value becomes a Parameter appended in
 * the same order as its "?" marker, because ODBC binds parameters by position. The shared Context
 * supplies extraction results, PDF info, processed date and the empty-as-NULL switch, and ApplyTo
 * copies each Parameter onto an OdbcParameter.
 */
using PDFShared.Classes._Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace PDFShared.Classes
{
    /// <summary>
    /// One builder evaluates all templates against a single Context, so every command it builds
    /// sees the same extraction results and settings.
    /// </summary>
    public class DatabaseCommandBuilder
    {
        /// <summary>
        /// Inputs that template evaluation reads; with EmptyValuesAsNull true (the default), empty
        /// text is bound as DBNull instead of an empty string.
        /// </summary>
        public class Context
        {

            #region Properties

            /// <summary>
            /// Rule placeholders are looked up here by rule name; if this is null it is treated as
            /// empty, so any {Name} placeholder then throws the orphaned-placeholder error.
            /// </summary>
            public List<DataExtractionResult> ExtractionResults { get; set; } = new List<DataExtractionResult>();

            public PDFInfo PDFInfo { get; set; }

            /// <summary>
            /// Passed to the property placeholder helper together with PDFInfo; defaults to the
            /// time the Context was created.
            /// </summary>
            public DateTime ProcessedDate { get; set; } = DateTime.Now;

            public bool EmptyValuesAsNull { get; set; } = true;

            #endregion

        }

        /// <summary>
        /// Command text with positional "?" markers plus Parameters in exactly the order of those
        /// markers; Summary is a short label and is not executed.
        /// </summary>
        public class BuiltCommand
        {

            #region Fields

            private string m_CommandText = string.Empty;

            private List<Parameter> m_Parameters = new List<Parameter>();

            private string m_Summary = string.Empty;

            #endregion

            #region Properties

            public string CommandText
            {
                get
                {
                    return m_CommandText;
                }
                set
                {
                    m_CommandText = value;
                }
            }

            public List<Parameter> Parameters
            {
                get
                {
                    return m_Parameters;
                }
                set
                {
                    m_Parameters = value;
                }
            }

            public string Summary
            {
                get
                {
                    return m_Summary;
                }
                set
                {
                    m_Summary = value;
                }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Numbers parameters ?1..?n in list order, which is also their marker order; e.g. two
            /// parameters give the command text, a blank line, then "?1: ... (über Name: {Name})"
            /// and "?2: ...". TrimEnd drops the trailing newline of the last entry.
            /// </summary>
            public string GetPreviewText()
            {
                StringBuilder tempPreview = new StringBuilder(CommandText);

                if (Parameters.Count > 0)
                {
                    tempPreview.AppendLine().AppendLine();

                    for (int i = 0; i < Parameters.Count; i++)
                    {
                        tempPreview.AppendLine($"?{i + 1}: {Parameters[i].GetDisplayValue()} (über {Parameters[i].Source})");
                    }
                }

                return tempPreview.ToString().TrimEnd();
            }

            #endregion

        }

        /// <summary>
        /// A Parameter created without setting Value or OdbcType binds as NULL of type NVarChar.
        /// </summary>
        public class Parameter
        {

            #region Fields

            private string m_Source = string.Empty;

            private object m_Value = DBNull.Value;

            private OdbcType m_OdbcType = OdbcType.NVarChar;

            #endregion

            #region Properties

            public string Source
            {
                get
                {
                    return m_Source;
                }
                set
                {
                    m_Source = value;
                }
            }

            public object Value
            {
                get
                {
                    return m_Value;
                }
                set
                {
                    m_Value = value;
                }
            }

            public OdbcType OdbcType
            {
                get
                {
                    return m_OdbcType;
                }
                set
                {
                    m_OdbcType = value;
                }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Used only for preview: dates and decimals are formatted with the invariant culture
            /// so the preview is the same under any UI culture, e.g. 12.50m shows as 12.50; other
            /// values are wrapped in single quotes.
            /// </summary>
            public string GetDisplayValue()
            {
                if ((Value == null) || (Value == DBNull.Value))
                {
                    return "(NULL)";
                }

                if (Value is DateTime tempDate)
                {
                    return tempDate.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                }

                if (Value is decimal tempDecimal)
                {
                    return tempDecimal.ToString(CultureInfo.InvariantCulture);
                }

                return $"'{Value?.ToString()}'";
            }

            /// <summary>
            /// Copies type and value; null becomes DBNull. Decimals get Precision 28 and the scale
            /// stored in the value itself, and strings get a Size equal to their length.
            /// </summary>
            public void ApplyTo(OdbcParameter parameter)
            {
                parameter.OdbcType = OdbcType;
                parameter.Value = Value ?? DBNull.Value;

                if (Value is decimal tempDecimal)
                {
                    // The scale of a System.Decimal sits in bits 16-23 of its fourth int; e.g.
                    // 12.50m has scale 2, so Scale becomes 2 and the trailing zero is kept.
                    int tempScale = (decimal.GetBits(tempDecimal)[3] >> 16) & 0xFF;

                    parameter.Precision = 28;
                    parameter.Scale = (byte)tempScale;
                }
                else if (Value is string tempText)
                {
                    // An empty string still gets Size 1, as Math.Max keeps the size at least 1.
                    parameter.Size = Math.Max(1, tempText.Length);
                }
            }

            #endregion

        }

        #region Fields

        private readonly Context m_Context;

        private readonly Func<string, string> m_QuoteIdentifier;

        /// <summary>
        /// Matches {Name} or {Name:format}: group 1 is the name in word characters, group 2 the
        /// optional part from the colon on, e.g. "{Betrag:N2}" gives "Betrag" and ":N2".
        /// </summary>
        private static readonly Regex s_PlaceholderRegex = new Regex(@"\{(\w+)(:[^\}]+)?\}", RegexOptions.Compiled);

        /// <summary>
        /// Regex.ToString returns its pattern, so this is one alternation of rule placeholders,
        /// &lt;Property:...&gt; tokens and %VAR% tokens (no whitespace or % inside), tried in that
        /// order.
        /// </summary>
        private static readonly Regex s_ParameterRegex = new Regex(s_PlaceholderRegex + @"|<Property:[^>]+>|%[^%\s]+%", RegexOptions.Compiled);

        #endregion

        #region Constructors

        /// <summary>
        /// A null context becomes an empty one (no extraction results, no PDFInfo,
        /// EmptyValuesAsNull true); a null quoting function falls back to ANSI double quotes.
        /// </summary>
        public DatabaseCommandBuilder(Context context, Func<string, string> quoteIdentifier = null)
        {
            m_Context = context ?? new Context();
            m_QuoteIdentifier = quoteIdentifier ?? QuoteAnsi;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Doubles embedded quotes and wraps the result, e.g. a"b becomes "a""b"; null becomes ""
        /// (two quote characters).
        /// </summary>
        public static string QuoteAnsi(string identifier) => "\"" + (identifier ?? string.Empty).Replace("\"", "\"\"") + "\"";

        /// <summary>
        /// Splits on dots and quotes each part, e.g. dbo.Rechnungen becomes "dbo"."Rechnungen". A
        /// name starting with [, " or ` is returned trimmed but otherwise untouched, and a blank
        /// name returns empty.
        /// </summary>
        public string QuoteQualifiedName(string name)
        {
            name = (name ?? string.Empty).Trim();

            if (name.Length == 0)
            {
                return name;
            }

            if (name.StartsWith("[") || name.StartsWith("\"") || name.StartsWith("`"))
            {
                return name;
            }

            return string.Join(".", name.Split('.').Select(QuoteIdentifierSafe));
        }

        /// <summary>
        /// Any mode other than CustomCommand builds an INSERT from TableName and Columns.
        /// </summary>
        public BuiltCommand Build(TaskSettingsSaveToDatabase settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }

            if (settings.Mode == TaskSettingsSaveToDatabase.Modes.CustomCommand)
            {
                return BuildCustomCommand(settings.CommandText);
            }

            return BuildInsert(settings.TableName, settings.Columns);
        }

        public BuiltCommand BuildInsert(string tableName, List<DatabaseColumnMapping> columns)
        {
            if (string.IsNullOrWhiteSpace(tableName))
            {
                throw new InvalidOperationException(SharedGlobalStrings.DatenbankTabelleNichtAngegeben);
            }

            // Mappings lacking a column name or a template are dropped without error; only when
            // none are left does this throw.
            List<DatabaseColumnMapping> tempColumns = (columns ?? new List<DatabaseColumnMapping>()).Where(m => !string.IsNullOrWhiteSpace(m.ColumnName) && !string.IsNullOrWhiteSpace(m.ValueTemplate)).ToList();

            if (tempColumns.Count == 0)
            {
                throw new InvalidOperationException(SharedGlobalStrings.DatenbankKeineSpaltenZugeordnet);
            }

            BuiltCommand tempResult = new BuiltCommand();

            foreach (DatabaseColumnMapping tempColumn in tempColumns)
            {
                Parameter tempParameter = EvaluateValue(tempColumn.ValueTemplate);
                tempParameter.Source = tempColumn.ColumnName + ": " + tempColumn.ValueTemplate;

                tempResult.Parameters.Add(tempParameter);
            }

            // One "?" per kept column, in the same order as the parameters added above. The
            // Summary instead uses the trimmed, unquoted table name and the localized singular or
            // plural word.
            tempResult.CommandText = "INSERT INTO " + QuoteQualifiedName(tableName) + " (" + string.Join(", ", tempColumns.Select(m => QuoteIdentifierSafe(m.ColumnName))) + ") VALUES (" + string.Join(", ", tempColumns.Select(m => "?")) + ")";
            tempResult.Summary = "INSERT INTO " + tableName.Trim() + " (" + tempColumns.Count.ToString() + " " + ((tempColumns.Count == 1) ? SharedGlobalStrings.Spalte : SharedGlobalStrings.Spalten) + ")";

            return tempResult;
        }

        /// <summary>
        /// Builds a check whose WHERE ANDs together every usable key column. A key that evaluates
        /// to null or DBNull throws, since in SQL "column = NULL" is never true and the check could
        /// not find the row.
        /// </summary>
        public BuiltCommand BuildExists(string tableName, List<DatabaseColumnMapping> columns)
        {
            if (string.IsNullOrWhiteSpace(tableName))
            {
                throw new InvalidOperationException(SharedGlobalStrings.DatenbankTabelleNichtAngegeben);
            }

            List<DatabaseColumnMapping> tempKeys = GetUsableKeys(columns);

            if (tempKeys.Count == 0)
            {
                throw new InvalidOperationException(SharedGlobalStrings.DatenbankSchluesselspalteFehlt);
            }

            BuiltCommand tempResult = new BuiltCommand();

            foreach (DatabaseColumnMapping tempKey in tempKeys)
            {
                Parameter tempParameter = EvaluateValue(tempKey.ValueTemplate);

                if ((tempParameter.Value == null) || (tempParameter.Value == DBNull.Value))
                {
                    throw new InvalidOperationException(string.Format(SharedGlobalStrings.DatenbankSchluesselwertLeer, tempKey.ColumnName));
                }

                tempParameter.Source = tempKey.ColumnName + ": " + tempKey.ValueTemplate;

                tempResult.Parameters.Add(tempParameter);
            }

            tempResult.CommandText = "SELECT 1 FROM " + QuoteQualifiedName(tableName) + " WHERE " + string.Join(" AND ", tempKeys.Select(m => QuoteIdentifierSafe(m.ColumnName) + " = ?"));
            tempResult.Summary = "Existenzprüfung: " + tableName.Trim();

            return tempResult;
        }

        /// <summary>
        /// SET lists the non-key columns and WHERE the key columns, so the parameters are added SET
        /// values first and key values second to match the marker order. Returns null, not a
        /// command, when no column is left to set.
        /// </summary>
        public BuiltCommand BuildUpdate(string tableName, List<DatabaseColumnMapping> columns)
        {
            if (string.IsNullOrWhiteSpace(tableName))
            {
                throw new InvalidOperationException(SharedGlobalStrings.DatenbankTabelleNichtAngegeben);
            }

            List<DatabaseColumnMapping> tempKeys = GetUsableKeys(columns);

            if (tempKeys.Count == 0)
            {
                throw new InvalidOperationException(SharedGlobalStrings.DatenbankSchluesselspalteFehlt);
            }

            // The rules of all extraction results are handed to DatabaseKeyColumnValidator so it
            // can judge each template against them.
            IEnumerable<DataExtractionRule> tempRules = (m_Context.ExtractionResults ?? new List<DataExtractionResult>()).Select(m => m.Rule);

            // columns cannot be null here: a null list yields no keys, and that case already threw
            // above. Templates the validator flags as sequential-number templates are left out of
            // SET.
            List<DatabaseColumnMapping> tempColumns = columns.Where(m => !string.IsNullOrWhiteSpace(m.ColumnName) && !string.IsNullOrWhiteSpace(m.ValueTemplate)).Where(m => !m.IsKey).Where(m => !DatabaseKeyColumnValidator.IsSequentialNumberTemplate(m.ValueTemplate, tempRules)).ToList();
            
            if (tempColumns.Count == 0)
            {
                return null;
            }

            BuiltCommand tempResult = new BuiltCommand();

            foreach (DatabaseColumnMapping tempColumn in tempColumns)
            {
                Parameter tempParameter = EvaluateValue(tempColumn.ValueTemplate);
                tempParameter.Source = tempColumn.ColumnName + ": " + tempColumn.ValueTemplate;

                tempResult.Parameters.Add(tempParameter);
            }

            // Key templates are evaluated a second time here, after the SET values, so their
            // parameters land behind them in WHERE order.
            foreach (DatabaseColumnMapping tempKey in tempKeys)
            {
                Parameter tempParameter = EvaluateValue(tempKey.ValueTemplate);

                if ((tempParameter.Value == null) || (tempParameter.Value == DBNull.Value))
                {
                    throw new InvalidOperationException(string.Format(SharedGlobalStrings.DatenbankSchluesselwertLeer, tempKey.ColumnName));
                }

                tempParameter.Source = tempKey.ColumnName + ": " + tempKey.ValueTemplate;

                tempResult.Parameters.Add(tempParameter);
            }

            tempResult.CommandText = "UPDATE " + QuoteQualifiedName(tableName) + " SET " + string.Join(", ", tempColumns.Select(m => QuoteIdentifierSafe(m.ColumnName) + " = ?")) + " WHERE " + string.Join(" AND ", tempKeys.Select(m => QuoteIdentifierSafe(m.ColumnName) + " = ?"));
            tempResult.Summary = "UPDATE " + tableName.Trim() + " (" + tempColumns.Count.ToString() + " " + ((tempColumns.Count == 1) ? SharedGlobalStrings.Spalte : SharedGlobalStrings.Spalten) + ")";

            return tempResult;
        }

        private static List<DatabaseColumnMapping> GetUsableKeys(List<DatabaseColumnMapping> columns)
        {
            return (columns ?? new List<DatabaseColumnMapping>()).Where(m => m.IsKey && !string.IsNullOrWhiteSpace(m.ColumnName) && !string.IsNullOrWhiteSpace(m.ValueTemplate)).ToList();
        }

        /// <summary>
        /// Each token that evaluates is replaced by "?" and its parameter appended in text order;
        /// tokens the helpers leave unchanged stay in the text literally. Rule placeholders are
        /// always turned into parameters, or throw if no rule of that name exists.
        /// </summary>
        public BuiltCommand BuildCustomCommand(string commandText)
        {
            if (string.IsNullOrWhiteSpace(commandText))
            {
                throw new InvalidOperationException(SharedGlobalStrings.DatenbankBefehlLeer);
            }

            BuiltCommand tempResult = new BuiltCommand();

            string tempText = s_ParameterRegex.Replace(commandText, tempMatch =>
            {
                if (!TryEvaluatePlaceholder(tempMatch.Value, out Parameter tempParameter))
                {
                    return tempMatch.Value;
                }

                tempParameter.Source = tempMatch.Value;
                tempResult.Parameters.Add(tempParameter);

                return "?";
            });

            tempResult.CommandText = tempText;

            // The Summary is the first non-empty line, cut to 57 characters plus "..." when longer
            // than 60, so it never exceeds 60 characters.
            string tempFirstLine = commandText.Trim().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;

            tempResult.Summary = (tempFirstLine.Length > 60) ? (tempFirstLine.Substring(0, 57) + "...") : tempFirstLine;

            return tempResult;
        }

        public Parameter EvaluateValue(string valueTemplate)
        {
            string tempTemplate = (valueTemplate ?? string.Empty).Trim();

            // A template made of exactly one token keeps its typed value (date, number or text).
            // Any other template, such as "Nr. {Nummer}", is flattened to text further down.
            if (s_ParameterRegex.IsMatch(tempTemplate) && (s_ParameterRegex.Match(tempTemplate).Value == tempTemplate) && TryEvaluatePlaceholder(tempTemplate, out Parameter tempParameter))
            {
                return tempParameter;
            }

            // Mixed template: each token is replaced by the text form of its value, e.g. "Nr.
            // {Nummer}" with Nummer = "42" gives the NVarChar text "Nr. 42"; unrecognised tokens
            // stay as written. A single token that fails to evaluate also ends here and comes back
            // unchanged as text.
            string tempMixed = s_ParameterRegex.Replace(tempTemplate, tempMatch => TryEvaluatePlaceholder(tempMatch.Value, out Parameter tempInnerParameter) ? GetStringValue(tempInnerParameter) : tempMatch.Value);

            return CreateStringParameterFromText(tempMixed);
        }

        /// <summary>
        /// Same evaluation as EvaluateValue, flattened to a string; NULL results give an empty
        /// string.
        /// </summary>
        public string EvaluateText(string template)
        {
            return GetStringValue(EvaluateValue(template));
        }

        /// <summary>
        /// Dates and decimals use AppData.OriginalCulture here, unlike the invariant culture of the
        /// preview, so mixed text follows the user's regional format.
        /// </summary>
        private static string GetStringValue(Parameter parameter)
        {
            if ((parameter.Value == null) || (parameter.Value == DBNull.Value))
            {
                return string.Empty;
            }

            if (parameter.Value is DateTime tempDate)
            {
                return tempDate.ToString(AppData.OriginalCulture);
            }

            if (parameter.Value is decimal tempDecimal)
            {
                return tempDecimal.ToString(AppData.OriginalCulture);
            }

            return parameter.Value.ToString();
        }
        /// <summary>
        /// Only a truly empty string counts as empty here; whitespace-only text is kept as it is.
        /// With EmptyValuesAsNull off, empty text is bound as an empty string.
        /// </summary>
        private Parameter CreateStringParameterFromText(string text)
        {
            if (string.IsNullOrEmpty(text) && m_Context.EmptyValuesAsNull)
            {
                return new Parameter
                {
                    Value = DBNull.Value,
                    OdbcType = OdbcType.NVarChar
                };
            }

            return new Parameter
            {
                Value = text ?? string.Empty,
                OdbcType = OdbcType.NVarChar
            };
        }



        /// <summary>
        /// A rule placeholder always returns true (or throws), because callers pass tokens already
        /// matched by s_ParameterRegex. Other tokens go through property replacement (only when
        /// PDFInfo is set) and then environment variables; if the text is unchanged the result is
        /// false so the caller keeps the token literally. Successful results are always text.
        /// </summary>
        private bool TryEvaluatePlaceholder(string placeholder, out Parameter parameter)
        {
            parameter = null;
            Match tempMatch = s_PlaceholderRegex.Match(placeholder);

            if (tempMatch.Success)
            {
                parameter = EvaluateRulePlaceholder(placeholder, tempMatch.Groups[1].Value, tempMatch.Groups[2].Success);

                return true;
            }

            string tempText = placeholder;

            if (m_Context.PDFInfo != null)
            {
                tempText = PropertyPlaceHolderHelper.GetWithPlaceHoldersReplaced(tempText, m_Context.PDFInfo, m_Context.ProcessedDate);
            }

            tempText = EnvironmentVariablesHelper.GetWithPlaceHoldersReplaced(tempText);

            if (tempText == placeholder)
            {
                return false;
            }

            parameter = CreateStringParameterFromText(tempText);

            return true;
        }

        private Parameter EvaluateRulePlaceholder(string placeholder, string name, bool hasFormat)
        {
            List<DataExtractionResult> tempResults = m_Context.ExtractionResults ?? new List<DataExtractionResult>();

            // Prefers the first result of that name with a non-empty value and otherwise the first
            // of that name. string.Equals here is ordinal, so rule names match case-sensitively.
            DataExtractionResult tempResult = tempResults.FirstOrDefault(m => m.Rule.General.Name.Equals(name) && !string.IsNullOrEmpty(m.Value)) ?? tempResults.FirstOrDefault(m => m.Rule.General.Name.Equals(name));

            if (tempResult == null)
            {
                throw new InvalidOperationException(string.Format(SharedGlobalStrings.PlatzhalterXIstVerwaist, name));
            }

            string tempText = tempResult.Value ?? string.Empty;

            // Whitespace-only extracted values count as empty; the DBNull parameter keeps the
            // default NVarChar type.
            if (string.IsNullOrWhiteSpace(tempText))
            {
                if (!m_Context.EmptyValuesAsNull)
                {
                    return CreateStringParameterFromText(string.Empty);
                }

                return new Parameter
                {
                    Value = DBNull.Value
                };
            }

            DataType.Types tempType = tempResult.Rule.General.DataType.Type;

            // With a format part, the whole placeholder is rendered by DataPlaceHolderHelper, so
            // the result is formatted text even for date or number rules.
            if (hasFormat)
            {
                return CreateStringParameterFromText(DataPlaceHolderHelper.GetWithPlaceHoldersReplaced(placeholder, tempResults));
            }

            // A date rule whose value cannot be read as a date falls through and is stored as its
            // raw text.
            if ((tempType == DataType.Types.Date) && tempResult.TryGetDate(out DateTime tempDateValue))
            {
                return new Parameter
                {
                    Value = tempDateValue,
                    OdbcType = OdbcType.DateTime
                };
            }

            // A number rule whose text the Verifier cannot parse likewise falls through to raw
            // NVarChar text.
            if ((tempType == DataType.Types.Number) && new Verifier(tempResult.Rule, tempText, false).TryGetNumber(out decimal tempNumber))
            {
                return new Parameter
                {
                    Value = tempNumber,
                    OdbcType = OdbcType.Decimal
                };
            }

            return CreateStringParameterFromText(tempText);
        }

        /// <summary>
        /// Null becomes empty and surrounding blanks are trimmed before the configured quoting
        /// function runs.
        /// </summary>
        private string QuoteIdentifierSafe(string name) => m_QuoteIdentifier((name ?? string.Empty).Trim());

        #endregion

    }
}
