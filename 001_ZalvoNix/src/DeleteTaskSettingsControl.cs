/*
 * Windows Forms panel for the settings of a delete task. A task-type picker turns the task on or
 * off, and a check box chooses whether an emptied parent directory is removed. SetTaskSettings
 * copies a TaskSettingsDelete into the controls, and GetTaskSettings builds a new one from them.
 * The Load handler forwards picker changes to the handler given through SetChangedHandler.
 */
using PDFShared.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalvoNix.Interfaces;

public sealed class DeleteTaskSettingsControl : UserControl, ITaskSettingsProvider, IControlMapProvider
{
    private TaskSettings.Types mProcess;
    /// <summary>
    /// Stays null until SetChangedHandler is called, and picker changes made before then raise
    /// nothing.
    /// </summary>
    private EventHandler? mEraseSettings;

    private IContainer? components;
    private TaskTypePicker FeatureFlags;
    private TableLayoutPanel mainLayout;
    private GroupBox mDeleteGroupBox;
    private CheckBox mDeleteFile;
    private TableLayoutPanel mDeleteLayout;
    private CheckBox mDeleteEmptyParentDirectory;


    public DeleteTaskSettingsControl()
    {
        InitializeComponent();
    }

    public TaskSettings.Types GetTaskType()
    {
        return mProcess;
    }

    public void SetTaskType( TaskSettings.Types process )
    {
        mProcess = process;
    }

    public EventHandler? GetChangedHandler()
    {
        return mEraseSettings;
    }

    public void SetChangedHandler( EventHandler pEraseSettings )
    {
        mEraseSettings = pEraseSettings;
    }

    public bool IsActive()
    {
        return FeatureFlags.IsPrimarySelected;
    }

    #region Overrides of UserControl

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams cp = base.CreateParams;
            cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED
            return cp;
        }
    }

    #endregion



    private void WaitingForm_Load( object? sender, EventArgs e )
    {
        // This adds to the picker's existing handler instead of replacing it. The lambda looks up
        // the handler on every change, so a handler set after Load still gets events. It passes
        // this control and the Load event's arguments, not the picker's.
        FeatureFlags.SetChangedHandler( FeatureFlags.GetChangedHandler() + new EventHandler( ( o, _ ) => GetChangedHandler()?.Invoke( this, e ) ) );
    }

    #region ITaskSettingsProvider

    public TaskSettings GetTaskSettings()
    {

        // Each call returns a new object, copying only the picker state and the parent-directory
        // box.
        return new TaskSettingsDelete()
        {
            Active = FeatureFlags.IsPrimarySelected,
            DeleteSettings =
            {
                DeleteParentDirectoryIfEmpty = mDeleteEmptyParentDirectory.Checked
            }
        };
    }

    public void SetTaskSettings( Profile profile, TaskSettings.Types process, TaskSettings settings )
    {
        // The status text always names the Delete type, whatever process is passed.
        FeatureFlags.SetStatusText( TaskSettings.GetTaskTypeAsString( TaskSettings.Types.Delete ) ?? string.Empty );
        // The cast throws InvalidCastException for any other TaskSettings subtype, and profile and
        // process are ignored.
        TaskSettingsDelete moveFiles = (TaskSettingsDelete)settings;

        FeatureFlags.IsPrimarySelected = moveFiles.Active;
        mDeleteEmptyParentDirectory.Checked = moveFiles.DeleteSettings.DeleteParentDirectoryIfEmpty;
    }

    public bool IsEnabled( Profile profile )
    {
        return true;
    }

    #endregion
    public string Translate( string failStringBase )
    {
        // When inactive, the base text is returned unchanged. When active, the suffix is appended
        // and the result is formatted with 1 as {0}, so any other braces in either part must be
        // escaped.
        return ! FeatureFlags.IsPrimarySelected ? failStringBase : string.Format( failStringBase + Translation.FailStringSuffix, 1 );
    }
    public Dictionary<string, Control> GetControlMap()
    {
        // Callers can find the group box under this key.
        return new()
        {
            {Translation.MoveFileSettings,mDeleteGroupBox}
        };
    }

    protected override void Dispose( bool disposing )
    {
        if ( disposing && components != null )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager( typeof( DeleteTaskSettingsControl ) );
        mainLayout = new TableLayoutPanel();
        FeatureFlags = new TaskTypePicker();
        mDeleteGroupBox = new GroupBox();
        mDeleteLayout = new TableLayoutPanel();
        mDeleteEmptyParentDirectory = new CheckBox();
        mDeleteFile = new CheckBox();
        mainLayout.SuspendLayout();
        mDeleteGroupBox.SuspendLayout();
        mDeleteLayout.SuspendLayout();
        SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources( mainLayout, "mainLayout" );
        mainLayout.Controls.Add( FeatureFlags, 0, 0 );
        mainLayout.Controls.Add( mDeleteGroupBox, 0, 1 );
        mainLayout.Name = "mainLayout";
        // 
        // FeatureFlags
        // 
        resources.ApplyResources( FeatureFlags, "FeatureFlags" );
        FeatureFlags.IsPrimarySelected = false;
        FeatureFlags.BackColor = SystemColors.Window;
        FeatureFlags.Name = "FeatureFlags";
        FeatureFlags.SetChangedHandler( null );
        FeatureFlags.SetTaskType( default );
        // 
        // mDeleteGroupBox
        // 
        resources.ApplyResources( mDeleteGroupBox, "mDeleteGroupBox" );
        mDeleteGroupBox.Controls.Add( mDeleteLayout );
        mDeleteGroupBox.ForeColor = Color.Gray;
        mDeleteGroupBox.Name = "mDeleteGroupBox";
        mDeleteGroupBox.TabStop = false;
        // 
        // mDeleteLayout
        // 
        resources.ApplyResources( mDeleteLayout, "mDeleteLayout" );
        mDeleteLayout.Controls.Add( mDeleteEmptyParentDirectory, 0, 1 );
        mDeleteLayout.Controls.Add( mDeleteFile, 0, 0 );
        mDeleteLayout.ForeColor = SystemColors.ControlText;
        mDeleteLayout.Name = "mDeleteLayout";
        // 
        // mDeleteEmptyParentDirectory
        // 
        resources.ApplyResources( mDeleteEmptyParentDirectory, "mDeleteEmptyParentDirectory" );
        mDeleteEmptyParentDirectory.Name = "mDeleteEmptyParentDirectory";
        mDeleteEmptyParentDirectory.UseVisualStyleBackColor = true;
        // 
        // mDeleteFile
        // 
        resources.ApplyResources( mDeleteFile, "mDeleteFile" );
        mDeleteFile.Checked = true;
        mDeleteFile.CheckState = CheckState.Checked;
        mDeleteFile.ForeColor = Color.Gray;
        mDeleteFile.Name = "mDeleteFile";
        mDeleteFile.UseVisualStyleBackColor = true;
        // 
        // DeleteTaskSettingsControl
        // 
        resources.ApplyResources( this, "$this" );
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add( mainLayout );
        DoubleBuffered = true;
        Name = "DeleteTaskSettingsControl";
        Load += WaitingForm_Load;
        mainLayout.ResumeLayout( false );
        mainLayout.PerformLayout();
        mDeleteGroupBox.ResumeLayout( false );
        mDeleteLayout.ResumeLayout( false );
        mDeleteLayout.PerformLayout();
        ResumeLayout( false );
        PerformLayout();
    }

}
