/*
 * Holds database-save settings: connection, mode, target table with column mappings, duplicate
 * handling and custom command text, each starting with a non-null default. Unlike the other task
 * settings shown, it carries no storage or execution managers.
 */
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
    public class TaskSettingsSaveToDatabase : TaskSettings
    {
        public enum Modes
        {
            FillTable,
            CustomCommand,

            // The main program's screenshot captures name these.
            InsertOrUpdate
        }
        public enum DuplicateHandlings
        {
            Insert,
            Skip,
            Update
        }

        public TaskSettingsSaveToDatabase() { }

        public DatabaseConnectionSettings Connection { get; set; } = new DatabaseConnectionSettings();
        public Modes Mode { get; set; } = Modes.FillTable;
        public string TableName { get; set; } = string.Empty;
        public List<DatabaseColumnMapping> Columns { get; set; } = new List<DatabaseColumnMapping>();
        public DuplicateHandlings DuplicateHandling { get; set; } = DuplicateHandlings.Insert;


        /// <summary>
        /// True only when at least one mapping is marked as key and has a non-blank column name and
        /// value template; a null Columns list yields false instead of throwing.
        /// </summary>
        public bool HasKeyColumns =>
            Columns != null && Columns.Any(column =>
                column.IsKey
                && !string.IsNullOrWhiteSpace(column.ColumnName)
                && !string.IsNullOrWhiteSpace(column.ValueTemplate));

        public string CommandText { get; set; } = string.Empty;
        public bool EmptyValuesAsNull { get; set; } = true;

        public override TaskSettings.Types GetTaskType()
        {
            return TaskSettings.Types.SaveToDatabase;
        }
    }
}
