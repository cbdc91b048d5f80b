/*
 * Holds the settings of an email-sending task: subject, message, CC and BCC, how recipients are
 * found, attachments from several sources, draft and HTML switches, and custom send and encryption
 * settings. RecipientType selects one of three recipient modes, each with its own fields: a fixed
 * address, a placeholder text, or a CSV file read with a delimiter and two column indexes.
 * NormalizePathPatterns extends the base normalization to the path fields of each dynamic
 * attachment. GetOrphanedPlaceHolders checks every text that may hold data placeholders against a
 * set of data extraction rules.
 */
using System;
using System.Collections.Generic;
using PDFShared.Classes._Data;
using PDFShared.Classes._Options;

namespace PDFShared.Classes;

public class TaskSettingsSendEmail : TaskSettings
{
	public enum RecipientTypes
	{
		Fixed,
		/// <summary>
		/// Only in this mode does GetOrphanedPlaceHolders scan RecipientPlaceholder.
		/// </summary>
		Placeholder,
		CSV
	}

	/// <summary>
	/// The four attachment lists start empty rather than null, but their setters accept any value,
	/// including null.
	/// </summary>
	private List<string> _additionalAttachmentFilePaths = [];

	private bool _sendHTMLMessage;

	private bool _saveAsDraft;

	private bool _openDraft;

	/// <summary>
	/// This field is never initialized, so a new instance starts as RecipientTypes.Fixed, the
	/// enum's zero value.
	/// </summary>
	private RecipientTypes _recipientType;

	private List<DynamicAttachment> _dynamicAttachments = [];

	private List<Guid> _fileGroupAttachments = [];

	private List<string> _otherFilesFromSourceFolder = [];

	private bool _useCustomSendSettings;

	private bool _sendWithoutPrimaryAttachment;

	private bool _replaceSpecialCharactersInAttachmentNames;

	private string _subject = string.Empty;

	private string _message = string.Empty;

	private string _cc = string.Empty;

	private string _bcc = string.Empty;

	private string _recipientFixedEmailAddress = string.Empty;

	private string _recipientCSVFilePath = string.Empty;

	private string _recipientPlaceholder = string.Empty;

	/// <summary>
	/// These are the default column indexes for the CSV recipient mode: the placeholder is in
	/// column 1 and the email address is in column 2.
	/// </summary>
	private int _recipientCSVIndexPlaceholder = 1;

	private int _recipientCSVIndexEmailAddress = 2;

	/// <summary>
	/// The default is read from AppData.OriginalCulture's list separator when the instance is
	/// built. It therefore follows that culture, for example a comma under en-US and a semicolon
	/// under de-DE.
	/// </summary>
	private string _recipientCSVDelimiter = AppData.OriginalCulture.TextInfo.ListSeparator;

	/// <summary>
	/// This and the encryption settings are created eagerly, so both stay non-null unless a setter
	/// assigns null.
	/// </summary>
	private OptionsTransmissions _customSendSettings = new OptionsTransmissions();

	private FileEncryptionSettings _fileEncryptionSettings = new FileEncryptionSettings();

	public List<string> AdditionalAttachmentFilePaths
	{
		get
		{
			return _additionalAttachmentFilePaths;
		}
		set
		{
			_additionalAttachmentFilePaths = value;
		}
	}

	public List<DynamicAttachment> DynamicAttachments
	{
		get
		{
			return _dynamicAttachments;
		}
		set
		{
			_dynamicAttachments = value;
		}
	}

	public List<Guid> FileGroupAttachments
	{
		get
		{
			return _fileGroupAttachments;
		}
		set
		{
			_fileGroupAttachments = value;
		}
	}

	public List<string> OtherFilesFromSourceFolder
	{
		get
		{
			return _otherFilesFromSourceFolder;
		}
		set
		{
			_otherFilesFromSourceFolder = value;
		}
	}

	public string Subject
	{
		get
		{
			return _subject;
		}
		set
		{
			_subject = value;
		}
	}

	public string Message
	{
		get
		{
			return _message;
		}
		set
		{
			_message = value;
		}
	}

	public string CC
	{
		get
		{
			return _cc;
		}
		set
		{
			_cc = value;
		}
	}

	public string BCC
	{
		get
		{
			return _bcc;
		}
		set
		{
			_bcc = value;
		}
	}

	public bool SendHTMLMessage
	{
		get
		{
			return _sendHTMLMessage;
		}
		set
		{
			_sendHTMLMessage = value;
		}
	}

	public bool SaveAsDraft
	{
		get
		{
			return _saveAsDraft;
		}
		set
		{
			_saveAsDraft = value;
		}
	}

	public bool OpenDraft
	{
		get
		{
			return _openDraft;
		}
		set
		{
			_openDraft = value;
		}
	}

	public RecipientTypes RecipientType
	{
		get
		{
			return _recipientType;
		}
		set
		{
			_recipientType = value;
		}
	}

	public string RecipientFixedEmailAddress
	{
		get
		{
			return _recipientFixedEmailAddress;
		}
		set
		{
			_recipientFixedEmailAddress = value;
		}
	}

	public string RecipientCSVFilePath
	{
		get
		{
			return _recipientCSVFilePath;
		}
		set
		{
			_recipientCSVFilePath = value;
		}
	}

