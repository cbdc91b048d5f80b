/*
 * Shows, for one example file at a time, what each of the data's extraction rules yields, as rows
 * in a table: rule name, comment, source, type, a coloured status and the value. LoadExampleData
 * builds the file menu and picks a preferred file. DisplayExampleFileAt then clears the old rows
 * and runs DataReader on a thread-pool task, and the results come back through BeginInvoke to
 * ShowLoadResults or ShowFileNotFound. Each start of work, and Abort, increments mPreviewTaskID,
 * and each callback carries the generation it started with, so only the newest request may change
 * the table. The nested helper classes hold the state that each background step or label handler
 * needs.
 */
using System; using System.Collections.Generic;
using System.IO; using System.Linq;
using System.Threading; using System.Threading.Tasks;
using System.Windows.Forms; using System.Drawing;
using System.ComponentModel;
using PDFShared;
using PDFShared.Classes._Data;
using PDFShared.Classes;

public sealed class ExampleFilePreviewControl : UserControl
{
    /// <summary>
    /// Payload for RuleSelected: the rule of the chosen row, or null, and as key the path of the
    /// example file on display, or an empty string when none is shown.
    /// </summary>
    public sealed class RuleEventArgs : EventArgs
    {
        private DataExtractionRule mDataExtractionRule;
        private string mPath;
        public DataExtractionRule GetRule() => mDataExtractionRule;
        public void SetRule(DataExtractionRule dataExtractionRule) => mDataExtractionRule = dataExtractionRule;
        public string GetKey() => mPath;
        public void SetKey(string path) => mPath = path;
    }

    private Label mLabelSelected;
    /// <summary>
    /// Generation counter that marks which background request is current; callbacks whose stored
    /// generation differs from it do nothing.
    /// </summary>
    private int mPreviewTaskID;
    /// <summary>
    /// Token source of the latest DataReader run; it is cancelled when a new file is displayed, on
    /// Abort and on disposal.
    /// </summary>
    private CancellationTokenSource mCts;
    private ToolStripProgressBar mProcessingProgressBar;
    private ToolStripLabel mProcessingLabel;
    private ToolStripButton mProcessingCancelButton;
    private EventHandler<RuleEventArgs> TabMenuItemClickCustomEvent;
    private EventHandler DataTypeChangedCustom;
    private ScalableToolStrip mToolStrip;
    private IContainer components;
    private TableLayoutPanel mainLayout;
    private Label mColumnLogo;
    private Label mColumnDescription;
    private Label mColumnTypeDeterminationDescription;
    private Label mColumnType;
    private Label mColumnValue;
    private ScalableToolStrip mToolStripColorBackground;
    private ToolStripButton mToolStripButtonFile;
    private ToolStripLabel mToolStripLabelInfo;
    private ToolStripButton mToolStripButtonPrevious;
    private ToolStripDropDownButton mToolStripDropDownButtonSelectFile;
    private ToolStripButton mToolStripButtonNext;
    private ToolStripButton mToolStripButtonOpenFile;
    private Label mColumnControl;
    private ToolStripSplitButton mToolStripDropDownButtonOptions;
    private ToolStripMenuItem mToolStripMenuItemDisplayBackground;
    private ToolStripMenuItem mToolStripMenuItemHideBackground;
    private ToolStripPanel mToolStripPanelTop;
    private ToolStripPanel mToolStripPanelRight;
    private ToolStripPanel mToolStripPanelBottom;
    private ToolStripPanel mToolStripPanelLeft;
    private ToolStripContentPanel mToolStripContentPanel;
    /// <summary>
    /// Starts as an empty Data so the navigation code can read ExampleFiles before LoadExampleData
    /// is called.
    /// </summary>
    private Data mData = new Data();
    /// <summary>
    /// Index into mData.ExampleFiles of the file on display; -1 means none has been shown yet.
    /// </summary>
    private int mDisplayedExampleFileIndex = -1;
    /// <summary>
    /// Chosen through the options split button; when false, ShowLoadResults reorders results with
    /// DataReader.GetExtractionResultsPerGroupSorted before adding rows.
    /// </summary>
    private bool mRedrawBackgroundOnFocus = true;

    public ExampleFilePreviewControl()
    {
        InitializeComponent();
        // Keeps the designer strip on one row; after the moves below it holds only the apply
        // button and the options split button.
        mToolStripColorBackground.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;

        // Second strip that takes over the navigation items; it copies the designer strip's image
        // size so icons scale the same way.
        mToolStrip = new ScalableToolStrip()
        {
            GripStyle = ToolStripGripStyle.Hidden,
            ImageScalingSize = mToolStripColorBackground.ImageScalingSize
        };
        mToolStrip.SetClickActivation(true);
        // Adding these items to mToolStrip takes them out of mToolStripColorBackground, because a
        // ToolStripItem belongs to one strip at a time.
        mToolStrip.Items.Add(mToolStripLabelInfo);
        mToolStrip.Items.Add(mToolStripButtonPrevious);
        mToolStrip.Items.Add(mToolStripButtonNext);
        mToolStrip.Items.Add(mToolStripDropDownButtonSelectFile);
        mToolStrip.Items.Add(new ToolStripSeparator());
        mToolStrip.Items.Add(mToolStripButtonOpenFile);

        // Progress bar, label and cancel button are hidden until ShowCancelButton(true) is called
        // while a request runs.
        mProcessingProgressBar = new ToolStripProgressBar() { Style = ProgressBarStyle.Marquee, Visible = false, AutoSize = false, Width = 120 };
        mProcessingLabel = new ToolStripLabel() { Visible = false, ForeColor = SystemColors.GrayText, Text = LocalizedStrings.ProcessingText() };
        mProcessingCancelButton = new ToolStripButton() { Visible = false, Text = SharedGlobalStrings.Abbrechen, DisplayStyle = ToolStripItemDisplayStyle.Text };
        mProcessingCancelButton.Click += OnProcessingCancelClick;
        mToolStrip.Items.Add(mProcessingProgressBar);
        mToolStrip.Items.Add(mProcessingLabel);
        mToolStrip.Items.Add(mProcessingCancelButton);

        Controls.Add(mToolStrip);
        // Gives the new strip the z-order slot of the designer strip, which decides how the two
        // docked strips stack.
        Controls.SetChildIndex(mToolStrip, Controls.IndexOf(mToolStripColorBackground));
        // Cancels any DataReader run still going once the control is disposed.
        Disposed += OnMyselfDisposed;
    }

