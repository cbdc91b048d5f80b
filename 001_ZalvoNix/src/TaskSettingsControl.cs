/*
 * A Windows Forms control edits one task of a profile through a table of child panels, one panel
 * per settings area. SetTaskSettings copies a profile and a TaskSettings object into the panels
 * and shows the panel for the current task type. GetTaskSettings builds a new TaskSettings
 * subclass for that type and has each panel write its state into it. SetTaskType must come before
 * both calls, because every step branches on the stored type. IsEnabled checks the panels for that
 * type. Change handlers keep the output panel's attachment name, extension and exists option in
 * line with the attachment and extract panels.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using PDFShared;
using PDFShared.Classes;
using ZalvoNix.Interfaces;
using ZalvoNix.Decision_Content.Custom_Attachments;

public  sealed class TaskSettingsControl : System.Windows.Forms.UserControl,ITaskSettingsProvider,IGroupBoxSource{
#region  Class-level fields and delegates
	
	/// <summary>
	/// Chooses which TaskSettings subclass is created and which type-specific panel is loaded,
	/// saved and validated.
	/// </summary>
	private TaskSettings.Types _taskType;
	/// <summary>
	/// Raised from the picker's change handler wired in the Load handler; it is looked up when the
	/// event fires, so a handler set after Load still receives it.
	/// </summary>
	private EventHandler _settingsChanged;
	/// <summary>
	/// Raised whenever the splitting panel reports that its sections changed.
	/// </summary>
	private EventHandler _validityChanged;
	private Filter _filter;
	private System.ComponentModel.IContainer components;
#endregion
	
	public  TaskSettingsControl(){
		InitializeComponent();
	}

	public TaskSettings.Types GetTaskType(){ return _taskType;}
	public void SetTaskType( TaskSettings.Types value){ _taskType=value;}
	public EventHandler GetSettingsChanged(){ return _settingsChanged;}
	public void SetSettingsChanged( EventHandler value){ _settingsChanged=value;}
	public EventHandler GetValidityChanged(){ return _validityChanged;}
	public void SetValidityChanged( EventHandler value){ _validityChanged=value;}
	
	public  Boolean IsActive(){
		return FeatureFlags.IsPrimarySelected;
	}
	
	protected  override CreateParams CreateParams{
		get
		{
			CreateParams createParams = base.CreateParams;
			// The composited style makes Windows paint this control and its children together with
			// double buffering, which cuts flicker when the nested panels redraw.
			createParams.ExStyle = createParams.ExStyle | 0x2000000;  // WS_EX_COMPOSITED
			return createParams;
		}
	}
	
	private void TaskSettingsControl_Load(Object sender, EventArgs eventArgs){
		// Runtime handlers are not attached on the design surface.
		if (base.DesignMode)
			return;
		
		// Adds to the picker's existing handler instead of replacing it, so earlier subscribers
		// keep firing.
		FeatureFlags.SetChangedHandler(FeatureFlags.GetChangedHandler() + new EventHandler((changedSender, changedArgs) => GetSettingsChanged()?.Invoke(this, eventArgs)));
		
		_splittingSettings.SectionsChanged += new EventHandler((changedSender, changedArgs) => GetValidityChanged()?.Invoke(this, EventArgs.Empty));
		// These three handlers refresh the output panel's preview whenever attachment or extract
		// options change.
		_attachmentName.ValueChanged            += new EventHandler(OnAttachmentNameChanged);
		_extractOptions.FileFormatChanged      += new EventHandler(OnFileFormatChanged);
		_extractOptions.CollectiveFileChanged        += new EventHandler(OnCollectiveFileChanged);
	}
	
	private TaskSettings CreateTaskSettings() {
		switch (GetTaskType()) {
		// Rename and EmbedAttachments get only the common storage, date and execution sections
		// filled in GetTaskSettings; any type not listed here yields null.
		case TaskSettings.Types.Rename: return new TaskSettingsRename();
		case TaskSettings.Types.Move: return new TaskSettingsMove();
		case TaskSettings.Types.Copy: return new TaskSettingsCopy();
		case TaskSettings.Types.OCR: return new TaskSettingsOCR();
		case TaskSettings.Types.SaveAttachments: return new TaskSettingsSaveAttachments();
		case TaskSettings.Types.SaveExtract: return new TaskSettingsSaveExtract();
		case TaskSettings.Types.Merge: return new TaskSettingsMerge();
		case TaskSettings.Types.Split: return new TaskSettingsSplit();
		case TaskSettings.Types.EmbedAttachments: return new TaskSettingsEmbedAttachments();
		default: return null;
		}
	}
	
	public  TaskSettings GetTaskSettings(){
		TaskSettings settings=CreateTaskSettings();
		settings.Active=FeatureFlags.IsPrimarySelected;
		// The managers live on the subclasses, so they are reached through dynamic binding, and
		// every subclass must expose StorageManager, DateManager and ExecutionManager or a runtime
		// binder exception is thrown.
		_outputSettings.ApplyOutputSettings(((dynamic)settings).StorageManager);
		_dateExtraction.ApplyDateSettings(((dynamic)settings).DateManager);
		_executionSettings.WriteSettings(((dynamic)settings).ExecutionManager);
		
		// At most one type-specific section is written, matching the panel made visible in
		// SetTaskSettings.
		if (GetTaskType() == TaskSettings.Types.SaveAttachments) {
			_attachmentName.SaveTo(((dynamic)settings).AttachmentManager);
		} else if (GetTaskType() == TaskSettings.Types.SaveExtract) {
			_extractOptions.SaveSettings(((dynamic)settings).ExtractManager);
		} else if (GetTaskType() == TaskSettings.Types.Merge) {
			_mergeOptions.SaveSettings(((dynamic)settings).MergeSettings);
		} else if (GetTaskType() == TaskSettings.Types.Split) {
			_splittingSettings.SaveToSettings(((dynamic)settings).SplittingSettings);
		} else if (GetTaskType() == TaskSettings.Types.OCR) {
			_ocrSettings.ApplyToSettings(((dynamic)settings).OCRSettings); 
		} else if (GetTaskType() == TaskSettings.Types.Move) {
			_moveAdditionalFiles.ApplyToSettings(((dynamic)settings).MoveAdditionalFilesSettings);
		} else if (GetTaskType() == TaskSettings.Types.Copy) {
			_copyAdditionalFiles.ApplyToSettings(((dynamic)settings).CopyAdditionalFilesSettings);
		}
		return settings;
	}
	
	public  void SetTaskSettings(Profile profile,TaskSettings.Types taskType,TaskSettings taskSettings){
		// The example file is stored before any panel loads, because OnAttachmentNameChanged below
		// reads it.
		_exampleFile=profile.GetPreferredExampleFile();
		_filter=profile.Filter;
		TaskSettings settings=taskSettings;
		
		// Resets scrolling so a newly loaded task starts at the top.
		AutoScrollPosition=new Point(0,0);
		FeatureFlags.IsPrimarySelected=settings.Active;
		// Rename and Move are the only types that do not call ShowStatus.
		if(GetTaskType()==TaskSettings.Types.Copy||
		   GetTaskType()==TaskSettings.Types.Merge||
		   GetTaskType()==TaskSettings.Types.Split||
		   GetTaskType()==TaskSettings.Types.OCR||
		   GetTaskType()==TaskSettings.Types.SaveExtract||
		   GetTaskType()==TaskSettings.Types.SaveAttachments||
		   GetTaskType()==TaskSettings.Types.EmbedAttachments)
		{
			FeatureFlags.ShowStatus();
		}
		// Falls back to an empty status text when the type has no display string.
		FeatureFlags.SetStatusText(TaskSettings.GetTaskTypeAsString(GetTaskType())??String.Empty);
		_outputSettings.SetTaskType(GetTaskType());
		_outputSettings.LoadProfile(profile, ((dynamic)settings).StorageManager);
		if (GetTaskType()==TaskSettings.Types.SaveAttachments) {
			_attachmentName.Visible=true;
			_attachmentName.LoadFrom(((dynamic)settings).AttachmentManager);
			// The handlers are called directly so the output panel shows values derived from the
			// loaded settings before the user edits anything.
			OnAttachmentNameChanged(this, EventArgs.Empty);
		}else if (GetTaskType()==TaskSettings.Types.SaveExtract) {
			_extractOptions.Visible=true;
			_extractOptions.LoadSettings(((dynamic)settings).ExtractManager, profile.ExtractionRules);
			OnFileFormatChanged(this, EventArgs.Empty);
			OnCollectiveFileChanged(this, EventArgs.Empty);
		}else if (GetTaskType()==TaskSettings.Types.Merge) {
			_mergeOptions.Visible=true;
			_mergeOptions.LoadSettings(profile, ((dynamic)settings).MergeSettings);
		}else if (GetTaskType()==TaskSettings.Types.Split) {
			_splittingSettings.Visible=true;
			_splittingSettings.LoadFromSettings(((dynamic)settings).SplittingSettings, profile.ExtractionRules);
		}else if (GetTaskType()==TaskSettings.Types.OCR) {
			_ocrSettings.Visible=true;
			_ocrSettings.LoadSettings(((dynamic)settings).OCRSettings);
		}else if (GetTaskType()==TaskSettings.Types.Move) {
			_moveAdditionalFiles.Visible=true;
			_moveAdditionalFiles.LoadFromSettings(((dynamic)settings).MoveAdditionalFilesSettings);
		}else if (GetTaskType()==TaskSettings.Types.Copy) {
			_copyAdditionalFiles.Visible=true;
			_copyAdditionalFiles.LoadFromSettings(((dynamic)settings).CopyAdditionalFilesSettings);
		}
		_dateExtraction.SetTaskType(GetTaskType());
		_dateExtraction.LoadDateSettings(((dynamic)settings).DateManager, profile.ExtractionRules);
		_executionSettings.SetTaskType(GetTaskType());
		_executionSettings.LoadSettings(profile, ((dynamic)settings).ExecutionManager);
	}
	
	public  Boolean IsEnabled(Profile profile){
		// An inactive task never blocks saving, whatever its panels contain.
		if(!FeatureFlags.IsPrimarySelected)
			return true;
		switch (GetTaskType()) {
		case TaskSettings.Types.Rename:
		case TaskSettings.Types.Move:
		case TaskSettings.Types.Copy:
		case TaskSettings.Types.EmbedAttachments:
			return ValidateCommon();;
		case TaskSettings.Types.OCR:
			// The && chains short-circuit, so a failing earlier check skips later checks and their
			// message boxes; for Split, a failed ValidateCommon means no placeholder warning is
			// shown.
			return ValidateCommon() && _ocrSettings.IsValid();
		case TaskSettings.Types.SaveAttachments:
			return ValidateCommon() &&
				   _attachmentName.Validate();
		case TaskSettings.Types.SaveExtract:
			return ValidateCommon() &&
				   ValidateCollectiveFilename() &&
					_extractOptions.Validate();
		case TaskSettings.Types.Merge:
			return ValidateCommon() && 
				   _mergeOptions.ValidateSettings();
		case TaskSettings.Types.Split:
			return ValidateCommon() &&
				   _splittingSettings.ValidateSettings() &&
				   ValidateSplitFilename();
		}
		// Types not matched by any case pass.
		return true;
	}
	
	public  String Translate(String text){
		if(!FeatureFlags.IsPrimarySelected)
			return text;
		// Active tasks get a suffix, and String.Format then fills any {0} in the text with 1; text
		// with unmatched braces throws FormatException.
		return String.Format(text+" (skipped in test mode!)", 1);
	}
	
	private void OnAttachmentNameChanged(Object sender, EventArgs eventArgs){
		// A temporary manager built from the panel's current state supplies the name test, so
		// nothing is stored.
		AttachmentManager attachmentManager=new AttachmentManager();
		_attachmentName.SaveTo(attachmentManager);
		String attachmentName=String.Empty;
		String message=String.Empty;
		if(String.IsNullOrWhiteSpace(_exampleFile))
			message=LocalizedStrings.NoExampleFileText();
		else{
			PDFMetadata metadata=null;
			String error=null;
			if(PDFDataProvider.Instance.TryGetMetadata(_exampleFile,out metadata,out error)){
				// Picks the first attachment in the example file whose name passes the current
				// rule; if none passes, the name stays empty and a message explains why.
				attachmentName=metadata.AttachmentNames.FirstOrDefault(name=>attachmentManager.GetIsValid(name));
				if(String.IsNullOrWhiteSpace(attachmentName))
					message=LocalizedStrings.GetResourceString25372720();
			}else
				message=LocalizedStrings.CannotReadExampleFileText()+" '"+_exampleFile;
				
		}
		// On every failure path the name is empty and the message says why: no example file, no
		// match, or an unreadable file.
		_outputSettings.SetAttachmentName(attachmentName,message);
	}
	
	private void OnFileFormatChanged(Object sender, EventArgs eventArgs){
		ExtractManager extractManager=new ExtractManager();
		_extractOptions.SaveSettings(extractManager);
		// The extension follows the chosen format, and the exists option is hidden for a
		// collective file, which is one output for all inputs.
		_outputSettings.SetExtensionOverride(ExtractManager.GetFileExtension(extractManager.FileFormat));
		_outputSettings.SetExistsOptionVisible(!extractManager.IsCollectiveFile);
	}
	
	private void OnCollectiveFileChanged(Object sender, EventArgs eventArgs){
		ExtractManager extractManager=new ExtractManager();
		_extractOptions.SaveSettings(extractManager);
		// Same visibility rule as OnFileFormatChanged, without touching the extension.
		_outputSettings.SetExistsOptionVisible(!extractManager.IsCollectiveFile);
	}

	public  GroupBox GetGroupBox(){
		// The control has no group box of its own; callers use the per-section getters below.
		return null;
	}
	
	public  GroupBox GetOutputOptionsGroup(){
		// Each getter returns one child panel's group box, or null if that panel field is unset.
		return _outputSettings?.GetGroupBox();
	}
	
	public  GroupBox GetRenameOptionsGroup(){
		return _dateExtraction?.GetGroupBox();
	}
	
	public  GroupBox GetFileOptionsGroup(){
		return _executionSettings?.GetGroupBox();
	}
	
	public  GroupBox GetAttachmentOptionsGroup(){
		return _attachmentName?.GetGroupBox();
	}
	
	public  GroupBox GetExtractOptionsGroup(){
		return _extractOptions?.GetGroupBox();
	}
	
	public  GroupBox GetOcrOptionsGroup(){
		return _ocrSettings?.GetGroupBox();
	}
	
	public  GroupBox GetMergeOptionsGroup(){
		return _mergeOptions?.GetGroupBox();
	}
	
	public  GroupBox GetSplitOptionsGroup(){
		return _splittingSettings?.GetGroupBox();
	}
	
	public  GroupBox GetActivationOptionsGroup(){
		return FeatureFlags?.GetGroupBox();
	}
	
	public  GroupBox GetMoveOptionsGroup(){
		return _moveAdditionalFiles?.GetGroupBox();
	}
	
	public  GroupBox GetCopyOptionsGroup(){
		return _copyAdditionalFiles?.GetGroupBox();
	}
	
	protected  override void Dispose(Boolean disposing){
		if (disposing && (components != null)){
			// Child controls in Controls are disposed by base.Dispose; components holds only
			// non-visual components.
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// Table rows run top to bottom: picker 0, attachment 1, output 3, extract 4, merge 5, split 6,
	/// OCR 7, move 8, copy 9, date 10, execution 11, with row 2 unused. ApplyResources looks up
	/// layout by the string keys, which must match the resource file even where they differ from
	/// the field names.
	/// </summary>
	private void InitializeComponent(){
		System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(TaskSettingsControl));
		_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		_executionSettings = new ExecutionSettingsControl();
		_dateExtraction = new DateExtractionControl();
		_splittingSettings = new SplittingSettingsControl();
		_extractOptions = new ExtractOptionsControl();
		_outputSettings = new OutputSettingsControl();
		_attachmentName = new AttachmentNameControl();
		FeatureFlags = new TaskTypePicker();
		_mergeOptions = new MergeOptionsPanel();
		_ocrSettings = new OcrSettingsPanel();
		_moveAdditionalFiles = new MoveAdditionalFilesPanel();
		_copyAdditionalFiles = new CopyAdditionalFilesPanel();
		_tableLayoutPanel.SuspendLayout();
		base.SuspendLayout();
		// 
		// _tableLayoutPanel
		// 
		resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
		_tableLayoutPanel.Controls.Add(_executionSettings, 0, 11);
		_tableLayoutPanel.Controls.Add(_dateExtraction, 0, 10);
		_tableLayoutPanel.Controls.Add(_splittingSettings, 0, 6);
		_tableLayoutPanel.Controls.Add(_extractOptions, 0, 4);
		_tableLayoutPanel.Controls.Add(_outputSettings, 0, 3);
		_tableLayoutPanel.Controls.Add(_attachmentName, 0, 1);
		_tableLayoutPanel.Controls.Add(FeatureFlags, 0, 0);
		_tableLayoutPanel.Controls.Add(_mergeOptions, 0, 5);
		_tableLayoutPanel.Controls.Add(_ocrSettings, 0, 7);
		_tableLayoutPanel.Controls.Add(_moveAdditionalFiles, 0, 8);
		_tableLayoutPanel.Controls.Add(_copyAdditionalFiles, 0, 9);
		_tableLayoutPanel.Name = "_tableLayoutPanel";
		// 
		// _filePreview
		// 
		resources.ApplyResources(_executionSettings, "_filePreview");
		_executionSettings.BackColor = System.Drawing.SystemColors.Window;
		_executionSettings.Name = "_filePreview";
		_executionSettings.SetTaskType(0);
		// 
		// _pdfTemplateSettingsMove
		// 
		resources.ApplyResources(_dateExtraction, "_pdfTemplateSettingsMove");
		_dateExtraction.BackColor = System.Drawing.SystemColors.Window;
		_dateExtraction.Name = "_pdfTemplateSettingsMove";
		_dateExtraction.SetTaskType(0);
		// 
		// _settingsTaskSplit
		// 
		resources.ApplyResources(_splittingSettings, "_settingsTaskSplit");
		_splittingSettings.BackColor = System.Drawing.SystemColors.Window;
		_splittingSettings.Name = "_settingsTaskSplit";
		// 
		// _settingsTaskSaveExtract
		// 
		resources.ApplyResources(_extractOptions, "_settingsTaskSaveExtract");
		_extractOptions.BackColor = System.Drawing.SystemColors.Window;
		_extractOptions.Name = "_settingsTaskSaveExtract";
		// 
		// _templatePdfSettingsSaveProfile
		// 
		resources.ApplyResources(_outputSettings, "_templatePdfSettingsSaveProfile");
		_outputSettings.BackColor = System.Drawing.SystemColors.Window;
		_outputSettings.Name = "_templatePdfSettingsSaveProfile";
		_outputSettings.SetTaskType(0);
		// 
		// _settingsTaskSaveAttachments
		// 
		resources.ApplyResources(_attachmentName, "_settingsTaskSaveAttachments");
		_attachmentName.BackColor = System.Drawing.SystemColors.Window;
		_attachmentName.Name = "_settingsTaskSaveAttachments";
		// 
		// _templateSettingsPdfGeneralTaskActive
		// 
		resources.ApplyResources(FeatureFlags, "_templateSettingsPdfGeneralTaskActive");
		FeatureFlags.BackColor = System.Drawing.SystemColors.Window;
		FeatureFlags.Name = "_templateSettingsPdfGeneralTaskActive";
		FeatureFlags.SetChangedHandler(null);
		FeatureFlags.SetTaskType(0);
		// 
		// _settingsTaskMerge
		// 
		resources.ApplyResources(_mergeOptions, "_settingsTaskMerge");
		_mergeOptions.BackColor = System.Drawing.SystemColors.Window;
		_mergeOptions.Name = "_settingsTaskMerge";
		// 
		// _ocrSettings
		// 
		resources.ApplyResources(_ocrSettings, "_templatePdfSettingOcrBatchProfileSave");
		_ocrSettings.BackColor = System.Drawing.SystemColors.Window;
		_ocrSettings.Name = "_templatePdfSettingOcrBatchProfileSave";
		// 
		// _moveAdditionalFiles
		// 
		resources.ApplyResources(_moveAdditionalFiles, "templateSettingTaskActiveCopy");
		_moveAdditionalFiles.BackColor = System.Drawing.SystemColors.Window;
		_moveAdditionalFiles.Name = "templateSettingTaskActiveCopy";
		// 
		// _copyAdditionalFiles
		// 
		resources.ApplyResources(_copyAdditionalFiles, "_settingsTaskEmbedAttachments");
		_copyAdditionalFiles.BackColor = System.Drawing.SystemColors.Window;
		_copyAdditionalFiles.Name = "_settingsTaskEmbedAttachments";
		// 
		// TaskSettingsControl
		// 
		resources.ApplyResources(this, "$this");
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.SystemColors.Window;
		Controls.Add(_tableLayoutPanel);
		DoubleBuffered = true;
		Name = "TaskSettingsControl";
		this.Load += new System.EventHandler(TaskSettingsControl_Load);
		_tableLayoutPanel.ResumeLayout(false);
		_tableLayoutPanel.PerformLayout();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
	private Boolean ValidateCommon(){
		// Output, date and execution panels are checked for every active task type before any
		// type-specific check.
		return _outputSettings.Validate() && _dateExtraction.IsValid() && _executionSettings.Validate();
	}
	
	private Boolean ValidateCollectiveFilename(){
		// Only a collective CSV needs an explicit output filename; for example, a collective CSV
		// with no filename fails and shows a notice, while any other format passes.
		Boolean valid=(!_extractOptions.IsCollectiveCsv() ||
				(_outputSettings.HasFilename()));
		if(!valid)
			MessageBox.Show(LocalizedStrings.CollectiveFileNeedsNameText(),LocalizedStrings.LocalizedText67(),MessageBoxButtons.OK,MessageBoxIcon.Information);
		
		return valid;
	}
	
	private Boolean ValidateSplitFilename(){
		// The key names the splitting-value placeholder, so the check only matters when the output
		// naming uses that placeholder.
		String searchKey=@"settings:taskSplit:splitting"+PropertyReader.FileProperty.SplittingValue.ToString()+@":";
		
		if(_outputSettings.MatchesSearch(searchKey)){
			SplittingSettings.SplittingTypes? splittingType=_splittingSettings.GetSplittingType();
			// No splitting type selected passes; a selected type that provides no splitting value
			// fails with a notice naming the placeholder and the Barcode and PlaceholderValue
			// types.
			if(splittingType.HasValue && !SplittingSettings.GetProvidesSplittingValue(splittingType.Value)){
				MessageBox.Show(String.Format(LocalizedStrings.SplitPlaceholderWarningText(),PropertyReader.GetDescription(PropertyReader.FileProperty.SplittingValue),
								(String) SplittingSettings.GetDescription(SplittingSettings.SplittingTypes.Barcode),(String)SplittingSettings.GetDescription(SplittingSettings.SplittingTypes.PlaceholderValue)),LocalizedStrings.LocalizedText67(),MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
		}
		return true;
	}
	
	private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
	private ExecutionSettingsControl _executionSettings;
	private DateExtractionControl _dateExtraction;
	private SplittingSettingsControl _splittingSettings;
	private ExtractOptionsControl _extractOptions;
	private OutputSettingsControl _outputSettings;
	private AttachmentNameControl _attachmentName;
	/// <summary>
	/// The picker holds the task's active state, which every validation and Translate read, as well
	/// as the status text.
	/// </summary>
	private TaskTypePicker FeatureFlags;
	private MergeOptionsPanel _mergeOptions;
	private OcrSettingsPanel _ocrSettings;
	private MoveAdditionalFilesPanel _moveAdditionalFiles;
	private CopyAdditionalFilesPanel _copyAdditionalFiles;
	/// <summary>
	/// Starts empty so attachment previews report a missing example file until SetTaskSettings
	/// stores one.
	/// </summary>
	private String _exampleFile=String.Empty;
} // TaskSettingsControl