	public string RecipientCSVDelimiter
	{
		get
		{
			return _recipientCSVDelimiter;
		}
		set
		{
			_recipientCSVDelimiter = value;
		}
	}

	public int RecipientCSVIndexPlaceholder
	{
		get
		{
			return _recipientCSVIndexPlaceholder;
		}
		set
		{
			_recipientCSVIndexPlaceholder = value;
		}
	}

	public int RecipientCSVIndexEmailAddress
	{
		get
		{
			return _recipientCSVIndexEmailAddress;
		}
		set
		{
			_recipientCSVIndexEmailAddress = value;
		}
	}

	public string RecipientPlaceholder
	{
		get
		{
			return _recipientPlaceholder;
		}
		set
		{
			_recipientPlaceholder = value;
		}
	}

	public bool UseCustomSendSettings
	{
		get
		{
			return _useCustomSendSettings;
		}
		set
		{
			_useCustomSendSettings = value;
		}
	}

	public OptionsTransmissions CustomSendSettings
	{
		get
		{
			return _customSendSettings;
		}
		set
		{
			_customSendSettings = value;
		}
	}

	public bool SendWithoutPrimaryAttachment
	{
		get
		{
			return _sendWithoutPrimaryAttachment;
		}
		set
		{
			_sendWithoutPrimaryAttachment = value;
		}
	}

	public bool ReplaceSpecialCharactersInAttachmentNames
	{
		get
		{
			return _replaceSpecialCharactersInAttachmentNames;
		}
		set
		{
			_replaceSpecialCharactersInAttachmentNames = value;
		}
	}

	public FileEncryptionSettings FileEncryptionSettings
	{
		get
		{
			return _fileEncryptionSettings;
		}
		set
		{
			_fileEncryptionSettings = value;
		}
	}

	public override Types GetTaskType()
	{
		return Types.SendEmail;
	}

	/// <summary>
	/// Runs the base normalization first. It then passes each dynamic attachment's source folder,
	/// file name and destination folder through StorageManager.NormalizePathPattern and replaces
	/// them in place.
	/// </summary>
	public override void NormalizePathPatterns()
	{
		base.NormalizePathPatterns();
		// A null list is treated as empty and null entries are skipped, so partly filled settings
		// normalize without throwing.
		foreach (DynamicAttachment dynamicAttachment in DynamicAttachments ?? new List<DynamicAttachment>())
		{
			if (dynamicAttachment != null)
			{
				dynamicAttachment.SourceFolder = StorageManager.NormalizePathPattern(dynamicAttachment.SourceFolder);
				dynamicAttachment.Filename = StorageManager.NormalizePathPattern(dynamicAttachment.Filename);
				dynamicAttachment.DestinationFolder = StorageManager.NormalizePathPattern(dynamicAttachment.DestinationFolder);
			}
		}
	}

	/// <summary>
	/// Collects orphans in this order: recipient placeholder, message, subject, then each dynamic
	/// attachment's source folder. Each text is first rewritten by GetWithPlaceHoldersUpdated
	/// against the rule items and then scanned against the same items. Results are appended without
	/// removing duplicates, so a name used in both the subject and the message appears twice.
	/// </summary>
	public List<string> GetOrphanedPlaceHolders(DataExtractionRules dataExtractionRules)
	{
		List<string> list = new List<string>();
		// Blank or whitespace-only texts are skipped in every branch, and a null result from the
		// helper adds nothing.
		if (RecipientType == RecipientTypes.Placeholder && !string.IsNullOrWhiteSpace(RecipientPlaceholder))
		{
			List<string> orphanedPlaceHolders = DataPlaceHolderHelper.GetOrphanedPlaceHolders(DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(RecipientPlaceholder, dataExtractionRules.Items), dataExtractionRules.Items);
			if (orphanedPlaceHolders != null)
			{
				list.AddRange(orphanedPlaceHolders);
			}
		}
		if (!string.IsNullOrWhiteSpace(Message))
		{
			List<string> orphanedPlaceHolders2 = DataPlaceHolderHelper.GetOrphanedPlaceHolders(DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(Message, dataExtractionRules.Items), dataExtractionRules.Items);
			if (orphanedPlaceHolders2 != null)
			{
				list.AddRange(orphanedPlaceHolders2);
			}
		}
		if (!string.IsNullOrWhiteSpace(Subject))
		{
			List<string> orphanedPlaceHolders3 = DataPlaceHolderHelper.GetOrphanedPlaceHolders(DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(Subject, dataExtractionRules.Items), dataExtractionRules.Items);
			if (orphanedPlaceHolders3 != null)
			{
				list.AddRange(orphanedPlaceHolders3);
			}
		}
		// Only SourceFolder is scanned here, not the Filename or DestinationFolder fields that
		// NormalizePathPatterns also handles.
		foreach (DynamicAttachment dynamicAttachment in DynamicAttachments)
		{
			if (!string.IsNullOrWhiteSpace(dynamicAttachment.SourceFolder))
			{
				List<string> orphanedPlaceHolders4 = DataPlaceHolderHelper.GetOrphanedPlaceHolders(DataPlaceHolderHelper.GetWithPlaceHoldersUpdated(dynamicAttachment.SourceFolder, dataExtractionRules.Items), dataExtractionRules.Items);
				if (orphanedPlaceHolders4 != null)
				{
					list.AddRange(orphanedPlaceHolders4);
				}
			}
		}
		return list;
	}
}
