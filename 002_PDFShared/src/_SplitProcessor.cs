/*
 * Runs a split task: it asks DocumentSplitter for the parts, reports each one to the controller
 * and sends the kept parts through the base task pipeline. An error, an empty result or parts that
 * are wholly discarded are reported without processing. Each part's temporary content file is
 * removed in the finally block. When the task targets parent folders after completion, the
 * collected destinations go to the execution manager only if every processed part succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PDFShared
{
	internal class _SplitProcessor : PDFShared.Classes._Service.TaskExecutorBase
	{
		public _SplitProcessor(PDFShared.Classes._Service.ProcessData p) : base(p, PDFShared.Classes.TaskSettings.Types.Split) { }

		public override void Perform(PDFShared.Classes._Service.TaskObjects taskObjects)
		{
			var splitter = new PDFShared.DocumentSplitter(this.Control);
			var splitTask = taskObjects.Task as PDFShared.Classes.TaskSettingsSplit;
			var executionManager = new PDFShared.Classes.ExecutionManagerForSplitting(taskObjects.Profile, splitTask.ExecutionManager);
			var successCounter = true;
			List<PDFShared.SplitPart> batches;

			string errorMessage;
			batches = splitter.GetBatches(taskObjects, out errorMessage);

			try
			{
				// A batching error is reported once as an Error result, and no part is processed.
				if (!string.IsNullOrEmpty(errorMessage))
				{
					var taskResult = new PDFShared.Classes.TaskDataSplit
					{
						ProcessStatus = PDFShared.Classes.TaskData.TaskProcessStatus.Error,
						ErrorMessage = errorMessage
					};

					this.Control.AfterTaskFinished(taskObjects, taskResult);

					return;
				}
				// When there is no usable part at all, a single NotOverwritten result with a fixed
				// text is reported instead of one result per part.
				if (batches == null || batches.Count == 0 || batches.All(p => p.DiscardedEntirely))
				{
					var taskResult = new PDFShared.Classes.TaskDataSplit
					{
						ProcessStatus = PDFShared.Classes.TaskData.TaskProcessStatus.NotOverwritten,
						NoPartDocumentCreated = true,
						Destination = PDFShared.SharedGlobalStrings.AlleSeitenVerworfenKeinTeildokument
					};

					this.Control.AfterTaskFinished(taskObjects, taskResult);

					return;
				}

				foreach (var part in batches)
				{
					// Discarded parts still get their own result, so their page counts are
					// reported.
					if (part.DiscardedEntirely)
					{
						var taskResult = new PDFShared.Classes.TaskDataSplit
						{
							ProcessStatus = PDFShared.Classes.TaskData.TaskProcessStatus.NotOverwritten,
							NoPartDocumentCreated = true,
							Destination = part.GetDiscardedPartText(),
							DiscardedPageCount = part.DiscardedPageCount,
							PageCountBeforeExclusion = part.PageCountBeforeExclusion
						};

						this.Control.AfterTaskFinished(taskObjects, taskResult);
					}
					else
					{
						var taskDataSplit = new PDFShared.Classes.TaskDataSplit
						{
							BatchIndex = part.BatchIndex,
							BookmarkTitle = part.BookmarkName,
							SplittingValue = part.SplittingValue,
							ContentTempPath = part.ContentTempPath,
							DiscardedPageCount = part.DiscardedPageCount,
							PageCountBeforeExclusion = part.PageCountBeforeExclusion,
							DiscardedBeforeSplitting = part.DiscardedBeforeSplitting
						};

						PerformTask(taskObjects, taskDataSplit);
						// The temp file is removed right after processing; the finally block
						// repeats this for parts the loop never reached.
						PDFShared.Classes.FileHelper.TryDeleteFile(part.ContentTempPath, out _);

						if (splitTask.ExecutionManager.SplittingOption == PDFShared.Classes.ExecutionManager.SplittingOptions.TargetParentFoldersAfterCompletion)
						{
							// Only successful parts add their destination paths, and a single
							// failure clears successCounter, which blocks the follow-up run.
							if (taskDataSplit.ProcessStatus == PDFShared.Classes.TaskData.TaskProcessStatus.Success)
							{
								executionManager.AddPath(taskDataSplit.Destination);
							}
							else
							{
								successCounter = false;
							}
						}
					}
				}
			}
			finally
			{
				// This block also runs after the early returns and after an exception, so temp
				// files are cleaned up in those cases too.
				if (batches is not null)
				{
					foreach (var part in batches)
					{
						if (!string.IsNullOrEmpty(part.ContentTempPath))
						{
							PDFShared.Classes.FileHelper.TryDeleteFile(part.ContentTempPath, out _);
						}
					}
				}
			}

			if (splitTask.ExecutionManager.SplittingOption == PDFShared.Classes.ExecutionManager.SplittingOptions.TargetParentFoldersAfterCompletion & successCounter)
			{
				executionManager.SubsequentlyRunExecutionManager(this.Control, taskObjects);
			}
		}
	}
}
