// The task-execution layer is called under several names. Each name below stands for the one
// class that already does the job, so every caller reaches the same code.

// The per-task executor base.
global using TaskHandlerBase = PDFShared.Classes._Service.TaskExecutorBase;
global using ProcessFileSystemWatcher = PDFShared.Classes._Service.TaskExecutorBase;
global using TaskObjectActionTakerBase = PDFShared.Classes._Service.TaskExecutorBase;
global using TaskServiceBase = PDFShared.Classes._Service.TaskExecutorBase;
global using TaskProcessorBase = PDFShared.Classes._Service.TaskExecutorBase;
global using BaseProcessWrapper = PDFShared.Classes._Service.TaskExecutorBase;
global using DocumentProcessor = PDFShared.Classes._Service.TaskExecutorBase;
global using Service_ToolBase = PDFShared.Classes._Service.TaskExecutorBase;
global using PageProcessorBase = PDFShared.Classes._Service.TaskExecutorBase;
global using RunnerBase = PDFShared.Classes._Service.TaskExecutorBase;
global using DoTaskBase = PDFShared.Classes._Service.TaskExecutorBase;

// The executor of each task type, as ProfileIterator and Processor name it.
global using RenameRunner = PDFShared.Classes.Service.ProcessRename;
global using MoveRunner = PDFShared.Classes._Service.TaskObjectActionTakerMove;
global using MoveTask = PDFShared.Classes._Service.TaskObjectActionTakerMove;
global using CopyRunner = PDFShared.Classes._Service.TaskObjectActionTakerCopy;
global using CopyTask = PDFShared.Classes._Service.TaskObjectActionTakerCopy;
global using SaveAttachmentsRunner = PDFShared.Services.Workflow.Tasks.SaveAttachmentsHandler;
global using SaveExtractRunner = PDFShared.Services.Workflow.Tasks.SaveExtractHandler;
global using PrintRunner = PDFShared.Classes.Service.ProcessPrint;
global using MergeRunner = PDFShared._ProcessingTasks.Service_Merge;
global using SplitRunner = PDFShared._SplitProcessor;
global using SendEmailRunner = PDFShared.Classes._Service.SendEmailTask;
global using OCRRunner = _ExtDLLOCRTemplatesService.OcrTaskHandler;
global using DeleteRunner = PDFShared._DeleteProcessor;
global using DeleteTask = PDFShared._DeleteProcessor;
global using UseTemplateRunner = _ExtDLLOCRTemplatesService.UseTemplateTaskHandler;
global using ChangeFileProtectionRunner = PDFShared._ChangePasswordProcessor;
global using CompressRunner = PDFShared.Classes._Service.PdfCompressProcessor;
global using EmbedAttachmentsRunner = PDFShared.EmbedAttachmentsTaskProcessor;
global using ZugferdRunner = PDFShared.Classes._Service.ProcessCreateZugferd;
global using ConvertToPdfARunner = PDFCore.Methods._Pages.ConvertPagesToPDFA;
global using RemovePagesRunner = PDFShared.Classes._Service.TaskObjectActionTakerRemovePages;
global using AddAnnotationsRunner = PDFShared._ProcessingTasks.Service_AddAnnotations;
global using ReplaceContentRunner = PDFShared.Classes.TaskProcessing.ProcessWrapper;
global using FlattenPagesRunner = PDFShared.Services.Workflow.Tasks.FlattenPagesHandler;
global using AutoRotatePagesRunner = PDFCore.Methods._Pages.AutoRotatePages;
global using RedactTextRunner = PDFShared.Services.Workflow.Tasks.RedactTextHandler;
global using SaveToDatabaseRunner = PDFShared.Classes._Service.TaskObjectActionTakerSaveToDatabase;

// The page groupings DocumentSplitter and ContentSplitterProcessor use for each splitting type.
global using PlaceholderValueSplitter = PDFCore.Methods._Pages.SplitPages;
global using FileSizeSplitter = PDFShared.Classes.SplitterByRangeSize;
global using BookmarkSplitter = PDFShared.Classes.SplitterByBookmarks;
global using KeywordSplitter = PdfTextExtractor.ContentSplitterProcessor;
global using BarcodeSplitter = PDFShared.Classes.PDFBarcodeDocumentSplitter;
global using SeparatorPageSplitter = PDFShared._ProcessingTasks.SeparatorPageWithTextSeparation;
global using BlankPageSplitter = PDFShared._ProcessingTasks.NoTextSeparation;
global using FixedPageSplitter = _ExtDLLOCRTemplatesService.SplitByPageRangesChangingStartAndDelStart;
global using DefaultPageSplitter = PDFShared.Classes.PreviewSplitter;
global using CombinedPageSplitter = _ExtDLLOCRTemplatesService.SplitByPageRangesTask;
