/*
 * Lets the user edit how an external program is run: whether to run it, run it once or hidden, the
 * program path, its parameter text and a splitting option. LoadSettings fills the controls from an
 * ExecutionManager and stores the profile's example files and extraction rules. WriteSettings
 * copies the controls back into a manager. Validate checks the parameter text first. The task type
 * from SetTaskType decides whether the splitting combo is shown and checked, so set it before
 * LoadSettings.
 */
#region Directives
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Linq;
using System.Windows.Forms;
using ZalvoNix.Interfaces;
#endregion
public sealed partial class ExecutionSettingsControl : UserControl, IGroupBoxSource
{
	#region Constructor
	public ExecutionSettingsControl()
	{
		InitializeComponent();
		if ( !DesignMode )
		{
			// Avoids mouse scroll wheel on combo boxes causing the changing of the value .
			splittingOptionComboBox.MouseWheel += ( sender , e ) => ( (HandledMouseEventArgs)e ).Handled = true;
			InitializeSplittingOptions();
		}
	}
	#endregion
	#region Private Fields
	private PDFShared.Classes.TaskSettings.Types taskType;
	private PlaceholderMenuBuilder menuBuilder;
	private Data data = new Data();
	#endregion
	#region Methods
	public PDFShared.Classes.TaskSettings.Types GetTaskType()
	{
		return taskType;
	}
	public void SetTaskType(PDFShared.Classes.TaskSettings.Types value)
	{
		taskType = value;
	}
	private void ExecutionSettingsControl_Load(object sender, EventArgs e)
	{
		// The builder is created only here, so the link handler depends on Load having run first.
		menuBuilder = new PlaceholderMenuBuilder(placeholderMenu, parameterTextBox);
		menuBuilder.HideSections(new PlaceholderMenuBuilder.MenuSection[ 1 ]);
		// Hides two menu items whose names come from EncryptedStrings.
		menuBuilder.HideItems(new string[ 2 ]
		{
			EncryptedStrings.Get( 25302778 ) ,
			EncryptedStrings.Get( 25302280 )
		});
	}
	public void WriteSettings(ExecutionManager manager)
	{
		manager.RunProgram = runProgramCheckBox.Checked;
		manager.RunOnlyOnce = runOnlyOnceCheckBox.Checked;
		manager.RunHidden = runHiddenCheckBox.Checked;
		manager.ProgramFullPath = programPathTextBox.Text;
		manager.ProgramParameter = parameterTextBox.Text;
		// A null or non-enum selection falls back to TargetEachNewPartialDocument.
		manager.SplittingOption = (ExecutionManager.SplittingOptions)( splittingOptionComboBox.SelectedValue as ExecutionManager.SplittingOptions? ?? ExecutionManager.SplittingOptions.TargetEachNewPartialDocument );
	}
	public void LoadSettings(Profile profile , ExecutionManager manager)
	{
		// These feed the placeholder menu that is rebuilt on each link click.
		data.ExampleFiles = Serializer.GetObjectCopy( profile.ExampleFiles );
		data.ExtractionRules = Serializer.GetObjectCopy( profile.ExtractionRules );
		// The chained assignment sets the checkbox and the layout's enabled state from the same
		// flag.
		runProgramCheckBox.Checked = programSettingsLayout.Enabled = manager.RunProgram;
		runOnlyOnceCheckBox.Checked = manager.RunOnlyOnce;
		runHiddenCheckBox.Checked = manager.RunHidden;
		programPathTextBox.Text = manager.ProgramFullPath;
		parameterTextBox.Text = manager.ProgramParameter;
		splittingOptionComboBox.SelectedValue = manager.SplittingOption;
		// Setting the controls directly may not raise their handlers, so visibility and enabled
		// state are refreshed explicitly.
		UpdateSplittingOptionVisibility();
		UpdateProgramSettingsEnabled();
	}
	private void UpdateSplittingOptionVisibility()
	{
		// Shown only for SaveExtract tasks that run more than once; run-only-once makes splitting
		// irrelevant.
		splittingOptionComboBox.Visible = GetTaskType() == PDFShared.Classes.TaskSettings.Types.SaveExtract && !runOnlyOnceCheckBox.Checked;
	}
	private void UpdateProgramSettingsEnabled()
	{
		programSettingsLayout.Enabled = runProgramCheckBox.Checked;
	}
	public bool Validate()
	{
		bool isValid = true;
		// The check applies only to SaveExtract with per-partial-document splitting; every other
		// case passes.
		if ( GetTaskType() == PDFShared.Classes.TaskSettings.Types.SaveExtract && ( ExecutionManager.SplittingOptions )splittingOptionComboBox.SelectedValue == ExecutionManager.SplittingOptions.TargetEachNewPartialDocument )
		{
			// Fails when the parameter contains the token from EncryptedStrings, and the user is
			// told why.
			isValid = !parameterTextBox.Text.Contains( EncryptedStrings.Get( 25426379 ) );
			if ( !isValid )
				MessageBox.Show( LocalizedStrings.GetInvalidParameterMessage() , LocalizedStrings.LocalizedText67() , MessageBoxButtons.OK , MessageBoxIcon.Information );
		}
		return isValid;
	}
	private void BrowseProgramButton_Click(object sender, EventArgs e)
	{
		OpenFileDialog dialog = new OpenFileDialog() { FileName = programPathTextBox.Text };
		if ( dialog.ShowDialog( this ) == DialogResult.OK )
			programPathTextBox.Text = dialog.FileName;
	}
	private void AddParameterLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		menuBuilder.BuildExtractionRuleMenu( data );
		// Opens the menu just under the link: x = 0, y = link height + 1.
		placeholderMenu.Show( addParameterLink , 0 , addParameterLink.Height + 1 );
	}

	private void AddParameterLink_MouseUp(object sender, MouseEventArgs e)
	{
		parameterTextBox.Focus();
	}
	private void RunProgramCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		UpdateProgramSettingsEnabled();
	}
	private void RunOnlyOnceCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		UpdateSplittingOptionVisibility();
	}
	private void InitializeSplittingOptions()
	{
		splittingOptionComboBox.DisplayMember = "Text";
		splittingOptionComboBox.ValueMember = "Value";
		// Each enum value becomes an item whose Value and Text match the members set above, listed
		// in enum order.
		splittingOptionComboBox.DataSource = Enum.GetValues( typeof( ExecutionManager.SplittingOptions ) ).Cast< ExecutionManager.SplittingOptions >().Select( option => new
		{
			Value = option ,
			Text = ExecutionManager.GetSplittingOptionDescription( option )
		} ).ToList();
	}
	public GroupBox GetGroupBox()
	{
		return groupBox;
	}
	#endregion
}
