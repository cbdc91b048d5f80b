/*
 * Holds a fixed set of numbered task-setting slots, one or three per task kind, and mirrors them
 * into per-kind lists that the query methods read instead of the slots. The lists are built from
 * the slot properties by the constructor and again after deserialization. They are excluded from
 * JSON, so they hold references to whatever objects the slots held at the last rebuild.
 * GetTasksForImport keeps the slots that are active or that hold user-entered content.
 * GetTaskStorageManagers collects the kinds that expose storage settings, and GetHasActiveTask
 * counts active slots across every list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace PDFShared.Classes
{
	public partial class TasksV1
	{
		#region CTOR

		/// <summary>
		/// Property initializers run before this body, so every slot already holds a new instance
		/// when the lists are built from them.
		/// </summary>
		public TasksV1() 
		{
			InitializeTasksLists();
		}

		#endregion CTOR


		#region Tasks

		/// <summary>
		/// Each slot starts as an empty settings object, so a fresh configuration, or JSON that
		/// omits a slot, still has a non-null object there.
		/// </summary>
		public TaskSettingsRename Rename1 { get; set; } = new();

		public TaskSettingsMove Move1 { get; set; } = new();

		#region Copy

		public TaskSettingsCopy Copy1 { get; set; } = new();

		public TaskSettingsCopy Copy2 { get; set; } = new();

		public TaskSettingsCopy Copy3 { get; set; } = new();

		#endregion Copy

		#region OCR

		public TaskSettingsOCR OCR1 { get; set; } = new();

		public TaskSettingsOCR OCR2 { get; set; } = new();

		public TaskSettingsOCR OCR3 { get; set; } = new();

		#endregion OCR

		#region Save

		public TaskSettingsSaveAttachments SaveAttachments1 { get; set; } = new();

		public TaskSettingsSaveAttachments SaveAttachments2 { get; set; } = new();

		public TaskSettingsSaveAttachments SaveAttachments3 { get; set; } = new();

		public TaskSettingsSaveExtract SaveExtract1 { get; set; } = new();

		public TaskSettingsSaveExtract SaveExtract2 { get; set; } = new();

		public TaskSettingsSaveExtract SaveExtract3 { get; set; } = new();

		#endregion Save

		#region Print

		public TaskSettingsPrint Print1 { get; set; } = new();

		public TaskSettingsPrint Print2 { get; set; } = new();

		public TaskSettingsPrint Print3 { get; set; } = new();

		#endregion Print

		#region Merge

		public TaskSettingsMerge Merge1 { get; set; } = new();

		public TaskSettingsMerge Merge2 { get; set; } = new();

		public TaskSettingsMerge Merge3 { get; set; } = new();

		#endregion Merge

		#region Split

		public TaskSettingsSplit Split1 { get; set; } = new();

		public TaskSettingsSplit Split2 { get; set; } = new();

		public TaskSettingsSplit Split3 { get; set; } = new();

		#endregion Split

		#region SendEmail

		public TaskSettingsSendEmail SendEmail1 { get; set; } = new();

		public TaskSettingsSendEmail SendEmail2 { get; set; } = new();

		public TaskSettingsSendEmail SendEmail3 { get; set; } = new();

		#endregion SendEmail

		#region Delete

		public TaskSettingsDelete Delete1 { get; set; } = new();

		#endregion Delete

		#region ChangeFileProtection

		public TaskSettingsChangeFileProtection ChangeFileProtection1 { get; set; } = new();

		#endregion ChangeFileProtection

		#region UseTemplate

		public TaskSettingsUseTemplate UseTemplate1 { get; set; } = new();

		public TaskSettingsUseTemplate UseTemplate2 { get; set; } = new();

		public TaskSettingsUseTemplate UseTemplate3 { get; set; } = new();

		#endregion UseTemplate

		#endregion Tasks


		#region Task lists (self updating)

		/// <summary>
		/// These lists hold references to the slot objects, so edits to a task's settings show
		/// through here. Assigning a new object to a slot property is not seen until
		/// InitializeTasksLists runs again.
		/// </summary>
		[JsonIgnore]
		public List<TaskSettingsRename> TasksRename { get; private set; }

		[JsonIgnore]
		public List<TaskSettingsMove> TasksMove { get; private set; }
		[JsonIgnore]
		public List<TaskSettingsCopy> TasksCopy { get; private set; }
		[JsonIgnore]
		public List<TaskSettingsOCR> TasksOCR { get; private set; }
		[JsonIgnore]
		public List<TaskSettingsSaveAttachments> TasksSaveAttachments { get; private set; }
		[JsonIgnore]
		public List<TaskSettingsSaveExtract> TasksSaveExtract { get; private set; }
		[JsonIgnore]
		public List<TaskSettingsPrint> TasksPrint { get; private set; }
		[JsonIgnore]
		public List<TaskSettingsMerge> TasksMerge { get; private set; }
		[JsonIgnore]
		public List<TaskSettingsSplit> TasksSplit { get; private set; }
		[JsonIgnore]
		public List<TaskSettingsSendEmail> TasksSendEmail { get; private set; }
		[JsonIgnore]
		public List<TaskSettingsDelete> TasksDelete { get; private set; }
		[JsonIgnore]
		public List<TaskSettingsChangeFileProtection> TasksChangeFileProtection { get; private set; }
		[JsonIgnore]
		public List<TaskSettingsUseTemplate> TasksUseTemplate { get; private set; }

		#endregion Task lists (self updating)

		#region Initialize Task Lists

		/// <summary>
		/// Json.NET calls this after populating the slots. Without it the lists would still point
		/// at the instances created by the constructor rather than any the deserializer assigned.
		/// </summary>
		[OnDeserialized]
		private void OnDeserialization(StreamingContext context)
		{
			InitializeTasksLists();
		}

		#endregion Initialize Task Lists

		#region InitializeTasksLists

		private void InitializeTasksLists()
		{
			// Rename, Move, Delete and ChangeFileProtection have one slot each and the other nine
			// kinds have three, giving 31 slots in total.
			TasksRename = [Rename1];
			TasksMove = [Move1];
			TasksCopy = [Copy1, Copy2, Copy3];
			TasksOCR = [OCR1, OCR2, OCR3];
			TasksSaveAttachments = [SaveAttachments1, SaveAttachments2, SaveAttachments3];
			TasksSaveExtract = [SaveExtract1, SaveExtract2, SaveExtract3];
			TasksPrint = [Print1, Print2, Print3];
			TasksMerge = [Merge1, Merge2, Merge3];
			TasksSplit = [Split1, Split2, Split3];
			TasksSendEmail = [SendEmail1, SendEmail2, SendEmail3];
			TasksDelete = [Delete1];
			TasksChangeFileProtection = [ChangeFileProtection1];
			TasksUseTemplate = [UseTemplate1, UseTemplate2, UseTemplate3];
		}

		#endregion InitializeTasksLists




		#region Import: Get tasks

		/// <summary>
		/// Keeps a slot if it is active or, though inactive, still holds settings the user entered,
		/// so a configured but switched-off task is not dropped. Results are ordered by kind, from
		/// ChangeFileProtection and Print through to Move, UseTemplate and Delete, and within a
		/// kind by slot number.
		/// </summary>
		public List<TaskSettings> GetTasksForImport()
		{
			// Casting the first list to TaskSettings lets the other typed lists be concatenated
			// through IEnumerable covariance. Null slots are dropped before their Active flag is
			// read.
			return TasksChangeFileProtection.Cast<TaskSettings>()
                .Concat(TasksPrint)
				.Concat(TasksRename)
				.Concat(TasksCopy)
				.Concat(TasksOCR)
				.Concat(TasksSendEmail)
				.Concat(TasksSaveAttachments) 
				.Concat(TasksSaveExtract)
				.Concat(TasksMerge)
				.Concat(TasksSplit)
				.Concat(TasksMove)
				.Concat(TasksUseTemplate)
				.Concat(TasksDelete)
				.Where(task => task is not null && (task.Active || GetHasUserContent(task)))
				.ToList();
		}

		/// <summary>
		/// Checks run in order. The shared storage and execution checks can only return true and
		/// otherwise fall through, while each kind-specific block returns its own answer. A kind
		/// with no block of its own, such as Copy, is judged only by its storage and execution
		/// settings, and any other task type gives false.
		/// </summary>
		public static bool GetHasUserContent(TaskSettings task)
		{
			#region IStorageManager

			if (task is IStorageManager utilsTask && utilsTask.StorageManager != null)
			{
				// A filename equal to the default attachment name counts as unset, so a storage
				// manager left at its defaults does not mark the task as configured. The folder
				// path only has to be non-blank and differ from the Na text.
				if (HasContent(utilsTask.StorageManager.FolderPath) || HasNonDefaultContent(utilsTask.StorageManager.Filename))
				{
					return true;
				}
			}

			#endregion IStorageManager

			#region IExecutionManager

			if (task is IExecutionManager executionTask)
			{
				// A null ExecutionManager yields a null path, which HasContent treats as empty.
				if (HasContent(executionTask.ExecutionManager?.ProgramFullPath))
				{
					return true;
				}
			}

			#endregion IExecutionManager

			#region TaskSettingsSendEmail

			if (task is TaskSettingsSendEmail sendEmailTask)
			{
				// Any one filled recipient, copy, subject, message or attachment field is enough
				// to count the email task as configured.
				return HasContent(sendEmailTask.RecipientFixedEmailAddress) ||
				HasContent(sendEmailTask.RecipientCSVFilePath) ||
				HasContent(sendEmailTask.RecipientPlaceholder) ||
				HasContent(sendEmailTask.CC) ||
				HasContent(sendEmailTask.BCC) ||
				HasContent(sendEmailTask.Subject) ||
				HasContent(sendEmailTask.Message) ||
				HasContent(sendEmailTask.AdditionalAttachmentFilePaths) ||
				HasContent(sendEmailTask.DynamicAttachments) ||
				HasContent(sendEmailTask.FileGroupAttachments) ||
				HasContent(sendEmailTask.OtherFilesFromSourceFolder);
			}

			#endregion TaskSettingsSendEmail

			#region TaskSettingsSaveAttachments

			if (task is TaskSettingsSaveAttachments saveAttachmentsTask)
			{
				// An attachment name that is blank, or only the Na text in any letter case, counts
				// as empty here.
				return HasContent(saveAttachmentsTask.AttachmentManager?.AttachmentName) || HasContent(saveAttachmentsTask.AttachmentManager?.AttachmentNameDNC);
			}

			#endregion TaskSettingsSaveAttachments

			#region TaskSettingsSaveExtract

			if (task is TaskSettingsSaveExtract saveExtractTask)
			{
				// Only the presence of checked rule entries matters, not what those entries
				// contain.
				return HasContent(saveExtractTask.ExtractManager?.CheckedRuleIDs) || HasContent(saveExtractTask.ExtractManager?.CheckedRuleInfos);
			}

			#endregion TaskSettingsSaveExtract

			#region TaskSettingsMerge

			if (task is TaskSettingsMerge mergeTask)
			{
				return HasContent(mergeTask.MergeSettings?.Items);
			}

			#endregion TaskSettingsMerge

			#region TaskSettingsSplit

			if (task is TaskSettingsSplit splitTask )
			{
				// When SplittingSettings is null the pattern fails and the task counts as empty
				// for its split-specific fields.
				if (splitTask.SplittingSettings is SplittingSettings splittingSettings)
				{
					return HasContent(splittingSettings.FromPagesContaining) ||
					HasContent(splittingSettings.FromPagesNotContaining) ||
					HasContent(splittingSettings.ToPagesContaining) ||
					HasContent(splittingSettings.ToPagesNotContaining) ||
					HasContent(splittingSettings.Exclusions?.ExcludePagesContaining) ||
					HasContent(splittingSettings.Exclusions?.ExcludePagesNotContaining) ||
					HasContent(splittingSettings.SeparatorPageWithTextSettings?.PageContains) ||
					HasContent(splittingSettings.SeparatorPageWithTextSettings?.PageDoesNotContain) ||
					HasContent(splittingSettings.BarcodeSplittingSettings?.SearchPhraseC) ||
					HasContent(splittingSettings.BarcodeSplittingSettings?.SearchPhraseDNC);
				}
				else
				{
					return false;
				}
			}

			#endregion TaskSettingsSplit

			#region TaskSettingsUseTemplate

			if (task is TaskSettingsUseTemplate useTemplateTask)
			{
				// Either a template path or any template item is enough.
				return HasContent(useTemplateTask.TemplateManager?.TemplateFilePath) || HasContent(useTemplateTask.TemplateManager?.Items);
			}

			#endregion TaskSettingsUseTemplate

			#region TaskSettingsChangeFileProtection

			if (task is TaskSettingsChangeFileProtection changeFileProtectionTask)
			{
				// Only an enabled user or permissions password counts. A null manager or null
				// settings object makes the comparison with true fail, giving false.
				return changeFileProtectionTask.FileProtectionManager?.UserPasswordEncryptionSettings?.Encrypt == true || changeFileProtectionTask.FileProtectionManager?.PermissionsPasswordEncryptionSettings?.Encrypt == true;
			}

			#endregion TaskSettingsChangeFileProtection

			// Reached only by types with no kind-specific block whose storage and execution checks
			// found nothing.
			return false;
		}

		/// <summary>
		/// For example, null, "", "   " and the Na text padded with spaces all give false, and any
		/// other text gives true. The Na comparison is trimmed and ignores case.
		/// </summary>
		private static bool HasContent(string value)
		{
			return !string.IsNullOrWhiteSpace(value) && !value.Trim().Equals(Messages.Na, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Applies HasContent first, then also rejects the default attachment name, compared
		/// trimmed and ignoring case.
		/// </summary>
		private static bool HasNonDefaultContent(string value)
		{
			return HasContent(value) && !value.Trim().Equals(Application.AttachmentNameDefault, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// A null or empty collection has no content. The elements themselves are not inspected, so
		/// a collection holding only blank entries still counts.
		/// </summary>
		private static bool HasContent<T>(ICollection<T> collection)
		{
			return collection != null && collection.Count > 0;
		}

		#endregion Import: Get tasks


		#region Has active

		/// <summary>
		/// True as soon as any one of the slots across all task kinds has its Active flag set.
		/// </summary>
		public bool GetHasActiveTask()
		{
			var activeTaskCount = GetHasActiveTaskCount();

			return activeTaskCount > 0;
		}

		#endregion Has active


		#region GetTaskStorageManagers

		/// <summary>
		/// This is a method, because a get property will confuse the framework deserializer
		/// </summary>
		public List<IStorageManager> GetTaskStorageManagers()
		{
			// Gathers only the kinds that expose IStorageManager, so Print, SendEmail, Delete and
			// ChangeFileProtection slots are left out. A new list is built on each call, so a
			// caller can change it without touching the task lists.
			var storageManagers = new List<IStorageManager>();

			if (TasksRename.Count > 0)
			{
				storageManagers.AddRange(TasksRename);
			}

			if (TasksMove.Count > 0)
			{
				storageManagers.AddRange(TasksMove);
			}

			if (TasksCopy.Count > 0)
			{
				storageManagers.AddRange(TasksCopy);
			}

			if (TasksOCR.Count > 0)
			{
				storageManagers.AddRange(TasksOCR);
			}

			if (TasksSaveAttachments.Count > 0)
			{
				storageManagers.AddRange(TasksSaveAttachments);
			}

			if (TasksSaveExtract.Count > 0)
			{
				storageManagers.AddRange(TasksSaveExtract);
			}

			if (TasksMerge.Count > 0)
			{
				storageManagers.AddRange(TasksMerge);
			}

			if (TasksSplit.Count > 0)
			{
				storageManagers.AddRange(TasksSplit);
			}

			if (TasksUseTemplate.Count > 0)
			{
				storageManagers.AddRange(TasksUseTemplate);
			}

            return storageManagers;
		}

		#endregion GetTaskStorageManagers


		#region Utilities

		/// <summary>
		/// Counts every slot whose Active flag is set. With all 31 slots inactive the count is 0.
		/// </summary>
		private int GetHasActiveTaskCount()
		{
			var count = 0;

			var allTasks = GetAllTasks();

			if (allTasks != null)
			{
				count = allTasks.Count(task => task.Active);
			}


			return count;
		}

		/// <summary>
		/// Unlike GetTaskStorageManagers, this gathers all thirteen kinds, including Print,
		/// SendEmail, Delete and ChangeFileProtection. The results are typed as IActiveStatus, so
		/// only the Active flag is reachable through them.
		/// </summary>
		private List<IActiveStatus> GetAllTasks()
		{
			var allTasks = new List<IActiveStatus>();

			if (TasksRename.Count > 0)
			{
				allTasks.AddRange(TasksRename);
			}

			if (TasksMove.Count > 0)
			{
				allTasks.AddRange(TasksMove);
			}

			if (TasksCopy.Count > 0)
			{
				allTasks.AddRange(TasksCopy);
			}

			if (TasksOCR.Count > 0)
			{
				allTasks.AddRange(TasksOCR);
			}

			if (TasksSaveAttachments.Count > 0)
			{
				allTasks.AddRange(TasksSaveAttachments);
			}

			if (TasksSaveExtract.Count > 0)
			{
				allTasks.AddRange(TasksSaveExtract);
			}

			if (TasksMerge.Count > 0)
			{
				allTasks.AddRange(TasksMerge);
			}

			if (TasksSplit.Count > 0)
			{
				allTasks.AddRange(TasksSplit);
			}

			if (TasksPrint.Count > 0)
			{
				allTasks.AddRange(TasksPrint);
			}

			if (TasksSendEmail.Count > 0)
			{
				allTasks.AddRange(TasksSendEmail);
			}

			if (TasksDelete.Count > 0)
			{
				allTasks.AddRange(TasksDelete);
			}

			if (TasksChangeFileProtection.Count > 0)
			{
				allTasks.AddRange(TasksChangeFileProtection);
			}

			if (TasksUseTemplate.Count > 0)
			{
				allTasks.AddRange(TasksUseTemplate);
			}


			return allTasks;
		}

		#endregion Utilities
	}
}
