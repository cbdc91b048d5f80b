/*
 * Runs a save-to-database task and records its outcome in the task data. A destination description
 * is built, a connection is opened, and for FillTable with key columns an existence check can lead
 * to skip or update. Otherwise the built command is executed. Any exception becomes a friendly
 * message, is logged, and the method returns false.
 */
#nullable enable

using System;
using System.Data.Odbc;

namespace PDFShared.Classes;

internal static class TaskSaveToDatabaseExecution
{
	public static bool Execute(_Service.TaskObjects taskObjects, TaskDataSaveToDatabase taskData)
	{
		// Status starts as Error, so any throw leaves it that way; only the success paths
		// overwrite it.
		taskData.ProcessStatus = TaskData.TaskProcessStatus.Error;

		try {
			// If the task is of another type, the cast throws and is caught below; the catch's
			// "as" then passes a null connection.
			var taskSettings = (TaskSettingsSaveToDatabase)taskObjects.Task;
			taskData.Destination = GetDestination(taskSettings);

			var context = new DatabaseCommandBuilder.Context {
				ExtractionResults = taskObjects.ExtractionResults,
				PDFInfo = taskObjects.PDFInfo,
				ProcessedDate = taskObjects.ProcessDate,
				EmptyValuesAsNull = taskSettings.EmptyValuesAsNull
			};

			// The using block disposes the connection on every path, including the early return
			// after skip or update.
			using (var connection = DatabaseAccess.OpenConnection(taskSettings.Connection)) {
				var builder = new DatabaseCommandBuilder(context, DatabaseAccess.GetQuoteIdentifier(connection));
				var timeout = taskSettings.Connection.CommandTimeoutSeconds;
				// The existence check is used only for FillTable, with duplicate handling other
				// than Insert, and with key columns defined.
				if (taskSettings.Mode == TaskSettingsSaveToDatabase.Modes.FillTable &&
					taskSettings.DuplicateHandling != TaskSettingsSaveToDatabase.DuplicateHandlings.Insert &&
					taskSettings.HasKeyColumns) {
					var exists = builder.BuildExists(taskSettings.TableName, taskSettings.Columns);
					if (DatabaseAccess.ExecuteCount(connection, exists, timeout) > 0) {
						// An existing row counts as success either way: Skip reports zero rows;
						// any other non-Insert handling updates, and a null update command means
						// zero rows with nothing executed.
						if (taskSettings.DuplicateHandling == TaskSettingsSaveToDatabase.DuplicateHandlings.Skip) {
							taskData.CommandSummary = SharedGlobalStrings.DatenbankDatensatzUebersprungen;
							taskData.RowsAffected = 0;
						}
						else {
							var update = builder.BuildUpdate(taskSettings.TableName, taskSettings.Columns);
							taskData.CommandSummary = SharedGlobalStrings.DatenbankDatensatzAktualisiert;
							taskData.RowsAffected = update == null ? 0 : DatabaseAccess.Execute(connection, update, timeout);
						}

						taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
						return true;
					}
				}

				// Reached when no matching row exists or the existence check does not apply.
				var command = builder.Build(taskSettings);
				taskData.CommandSummary = command.Summary;
				taskData.RowsAffected = DatabaseAccess.Execute(connection, command, timeout);
				taskData.ProcessStatus = TaskData.TaskProcessStatus.Success;
				return true;
			}
		}
		catch (Exception ex) {
			taskData.ErrorMessage = DatabaseAccess.GetFriendlyErrorMessage(ex, (taskObjects.Task as TaskSettingsSaveToDatabase)?.Connection);
			ErrorLog.Instance.Add(new ErrorLogItem(ex, taskData.Destination));
			return false;
		}
	}

	public static string GetDestination(TaskSettingsSaveToDatabase settings)
	{
		// Modes other than FillTable use a fixed label; FillTable uses the trimmed table name, or
		// empty when none is set.
		var targetName = settings.Mode != TaskSettingsSaveToDatabase.Modes.FillTable
			? StringTable.Get(-839528438)
			: settings.TableName?.Trim() ?? string.Empty;

		var connectionName = settings.Connection?.GetDisplayName() ?? string.Empty;
		// The separator and connection name are added only when the display name is non-empty.
		return string.IsNullOrEmpty(connectionName)
			? targetName
			: targetName + StringTable.Get(-839582899) + connectionName;
	}
}