    /// <summary>
    /// Exposed as a property over a delegate field rather than as an event, so assigning replaces
    /// any earlier handler; hidden from the designer.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler<RuleEventArgs> RuleSelected
    {
        get { return TabMenuItemClickCustomEvent; }
        set { TabMenuItemClickCustomEvent = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler SelectionChanged
    {
        get { return DataTypeChangedCustom; }
        set { DataTypeChangedCustom = value; }
    }

    /// <summary>
    /// Puts bottom padding the height of a horizontal scroll bar under the table, so the last row
    /// keeps that much space below it.
    /// </summary>
    private void OnLoad(object mSender, EventArgs mEventArgs)
    {
        var mScrollbarParentOffset = SystemInformation.HorizontalScrollBarHeight;
        mainLayout.Padding = new Padding(0, 0, 0, mScrollbarParentOffset);
    }

    /// <summary>
    /// Replaces the data, rebuilds the file menu and looks for the preferred file on a worker task.
    /// It blocks the UI thread for at most 250 ms; if the search ends in time the file is shown at
    /// once, otherwise the result is applied later by SelectionUpdater. With no example files,
    /// nothing is loaded and only the buttons are updated.
    /// </summary>
    public void LoadExampleData(Data mExampleData)
    {
        var mResolver = new PreferredFileResolver() { owner = this };
        mData = mExampleData;

        if (mData.ExampleFiles.Any())
        {
            CreateTabOpenExampleFileMenu();
            StatusReporter.SetStatus(string.Empty);

            mResolver.data = mData;
            // ResolvePreferredFile catches its own exceptions and falls back to the first file, so
            // this task does not fault through the resolver.
            var mSearchForPreviewFile = Task.Run<string>(mResolver.ResolvePreferredFile);

            if (mSearchForPreviewFile.Wait(250))
            {
                // IndexOf yields -1 when the resolved path is null or not in the list;
                // DisplayExampleFileAt then returns without changing anything.
                DisplayExampleFileAt(mData.ExampleFiles.IndexOf(mSearchForPreviewFile.Result));
            }
            else
            {
                // Takes a fresh generation for the deferred result; any DisplayExampleFileAt or
                // Abort before the search finishes raises mPreviewTaskID again, and the late
                // result is then dropped.
                var mState = new ExampleLoadState() { owner = mResolver, generation = ++mPreviewTaskID };

                ShowCancelButton(true);
                mSearchForPreviewFile.ContinueWith(mState.OnResolveFileCompleted);
            }
        }

        // These states reflect the index before any deferred result arrives; DisplayExampleFileAt
        // sets them again when a file is shown.
        mToolStripButtonPrevious.Enabled = mDisplayedExampleFileIndex > 0 && mDisplayedExampleFileIndex < mData.ExampleFiles.Count;
        // Previous and Next follow the displayed index; Next needs a sample after it.
        mToolStripButtonNext.Enabled = mDisplayedExampleFileIndex < mData.ExampleFiles.Count - 1;
        mToolStripButtonOpenFile.Enabled = mData.ExampleFiles.Any();
    }

    public void HideApplyButton()
    {
        mToolStripButtonFile.Visible = false;
    }

    /// <summary>
    /// Adds one result as two table rows: six cells, then a one-pixel separator. After
    /// RemoveResultRows, RowCount is 2, so the first result fills row 2, its separator row 3, and
    /// RowCount ends at 4.
    /// </summary>
    private void ShowExtractionResult(DataExtractionResult mResult)
    {
        var mBuilder = new ResultRowBuilder() { owner = this, result = mResult };
        var mRule = mBuilder.result.Rule;
        var mAddRowIndex = mainLayout.RowCount++;

        #region Setup Columns

        var mColumnIndex = 0;
        // Only the rule-name cell is made clickable; CreateRuleLabel tags it with the rule so a
        // click or double-click can find it.
        mainLayout.Controls.Add(mBuilder.CreateRuleLabel(mBuilder.CreateCellLabel(mRule.General.Name, DockStyle.None)), mColumnIndex++, mAddRowIndex);
        mainLayout.Controls.Add(mBuilder.CreateCellLabel(mRule.General.Comment, DockStyle.None), mColumnIndex++, mAddRowIndex);
        mainLayout.Controls.Add(mBuilder.CreateCellLabel(mRule.General.DataDetermination.GetSourceDescription(mRule.General.DataType.Type), DockStyle.None), mColumnIndex++, mAddRowIndex);
        mainLayout.Controls.Add(mBuilder.CreateCellLabel(mRule.General.DataType.GetTypesDescription(), DockStyle.None), mColumnIndex++, mAddRowIndex);

        Color mColor;
        // GetDisplayText returns the colour through its out parameter, and SetLabelColor applies
        // it before the label goes into the table.
        mainLayout.Controls.Add(SetLabelColor(mBuilder.CreateCellLabel(mBuilder.GetDisplayText(out mColor), DockStyle.None), mColor), mColumnIndex++, mAddRowIndex);
        mainLayout.Controls.Add(mBuilder.CreateCellLabel(mBuilder.GetValueText(), DockStyle.Fill), mColumnIndex++, mAddRowIndex);

        #endregion

        #region Setup Rows

        mainLayout.RowStyles.Add(new RowStyle() { SizeType = SizeType.AutoSize });
        mAddRowIndex = mainLayout.RowCount++;

        #endregion

        var mLineSeparator = new Panel()
        {
            Height = 1,
            BackColor = Color.Gainsboro,
            Dock = DockStyle.Top
        };

        // The separator starts at column 0; the span of 6 sets the separator's width.
        mainLayout.Controls.Add(mLineSeparator, 0, mAddRowIndex);
        mainLayout.SetColumnSpan(mLineSeparator, 6);
        // Each result adds two AutoSize row styles, one for the cells and one for the separator;
        // RemoveResultRows trims them back to two.
        mainLayout.RowStyles.Add(new RowStyle() { SizeType = SizeType.AutoSize });
    }

    /// <summary>
    /// Clears every result and message row and keeps rows 0 and 1, where InitializeComponent put
    /// the header labels. The row count and row styles go back to two, and the selected label is
    /// forgotten, because its control has just been removed.
    /// </summary>
    private void RemoveResultRows()
    {
        for (int mRowIndex = mainLayout.RowCount; mRowIndex >= 2; mRowIndex--)
        {
            for (int mColumnIndex = 6; mColumnIndex >= 0; mColumnIndex--)
            {
                var mControl = mainLayout.GetControlFromPosition(mColumnIndex, mRowIndex);
                if (mControl != null)
                    mainLayout.Controls.Remove(mControl);
            }
        }

        while (mainLayout.RowStyles.Count > 2)
            mainLayout.RowStyles.RemoveAt(mainLayout.RowStyles.Count - 1);

        mainLayout.RowCount = 2;
        mLabelSelected = null;
    }

    /// <summary>
    /// Shows the file at the given index. An index out of range returns before anything changes, so
    /// Previous at index 0 or Next at the last file does nothing. Otherwise it clears the rows,
    /// updates navigation, cancels the previous run and starts DocumentLoader.Load on the thread
    /// pool under a new generation.
    /// </summary>
    private void DisplayExampleFileAt(int mExampleFileIndex)
    {
        var mLoader = new DocumentLoader() { owner = this };
        if (!PreviewExampleFileAt(mExampleFileIndex, out mLoader.filePath)) return;

        mainLayout.SuspendLayout();
        RemoveResultRows();
        mDisplayedExampleFileIndex = mExampleFileIndex;
        mToolStripButtonPrevious.Enabled = mDisplayedExampleFileIndex > 0;
        mToolStripButtonNext.Enabled = mDisplayedExampleFileIndex < mData.ExampleFiles.Count - 1;
        mToolStripDropDownButtonSelectFile.Text = Path.GetFileName(mLoader.filePath);
        StatusReporter.SetStatus(string.Empty + Path.GetFileName(mLoader.filePath) + string.Empty);
        StatusReporter.SetStatus(string.Empty + Path.GetFileName(mLoader.filePath) + string.Empty);

        mLoader.readerConfig = new DataReaderConfig()
        {
            Rules = mData.ExtractionRules,
            Path = mLoader.filePath,
            ContentPath = OcrHostFormLocator.GetOcrHostForm(this)?.GetContentPath(mLoader.filePath),
            ProfileId = mData.ProfileId,
            ReadFirstOfGroupOnly = false,
            AllowFailedExtractions = true,
            IsPreview = true
        };

        // The older run is cancelled before the new token source replaces it; its callbacks are
        // also ignored once the generation below has moved on.
        mCts?.Cancel();
        var mNewCts = new CancellationTokenSource();
        mCts = mNewCts;
        mLoader.readerConfig.CancellationToken = mNewCts.Token;
        mLoader.generation = ++mPreviewTaskID;

        ShowCancelButton(true);
        mainLayout.ResumeLayout();
        Task.Run(mLoader.Load);
    }

    /// <summary>
    /// Runs on the UI thread when the file is missing; for a current generation it fills one error
    /// row per rule, holding the localized text without its trailing spaces and colons.
    /// </summary>
    private void ShowFileNotFound(int mGeneration)
    {
        if (IsDisposed || mGeneration != mPreviewTaskID) return;

        ShowCancelButton(false);
        mainLayout.SuspendLayout();

        var mMessage = LocalizedStrings.FileNotFoundText().TrimEnd(' ', ':');
        foreach (DataExtractionRule mRule in mData.ExtractionRules.Items)
            ShowExtractionResult(new DataExtractionResult() { Rule = mRule, ErrorMessage = mMessage });

        mainLayout.ResumeLayout();
    }

    /// <summary>
    /// UI-thread end of a load. Stale generations and a disposed control are ignored. On success
    /// each result becomes a row; on failure one message row spans the table.
    /// </summary>
    private void ShowLoadResults(int mGeneration, bool mSuccess, List<DataExtractionResult> mResults, string mErrorMessage)
    {
        if (IsDisposed || mGeneration != mPreviewTaskID) return;

        ShowCancelButton(false);
        mainLayout.SuspendLayout();

        if (mSuccess)
        {
            if (!mRedrawBackgroundOnFocus)
                mResults = DataReader.GetExtractionResultsPerGroupSorted(mResults);

            mResults.ForEach(ShowExtractionResult);
        }
        else
        {
            ShowFailure(LocalizedStrings.ErrorText() + string.Empty + mErrorMessage, Color.DarkRed);
        }

        mainLayout.ResumeLayout();
    }

    /// <summary>
    /// Raising the generation makes any callback from the cancelled run a no-op; rows were already
    /// cleared when the run started, so only the cancellation message shows.
    /// </summary>
    private void Abort()
    {
        mCts?.Cancel();
        mPreviewTaskID++;
        ShowCancelButton(false);
        ShowFailure(SharedGlobalStrings.AuswertungAbgebrochen, SystemColors.GrayText);
    }

    private void ShowCancelButton(bool mVisible)
    {
        mProcessingProgressBar.Visible = mVisible;
        mProcessingLabel.Visible = mVisible;
        mProcessingCancelButton.Visible = mVisible;
    }

    /// <summary>
    /// Message row whose label spans all six columns, with the height of the type header label as
    /// its starting height.
    /// </summary>
    private void ShowFailure(string mText, Color mColor)
    {
        var mLabelMessage = new Label()
        {
            Height = mColumnType.Height,
            ForeColor = mColor,
            Margin = new Padding(3, 10, 3, 10),
            Text = mText,
            Dock = DockStyle.Fill,
            AutoSize = true
        };

        var mAddRowIndex = mainLayout.RowCount++;
        mainLayout.Controls.Add(mLabelMessage, 0, mAddRowIndex);
        mainLayout.SetColumnSpan(mLabelMessage, 6);
        mainLayout.RowStyles.Add(new RowStyle() { SizeType = SizeType.AutoSize });
    }

    /// <summary>
    /// Bounds check shared by navigation, opening and RuleSelected. With three files, indexes 0 to
    /// 2 return true with the path, while -1 or 3 return false with an empty string.
    /// </summary>
    private bool PreviewExampleFileAt(int mExampleFileIndex, out string mExampleFile)
    {
        mExampleFile = string.Empty;

        if (mExampleFileIndex < 0 || mExampleFileIndex > mData.ExampleFiles.Count - 1)
            return false;

        mExampleFile = mData.ExampleFiles[mExampleFileIndex];
        return true;
    }

    /// <summary>
    /// Rebuilds the file drop-down; each item shows only the file name, and its Tag keeps the list
    /// index, so files with the same name still open the right entry.
    /// </summary>
    private void CreateTabOpenExampleFileMenu()
    {
        mToolStripDropDownButtonSelectFile.DropDownItems.Clear();
        for (int mExampleFileIndex = 0; mExampleFileIndex < mData.ExampleFiles.Count; ++mExampleFileIndex)
        {
            var mItem = mToolStripDropDownButtonSelectFile.DropDownItems.Add(Path.GetFileName(mData.ExampleFiles[mExampleFileIndex]));
            mItem.Tag = mExampleFileIndex;
            mItem.Click += OnSelectFileItem_Click;
        }
    }

    private void OnButtonOpenPreviousFile_Click(object mSender, EventArgs mEventArgs)
    {
        DisplayExampleFileAt(mDisplayedExampleFileIndex - 1);
    }

    private void OnButtonOpenNextFile_Click(object mSender, EventArgs mEventArgs)
    {
        DisplayExampleFileAt(mDisplayedExampleFileIndex + 1);
    }

    /// <summary>
    /// Apply button handler: raises RuleSelected with the label that was last clicked or
    /// double-clicked, or a null rule when none is selected.
    /// </summary>
    private void OnButtonMenuItemClick_Click(object mSender, EventArgs mEventArgs)
    {
        EventHandler<RuleEventArgs> mtabMenuItemClickHandler = RuleSelected;
        if (mtabMenuItemClickHandler == null) return;

        var mArgs = new RuleEventArgs();
        mArgs.SetRule(mLabelSelected != null ? (DataExtractionRule)mLabelSelected.Tag : null);
        mArgs.SetKey(GetSelectedExampleFile());
        mtabMenuItemClickHandler.Invoke(this, mArgs);
    }

    /// <summary>
    /// Any exception from FileHelper.OpenFile is swallowed and shown as a localized error message
    /// box.
    /// </summary>
    private void OnButtonOpenSelectedFile_Click(object mSender, EventArgs mEventArgs)
    {
        if (!PreviewExampleFileAt(mDisplayedExampleFileIndex, out string mExampleFile)) return;

        try
        {
            FileHelper.OpenFile(mExampleFile);
        }
        catch
        {
            MessageBox.Show(LocalizedStrings.LocalizedText16(), LocalizedStrings.ErrorText(), MessageBoxButtons.OK);
        }
    }

    private void OnMenuHideBackground_Click(object mSender, EventArgs mEventArgs)
    {
        SetBackground(mToolStripMenuItemHideBackground);
    }

    private void OnMenuDisplayBackground_Click(object mSender, EventArgs mEventArgs)
    {
        SetBackground(mToolStripMenuItemDisplayBackground);
    }

    /// <summary>
    /// Updates the split button's text and image to the chosen item, sets the grouping flag, and
    /// redisplays the current file so the new ordering applies; with no file displayed, the
    /// redisplay does nothing.
    /// </summary>
    private void SetBackground(ToolStripMenuItem mSelectedToolStripMenuItem)
    {
        mToolStripDropDownButtonOptions.Text = mSelectedToolStripMenuItem.Text;
        mToolStripDropDownButtonOptions.Image = mSelectedToolStripMenuItem == mToolStripMenuItemDisplayBackground ? ImageResources.GetBitmap25398069() : ImageResources.GetBitmap25398208();

        mRedrawBackgroundOnFocus = mSelectedToolStripMenuItem == mToolStripMenuItemDisplayBackground;
        DisplayExampleFileAt(mDisplayedExampleFileIndex);
    }

    private string GetSelectedExampleFile()
    {
        if (!PreviewExampleFileAt(mDisplayedExampleFileIndex, out string mExampleFile))
            return string.Empty;

        return mExampleFile;
    }

    /// <summary>
    /// Clicking the main part of the split button opens the same drop-down as its arrow.
    /// </summary>
    private void mToolStripDropDownButtonHidebackground_ButtonClick(object mSender, EventArgs mEventArgs)
    {
        mToolStripDropDownButtonOptions.ShowDropDown();
    }

    private void ToolStripColorBackground_Resize(object mSender, EventArgs mEventArgs)
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the table and the first tool strip. The six header labels sit in row 1, columns 0 to
    /// 5, which RemoveResultRows keeps. Texts, docking and sizes come from the resource file, and
    /// the constructor later moves the navigation items to a second strip.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ExampleFilePreviewControl));
        mainLayout = new TableLayoutPanel();
        mColumnControl = new Label();
        mColumnValue = new Label();
        mColumnDescription = new Label();
        mColumnTypeDeterminationDescription = new Label();
        mColumnType = new Label();
        mColumnLogo = new Label();
        mToolStripColorBackground = new ScalableToolStrip();
        mToolStripButtonFile = new ToolStripButton();
        mToolStripDropDownButtonOptions = new ToolStripSplitButton();
        mToolStripMenuItemDisplayBackground = new ToolStripMenuItem();
        mToolStripMenuItemHideBackground = new ToolStripMenuItem();
        mToolStripLabelInfo = new ToolStripLabel();
        mToolStripButtonPrevious = new ToolStripButton();
        mToolStripButtonNext = new ToolStripButton();
        mToolStripDropDownButtonSelectFile = new ToolStripDropDownButton();
        mToolStripButtonOpenFile = new ToolStripButton();
        mToolStripPanelTop = new ToolStripPanel();
        mToolStripPanelRight = new ToolStripPanel();
        mToolStripPanelBottom = new ToolStripPanel();
        mToolStripPanelLeft = new ToolStripPanel();
        mToolStripContentPanel = new ToolStripContentPanel();
        mainLayout.SuspendLayout();
        mToolStripColorBackground.SuspendLayout();
        SuspendLayout();
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, "mTableLayout");
        mainLayout.Controls.Add(mColumnControl, 3, 1);
        mainLayout.Controls.Add(mColumnValue, 1, 1);
        mainLayout.Controls.Add(mColumnDescription, 4, 1);
        mainLayout.Controls.Add(mColumnTypeDeterminationDescription, 2, 1);
        mainLayout.Controls.Add(mColumnType, 0, 1);
        mainLayout.Controls.Add(mColumnLogo, 5, 1);
        mainLayout.Name = "mTableLayout";
        // 
        // mColumnControl
        // 
        resources.ApplyResources(mColumnControl, "mColumnControl");
        mColumnControl.BackColor = System.Drawing.Color.Gainsboro;
        mColumnControl.Name = "mColumnControl";
        // 
        // mColumnValue
        // 
        resources.ApplyResources(mColumnValue, "mColumnValue");
        mColumnValue.BackColor = System.Drawing.Color.Gainsboro;
        mColumnValue.Name = "mColumnValue";
        // 
        // mColumnDescription
        // 
        resources.ApplyResources(mColumnDescription, "mColumnDescription");
        mColumnDescription.BackColor = System.Drawing.Color.Gainsboro;
        mColumnDescription.Name = "mColumnDescription";
        // 
        // mColumnTypeDeterminationDescription
        // 
        resources.ApplyResources(mColumnTypeDeterminationDescription, "mColumnTypeDeterminationDescription");
        mColumnTypeDeterminationDescription.BackColor = System.Drawing.Color.Gainsboro;
        mColumnTypeDeterminationDescription.Name = "mColumnTypeDeterminationDescription";
        // 
        // mColumnType
        // 
        resources.ApplyResources(mColumnType, "mColumnType");
        mColumnType.BackColor = System.Drawing.Color.Gainsboro;
        mColumnType.Name = "mColumnType";
        // 
        // mColumnLogo
        // 
        resources.ApplyResources(mColumnLogo, "mColumnLogo");
        mColumnLogo.BackColor = System.Drawing.Color.Gainsboro;
        mColumnLogo.Name = "mColumnLogo";
        // 
        // mToolStripColorBackground
        // 
        resources.ApplyResources(mToolStripColorBackground, "mToolStripColorBackground");
        mToolStripColorBackground.SetClickActivation(true);
        mToolStripColorBackground.GripStyle = ToolStripGripStyle.Hidden;
        mToolStripColorBackground.ImageScalingSize = new Size(32, 32);
        mToolStripColorBackground.Items.AddRange(new ToolStripItem[] { mToolStripButtonFile, mToolStripDropDownButtonOptions, mToolStripLabelInfo, mToolStripButtonPrevious, mToolStripDropDownButtonSelectFile, mToolStripButtonNext, mToolStripButtonOpenFile });
        mToolStripColorBackground.LayoutStyle = ToolStripLayoutStyle.Flow;
        mToolStripColorBackground.Name = "mToolStripColorBackground";
        mToolStripColorBackground.Resize += ToolStripColorBackground_Resize;
        // 
        // mToolStripButtonFile
        // 
        resources.ApplyResources(mToolStripButtonFile, "mToolStripButtonFile");
        mToolStripButtonFile.Image = ImageResources.GetBitmap25397336();
        mToolStripButtonFile.Name = "mToolStripButtonFile";
        mToolStripButtonFile.Click += OnButtonMenuItemClick_Click;
        // 
        // mToolStripDropDownButtonOptions
        // 
        resources.ApplyResources(mToolStripDropDownButtonOptions, "mToolStripDropDownButtonOptions");
        mToolStripDropDownButtonOptions.DropDownItems.AddRange(new ToolStripItem[] { mToolStripMenuItemDisplayBackground, mToolStripMenuItemHideBackground });
        mToolStripDropDownButtonOptions.Image = ImageResources.GetBitmap25398069();
        mToolStripDropDownButtonOptions.Name = "mToolStripDropDownButtonOptions";
        mToolStripDropDownButtonOptions.ButtonClick += mToolStripDropDownButtonHidebackground_ButtonClick;
        // 
        // mToolStripMenuItemDisplayBackground
        // 
        resources.ApplyResources(mToolStripMenuItemDisplayBackground, "mToolStripMenuItemDisplayBackground");
        mToolStripMenuItemDisplayBackground.Name = "mToolStripMenuItemDisplayBackground";
        mToolStripMenuItemDisplayBackground.Click += OnMenuDisplayBackground_Click;
        // 
        // mToolStripMenuItemHideBackground
        // 
        resources.ApplyResources(mToolStripMenuItemHideBackground, "mToolStripMenuItemHideBackground");
        mToolStripMenuItemHideBackground.Name = "mToolStripMenuItemHideBackground";
        mToolStripMenuItemHideBackground.Click += OnMenuHideBackground_Click;
        // 
        // mToolStripLabelInfo
        // 
        resources.ApplyResources(mToolStripLabelInfo, "mToolStripLabelInfo");
        mToolStripLabelInfo.ForeColor = System.Drawing.Color.Gray;
        mToolStripLabelInfo.Name = "mToolStripLabelInfo";
        mToolStripLabelInfo.Padding = new Padding(0, 2, 0, 2);
        // 
        // mToolStripButtonPrevious
        // 
        resources.ApplyResources(mToolStripButtonPrevious, "mToolStripButtonPrevious");
        mToolStripButtonPrevious.DisplayStyle = ToolStripItemDisplayStyle.Image;
        mToolStripButtonPrevious.Image = ImageResources.GetBitmap25401092();
        mToolStripButtonPrevious.Name = "mToolStripButtonPrevious";
        mToolStripButtonPrevious.Click += OnButtonOpenPreviousFile_Click;
        // 
        // mToolStripButtonNext
        // 
        resources.ApplyResources(mToolStripButtonNext, "mToolStripButtonNext");
        mToolStripButtonNext.DisplayStyle = ToolStripItemDisplayStyle.Image;
        mToolStripButtonNext.Image = ImageResources.GetBitmap25401199();
        mToolStripButtonNext.Name = "mToolStripButtonNext";
        mToolStripButtonNext.Click += OnButtonOpenNextFile_Click;
        // 
        // mToolStripDropDownButtonSelectFile
        // 
        resources.ApplyResources(mToolStripDropDownButtonSelectFile, "mToolStripDropDownButtonSelectFile");
        mToolStripDropDownButtonSelectFile.DisplayStyle = ToolStripItemDisplayStyle.Text;
        mToolStripDropDownButtonSelectFile.Name = "mToolStripDropDownButtonSelectFile";
        // 
        // mToolStripButtonOpenFile
        // 
        resources.ApplyResources(mToolStripButtonOpenFile, "mToolStripButtonOpenFile");
        mToolStripButtonOpenFile.Image = ImageResources.GetBitmap25397675();
        mToolStripButtonOpenFile.Name = "mToolStripButtonOpenFile";
        mToolStripButtonOpenFile.Click += OnButtonOpenSelectedFile_Click;
        // 
        // mToolStripPanelTop
        // 
        resources.ApplyResources(mToolStripPanelTop, "mToolStripPanelTop");
        mToolStripPanelTop.Name = "mToolStripPanelTop";
        mToolStripPanelTop.Orientation = Orientation.Horizontal;
        mToolStripPanelTop.RowMargin = new Padding(3, 0, 0, 0);
        // 
        // mToolStripPanelRight
        // 
        resources.ApplyResources(mToolStripPanelRight, "mToolStripPanelRight");
        mToolStripPanelRight.Name = "mToolStripPanelRight";
        mToolStripPanelRight.Orientation = Orientation.Horizontal;
        mToolStripPanelRight.RowMargin = new Padding(3, 0, 0, 0);
        // 
        // mToolStripPanelBottom
        // 
        resources.ApplyResources(mToolStripPanelBottom, "mToolStripPanelBottom");
        mToolStripPanelBottom.Name = "mToolStripPanelBottom";
        mToolStripPanelBottom.Orientation = Orientation.Horizontal;
        mToolStripPanelBottom.RowMargin = new Padding(3, 0, 0, 0);
        // 
        // mToolStripPanelLeft
        // 
        resources.ApplyResources(mToolStripPanelLeft, "mToolStripPanelLeft");
        mToolStripPanelLeft.Name = "mToolStripPanelLeft";
        mToolStripPanelLeft.Orientation = Orientation.Horizontal;
        mToolStripPanelLeft.RowMargin = new Padding(3, 0, 0, 0);
        // 
        // mToolStripContentPanel
        // 
        resources.ApplyResources(mToolStripContentPanel, "mToolStripContentPanel");
        // 
        // ExampleFilePreviewControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        Controls.Add(mainLayout);
        Controls.Add(mToolStripColorBackground);
        DoubleBuffered = true;
        Name = "PreviewTabControl";
        Load += OnLoad;
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        mToolStripColorBackground.ResumeLayout(false);
        mToolStripColorBackground.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private void OnProcessingCancelClick(object mSender, EventArgs mEventArgs)
    {
        Abort();
    }

    private void OnMyselfDisposed(object mSender, EventArgs mEventArgs)
    {
        mCts?.Cancel();
    }

    /// <summary>
    /// Returns the same label so the colour can be set inline inside a Controls.Add call.
    /// </summary>
    internal static Label SetLabelColor(Label mLabel, Color mColor)
    {
        mLabel.ForeColor = mColor;
        return mLabel;
    }

    private void OnSelectFileItem_Click(object mSender, EventArgs mEventArgs)
    {
        // Tag was set to the file's list index in CreateTabOpenExampleFileMenu.
        DisplayExampleFileAt((int)(mSender as ToolStripItem).Tag);
    }

    /// <summary>
    /// State for one background load: the path, the reader config, and the generation used to
    /// discard stale results. Load runs on a thread-pool thread and goes back to the control only
    /// through BeginInvoke.
    /// </summary>
    private sealed class DocumentLoader
    {
        public string filePath;
        public ExampleFilePreviewControl owner;
        public int generation;
        public DataReaderConfig readerConfig;
        public Action reportErrorAction;

        public void Load()
        {
            var mHandler = new LoadResultHandler() { holder = this };

            // A missing file skips DataReader and reports on the UI thread. The error delegate is
            // created once and then reused.
            if (!File.Exists(filePath))
            {
                try
                {
                    // The handle and disposal check can race with the control closing, so the two
                    // exceptions BeginInvoke throws in that case are caught and the report is
                    // dropped.
                    if (owner.IsHandleCreated && !owner.IsDisposed) owner.BeginInvoke(reportErrorAction ?? (reportErrorAction = ReportLoadError));
                }
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }
                return;
            }

            // Out values go straight into the handler so the UI-thread callback receives them
            // without shared fields on the control.
            mHandler.success = DataReader.TryGetDocumentData(readerConfig, out mHandler.results, out mHandler.errorMessage);

            try
            {
                if (owner.IsHandleCreated && !owner.IsDisposed) owner.BeginInvoke(new Action(mHandler.ApplyLoadResult));
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        public void ReportLoadError()
        {
            owner.ShowFileNotFound(generation);
        }
    }

    /// <summary>
    /// Carries the outcome of TryGetDocumentData to the UI thread together with the loader's
    /// generation.
    /// </summary>
    private sealed class LoadResultHandler
    {
        public bool success;
        public List<DataExtractionResult> results;
        public string errorMessage;
        public DocumentLoader holder;

        public void ApplyLoadResult()
        {
            holder.owner.ShowLoadResults(holder.generation, success, results, errorMessage);
        }
    }

    /// <summary>
    /// Per-result helper used while one row is built; it reads the owner's header label height and
    /// its selection field.
    /// </summary>
    private sealed class ResultRowBuilder
    {
        public ExampleFilePreviewControl owner;
        public DataExtractionResult result;

        public Label CreateCellLabel(string mText, DockStyle mDock)
        {
            // Cell height starts at the type header label's height; AutoSize then lets long text
            // grow the label.
            return new Label { Height = owner.mColumnType.Height, Margin = new Padding(3, 0, 3, 0), Text = mText, Dock = mDock, AutoSize = true };
        }

        /// <summary>
        /// Picks the status text and colour in this order: empty by option (dark goldenrod), then
        /// error message (dark red), then Verification None, shown as verified (green), then
        /// verification failed (dark red). Reasons longer than 100 characters are cut; a
        /// 150-character message becomes its first 100 characters plus an ellipsis.
        /// </summary>
        public string GetDisplayText(out Color mColor)
        {
            var mHasError = !string.IsNullOrEmpty(result.ErrorMessage);
            var mIsVerified = result.Verification == Verifier.Verifications.None;

            mColor = Color.DarkRed;
            if (result.IsEmptyByOption)
            {
                mColor = Color.DarkGoldenrod;
                var mDescription = (result.EmptyByOptionReason ?? string.Empty).Replace(Environment.NewLine, Microsoft.VisualBasic.Constants.vbCrLf);
                if (mDescription.Length > 100) mDescription = mDescription.Substring(0, 100) + @"…";

                if (!string.IsNullOrEmpty(mDescription))
                    return LocalizedStrings.EmptyValueText() + @" (" + mDescription + @")";
                else
                    return LocalizedStrings.EmptyValueText();
            }
            else if (mHasError)
            {
                var mDescription = result.ErrorMessage.Replace(Environment.NewLine, Microsoft.VisualBasic.Constants.vbCrLf);
                if (mDescription.Length > 100) mDescription = mDescription.Substring(0, 100) + @"…";

                return LocalizedStrings.ErrorText() + @" (" + mDescription + @")";
            }
            else if (mIsVerified)
            {
                mColor = Color.Green;
                return LocalizedStrings.VerifiedText();
            }
            else
            {
                // For TestValueFromRule the failure description goes on its own line instead of in
                // parentheses.
                if (result.Verification != Verifier.Verifications.TestValueFromRule)
                    return LocalizedStrings.VerificationFailedText() + @" (" + Verifier.GetVerificationFailureDescription(result.Verification) + @")";
                else
                    return LocalizedStrings.VerificationFailedText() + Microsoft.VisualBasic.Constants.vbCrLf + Verifier.GetVerificationFailureDescription(result.Verification);
            }
        }

        public Label CreateRuleLabel(Label mLabel)
        {
            var mHandler = new ResultLabelHandler() { holder = this, label = mLabel };
            mHandler.label.Tag = result.Rule;
            mHandler.label.Click += mHandler.OnClick;
            mHandler.label.DoubleClick += mHandler.OnDoubleClick;
            return mHandler.label;
        }

        /// <summary>
        /// Restores default colours on the previously selected label before another one is
        /// highlighted.
        /// </summary>
        public void ResetSelectionColors()
        {
            if (owner.mLabelSelected != null)
            {
                owner.mLabelSelected.ForeColor = SystemColors.ControlText;
                owner.mLabelSelected.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// An error message, when present, takes the place of the extracted value in the value
        /// column.
        /// </summary>
        public string GetValueText()
        {
            if (!string.IsNullOrEmpty(result.ErrorMessage))
                return result.ErrorMessage;

            return result.Value;
        }
    }

    /// <summary>
    /// Links one rule label to its row builder so click handlers can reach the owning control.
    /// </summary>
    private sealed class ResultLabelHandler
    {
        public Label label;
        public ResultRowBuilder holder;

        /// <summary>
        /// Keeps a single selection: the old label is reset first, then this one is stored in
        /// mLabelSelected and drawn in highlight colours.
        /// </summary>
        public void HighlightLabel()
        {
            holder.ResetSelectionColors();
            holder.owner.mLabelSelected = label;
            holder.owner.mLabelSelected.ForeColor = SystemColors.HighlightText;
            holder.owner.mLabelSelected.BackColor = SystemColors.Highlight;
        }

        public void OnClick(object mSender, EventArgs mEventArgs)
        {
            HighlightLabel();
        }

        /// <summary>
        /// Double-click selects the row and raises RuleSelected at once with this label's rule and
        /// the displayed file path.
        /// </summary>
        public void OnDoubleClick(object mSender, EventArgs mEventArgs)
        {
            HighlightLabel();
            EventHandler<RuleEventArgs> mtabMenuItemClickHandler = holder.owner.RuleSelected;
            if (mtabMenuItemClickHandler == null) return;

            var mArgs = new RuleEventArgs();
            mArgs.SetRule((DataExtractionRule)label.Tag);
            mArgs.SetKey(holder.owner.GetSelectedExampleFile());
            mtabMenuItemClickHandler.Invoke(holder.owner, mArgs);
        }
    }

    private sealed class PreferredFileResolver
    {
        public ExampleFilePreviewControl owner;
        public Data data;

        /// <summary>
        /// If GetPreferredExampleFile throws, the first example file is used, or null when the list
        /// is empty.
        /// </summary>
        public string ResolvePreferredFile()
        {
            try
            {
                return data.GetPreferredExampleFile();
            }
            catch
            {
                return data.ExampleFiles.FirstOrDefault();
            }
        }
    }

    /// <summary>
    /// Remembers the generation taken when the preferred-file search was deferred, and marshals its
    /// result to the UI thread under the same disposal guards as DocumentLoader.
    /// </summary>
    private sealed class ExampleLoadState
    {
        public int generation;
        public PreferredFileResolver owner;

        public void OnResolveFileCompleted(Task<string> loadTask)
        {
            var mUpdater = new SelectionUpdater() { state = this, loadTask = loadTask };
            try
            {
                if (owner.owner.IsHandleCreated && !owner.owner.IsDisposed) owner.owner.BeginInvoke(new Action(mUpdater.SelectLoadedFile));
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }
    }

    private sealed class SelectionUpdater
    {
        public Task<string> loadTask;
        public ExampleLoadState state;

        /// <summary>
        /// Drops the result if a newer request started, the control is disposed, or LoadExampleData
        /// has since replaced mData with another object; only then is the resolved file displayed.
        /// </summary>
        public void SelectLoadedFile()
        {
            var mControl = state.owner.owner;
            if (state.generation != mControl.mPreviewTaskID || mControl.IsDisposed || !ReferenceEquals(mControl.mData, state.owner.data)) return;
            mControl.DisplayExampleFileAt(mControl.mData.ExampleFiles.IndexOf(loadTask.Result));
        }
    }
}
