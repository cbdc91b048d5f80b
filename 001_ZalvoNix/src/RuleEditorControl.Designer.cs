using System.ComponentModel;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

partial class RuleEditorControl
{
    private IContainer components;
    private TabControl _tabControlDataExtraction;
    private TabPage _tabPageGeneral;
    private TabPage _tabPageDeterminationByPosition;
    private TabPage _tabPageDeterminationByKeyword;
    private TabPage _tabPageDeterminationByQuery;
    private TabPage _tabPageDeterminationByFormField;
    private TabPage _tabPageCleanUp;
    private TabPage _tabPageVerificationForText;
    private TabPage _tabPageFormat;
    private DataExtractionRuleEditor2 _userControlDataExtractionRuleGeneralTab;
    private DataExtractionEditor _userControlDataExtractionRuleDeterminationByPositionStepAbstract;
    private DataExtractionRuleEditor _userControlDataExtractionRuleDeterminationByKeywordStepAbstract;
    private DataRuleEditor _userControlDataExtractionRuleDeterminationByFormFieldStepAbstract;
    private RuleEditorPanel _userControlDataExtractionRuleLastStepAbstract;
    private TextRuleEditor _userControlDataExtractionRuleVerificationForTextTabPageAbstract;
    private DateRuleEditor _userControlDataExtractionRuleVerificationForDateTabPage;
    private Timer _timer1;
    private RuleEditorPanel _userControlDataExtractionRuleFormatting;
    private TabPage _tabPageVerificationForDate;
    private TabPage _tabPageVerificationForNumber;
    private NumberRuleEditor _userControlDataExtractionRuleVerificationForNumberTabPageAbstract;
    private TabPage _tabPageVerificationForQuery;
    private DataExtractionRuleControl _userControlDataExtractionRuleKeywordPositionStepAbstract;
    private ObdaNex.ZalvoNix.Controls.DataCustomControls.RegexControl.DataExtractionControl _userControlDataExtractionRuleDeterminationByQueryStepAbstract;

    protected override void Dispose(bool Disposing)
    {
        if (Disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(Disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RuleEditorControl));
        _tabControlDataExtraction = new System.Windows.Forms.TabControl();
        _tabPageGeneral = new System.Windows.Forms.TabPage();
        _userControlDataExtractionRuleGeneralTab = new DataExtractionRuleEditor2();
        _tabPageDeterminationByPosition = new System.Windows.Forms.TabPage();
        _userControlDataExtractionRuleDeterminationByPositionStepAbstract = new DataExtractionEditor();
        _tabPageDeterminationByKeyword = new System.Windows.Forms.TabPage();
        _userControlDataExtractionRuleDeterminationByKeywordStepAbstract = new DataExtractionRuleEditor();
        _tabPageDeterminationByQuery = new System.Windows.Forms.TabPage();
        _userControlDataExtractionRuleDeterminationByQueryStepAbstract = new ObdaNex.ZalvoNix.Controls.DataCustomControls.RegexControl.DataExtractionControl();
        _tabPageCleanUp = new System.Windows.Forms.TabPage();
        _userControlDataExtractionRuleLastStepAbstract = new RuleEditorPanel();
        _tabPageVerificationForText = new System.Windows.Forms.TabPage();
        _userControlDataExtractionRuleVerificationForTextTabPageAbstract = new TextRuleEditor();
        _tabPageVerificationForDate = new System.Windows.Forms.TabPage();
        _userControlDataExtractionRuleVerificationForDateTabPage = new DateRuleEditor();
        _tabPageVerificationForNumber = new System.Windows.Forms.TabPage();
        _userControlDataExtractionRuleVerificationForNumberTabPageAbstract = new NumberRuleEditor();
        _tabPageVerificationForQuery = new System.Windows.Forms.TabPage();
        _userControlDataExtractionRuleKeywordPositionStepAbstract = new DataExtractionRuleControl();
        _tabPageFormat = new System.Windows.Forms.TabPage();
        _userControlDataExtractionRuleFormatting = new RuleEditorPanel();
        _timer1 = new Timer(components);
        _tabPageDeterminationByFormField = new System.Windows.Forms.TabPage();
        _userControlDataExtractionRuleDeterminationByFormFieldStepAbstract = new DataRuleEditor();
        _tabControlDataExtraction.SuspendLayout();
        _tabPageGeneral.SuspendLayout();
        _tabPageDeterminationByPosition.SuspendLayout();
        _tabPageDeterminationByKeyword.SuspendLayout();
        _tabPageDeterminationByQuery.SuspendLayout();
        _tabPageCleanUp.SuspendLayout();
        _tabPageVerificationForText.SuspendLayout();
        _tabPageVerificationForDate.SuspendLayout();
        _tabPageVerificationForNumber.SuspendLayout();
        _tabPageVerificationForQuery.SuspendLayout();
        _tabPageFormat.SuspendLayout();
        _tabPageDeterminationByFormField.SuspendLayout();
        SuspendLayout();
        // 
        // tabControlDataExtraction
        // 
        _tabControlDataExtraction.Controls.Add(_tabPageGeneral);
        _tabControlDataExtraction.Controls.Add(_tabPageDeterminationByPosition);
        _tabControlDataExtraction.Controls.Add(_tabPageDeterminationByKeyword);
        _tabControlDataExtraction.Controls.Add(_tabPageDeterminationByQuery);
        _tabControlDataExtraction.Controls.Add(_tabPageDeterminationByFormField);
        _tabControlDataExtraction.Controls.Add(_tabPageCleanUp);
        _tabControlDataExtraction.Controls.Add(_tabPageVerificationForText);
        _tabControlDataExtraction.Controls.Add(_tabPageVerificationForDate);
        _tabControlDataExtraction.Controls.Add(_tabPageVerificationForNumber);
        _tabControlDataExtraction.Controls.Add(_tabPageVerificationForQuery);
        _tabControlDataExtraction.Controls.Add(_tabPageFormat);
        resources.ApplyResources(_tabControlDataExtraction, "_tabControlDataExtraction");
        _tabControlDataExtraction.Name = "_tabControlDataExtraction";
        _tabControlDataExtraction.SelectedIndex = 0;
        _tabControlDataExtraction.SelectedIndexChanged += _tabControlDataExtraction_SelectedIndexChanged;
        // 
        // tabPageGeneral
        // 
        _tabPageGeneral.Controls.Add(_userControlDataExtractionRuleGeneralTab);
        resources.ApplyResources(_tabPageGeneral, "_tabPageGeneral");
        _tabPageGeneral.Name = "_tabPageGeneral";
        _tabPageGeneral.UseVisualStyleBackColor = true;
        // 
        // userControlDataExtractionRuleGeneralTab
        // 
        resources.ApplyResources(_userControlDataExtractionRuleGeneralTab, "_userControlDataExtractionRuleGeneralTab");
        _userControlDataExtractionRuleGeneralTab.BackColor = System.Drawing.SystemColors.Window;
        _userControlDataExtractionRuleGeneralTab.SetRuleData(null);
        _userControlDataExtractionRuleGeneralTab.Name = "_userControlDataExtractionRuleGeneralTab";
        _userControlDataExtractionRuleGeneralTab.SetDataChangedHandler(null);
        _userControlDataExtractionRuleGeneralTab.SetDataTypeChangedHandler(null);
        _userControlDataExtractionRuleGeneralTab.SetApplyHandler(null);
        _userControlDataExtractionRuleGeneralTab.SetSelectionChangedHandler(null);
        _userControlDataExtractionRuleGeneralTab.SetNameChangedHandler(null);
        _userControlDataExtractionRuleGeneralTab.SetListChangedHandler(null);
        _userControlDataExtractionRuleGeneralTab.SetExampleFileChangedHandler(null);
        _userControlDataExtractionRuleGeneralTab.SetDataChangedHandler2(null);
        // 
        // tabPageDeterminationByPosition
        // 
        _tabPageDeterminationByPosition.Controls.Add(_userControlDataExtractionRuleDeterminationByPositionStepAbstract);
        resources.ApplyResources(_tabPageDeterminationByPosition, "_tabPageDeterminationByPosition");
        _tabPageDeterminationByPosition.Name = "_tabPageDeterminationByPosition";
        _tabPageDeterminationByPosition.UseVisualStyleBackColor = true;
        // 
        // userControlDataExtractionRuleDeterminationByPositionStepAbstract
        // 
        _userControlDataExtractionRuleDeterminationByPositionStepAbstract.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(_userControlDataExtractionRuleDeterminationByPositionStepAbstract, "_userControlDataExtractionRuleDeterminationByPositionStepAbstract");
        _userControlDataExtractionRuleDeterminationByPositionStepAbstract.Name = "_userControlDataExtractionRuleDeterminationByPositionStepAbstract";
        _userControlDataExtractionRuleDeterminationByPositionStepAbstract.SetDataChangedHandler(null);
        _userControlDataExtractionRuleDeterminationByPositionStepAbstract.SetPathSelectedHandler(null);
        // 
        // tabPageDeterminationByKeyword
        // 
        _tabPageDeterminationByKeyword.Controls.Add(_userControlDataExtractionRuleDeterminationByKeywordStepAbstract);
        resources.ApplyResources(_tabPageDeterminationByKeyword, "_tabPageDeterminationByKeyword");
        _tabPageDeterminationByKeyword.Name = "_tabPageDeterminationByKeyword";
        _tabPageDeterminationByKeyword.UseVisualStyleBackColor = true;
        // 
        // userControlDataExtractionRuleDeterminationByKeywordStepAbstract
        // 
        _userControlDataExtractionRuleDeterminationByKeywordStepAbstract.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(_userControlDataExtractionRuleDeterminationByKeywordStepAbstract, "_userControlDataExtractionRuleDeterminationByKeywordStepAbstract");
        _userControlDataExtractionRuleDeterminationByKeywordStepAbstract.Name = "_userControlDataExtractionRuleDeterminationByKeywordStepAbstract";
        _userControlDataExtractionRuleDeterminationByKeywordStepAbstract.SetDataChangedHandler(null);
        _userControlDataExtractionRuleDeterminationByKeywordStepAbstract.SetTextSelected(null);
        // 
        // tabPageDeterminationByQuery
        // 
        _tabPageDeterminationByQuery.Controls.Add(_userControlDataExtractionRuleDeterminationByQueryStepAbstract);
        resources.ApplyResources(_tabPageDeterminationByQuery, "_tabPageDeterminationByQuery");
        _tabPageDeterminationByQuery.Name = "_tabPageDeterminationByQuery";
        _tabPageDeterminationByQuery.UseVisualStyleBackColor = true;
        // 
        // userControlDataExtractionRuleDeterminationByQueryStepAbstract
        // 
        _userControlDataExtractionRuleDeterminationByQueryStepAbstract.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(_userControlDataExtractionRuleDeterminationByQueryStepAbstract, "_userControlDataExtractionRuleDeterminationByQueryStepAbstract");
        _userControlDataExtractionRuleDeterminationByQueryStepAbstract.Name = "_userControlDataExtractionRuleDeterminationByQueryStepAbstract";
        _userControlDataExtractionRuleDeterminationByQueryStepAbstract.SetDataChangedHandler(null);
        _userControlDataExtractionRuleDeterminationByQueryStepAbstract.SetPreviewTextHandler(null);
        _userControlDataExtractionRuleDeterminationByQueryStepAbstract.SetRegexTextChangedHandler(null);
        // 
        // tabPageCleanUp
        // 
        _tabPageCleanUp.Controls.Add(_userControlDataExtractionRuleLastStepAbstract);
        resources.ApplyResources(_tabPageCleanUp, "_tabPageCleanUp");
        _tabPageCleanUp.Name = "_tabPageCleanUp";
        _tabPageCleanUp.UseVisualStyleBackColor = true;
        // 
        // userControlDataExtractionRuleLastStepAbstract
        // 
        _userControlDataExtractionRuleLastStepAbstract.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(_userControlDataExtractionRuleLastStepAbstract, "_userControlDataExtractionRuleLastStepAbstract");
        _userControlDataExtractionRuleLastStepAbstract.Name = "_userControlDataExtractionRuleLastStepAbstract";
        _userControlDataExtractionRuleLastStepAbstract.SetDataChangedHandler(null);
        _userControlDataExtractionRuleLastStepAbstract.SetMode(ProcessingRules.RuleType.General);
        // 
        // tabPageVerificationForText
        // 
        _tabPageVerificationForText.Controls.Add(_userControlDataExtractionRuleVerificationForTextTabPageAbstract);
        resources.ApplyResources(_tabPageVerificationForText, "_tabPageVerificationForText");
        _tabPageVerificationForText.Name = "_tabPageVerificationForText";
        _tabPageVerificationForText.UseVisualStyleBackColor = true;
        // 
        // userControlDataExtractionRuleVerificationForTextTabPageAbstract
        // 
        resources.ApplyResources(_userControlDataExtractionRuleVerificationForTextTabPageAbstract, "_userControlDataExtractionRuleVerificationForTextTabPageAbstract");
        _userControlDataExtractionRuleVerificationForTextTabPageAbstract.BackColor = System.Drawing.SystemColors.Window;
        _userControlDataExtractionRuleVerificationForTextTabPageAbstract.Name = "_userControlDataExtractionRuleVerificationForTextTabPageAbstract";
        _userControlDataExtractionRuleVerificationForTextTabPageAbstract.SetDataChangedHandler(null);
        // 
        // tabPageVerificationForDate
        // 
        _tabPageVerificationForDate.Controls.Add(_userControlDataExtractionRuleVerificationForDateTabPage);
        resources.ApplyResources(_tabPageVerificationForDate, "_tabPageVerificationForDate");
        _tabPageVerificationForDate.Name = "_tabPageVerificationForDate";
        _tabPageVerificationForDate.UseVisualStyleBackColor = true;
        // 
        // userControlDataExtractionRuleVerificationForDateTabPage
        // 
        resources.ApplyResources(_userControlDataExtractionRuleVerificationForDateTabPage, "_userControlDataExtractionRuleVerificationForDateTabPage");
        _userControlDataExtractionRuleVerificationForDateTabPage.BackColor = System.Drawing.SystemColors.Window;
        _userControlDataExtractionRuleVerificationForDateTabPage.Name = "_userControlDataExtractionRuleVerificationForDateTabPage";
        _userControlDataExtractionRuleVerificationForDateTabPage.SetDataChangedHandler(null);
        // 
        // tabPageVerificationForNumber
        // 
        _tabPageVerificationForNumber.Controls.Add(_userControlDataExtractionRuleVerificationForNumberTabPageAbstract);
        resources.ApplyResources(_tabPageVerificationForNumber, "_tabPageVerificationForNumber");
        _tabPageVerificationForNumber.Name = "_tabPageVerificationForNumber";
        _tabPageVerificationForNumber.UseVisualStyleBackColor = true;
        // 
        // userControlDataExtractionRuleVerificationForNumberTabPageAbstract
        // 
        resources.ApplyResources(_userControlDataExtractionRuleVerificationForNumberTabPageAbstract, "_userControlDataExtractionRuleVerificationForNumberTabPageAbstract");
        _userControlDataExtractionRuleVerificationForNumberTabPageAbstract.BackColor = System.Drawing.SystemColors.Window;
        _userControlDataExtractionRuleVerificationForNumberTabPageAbstract.Name = "_userControlDataExtractionRuleVerificationForNumberTabPageAbstract";
        _userControlDataExtractionRuleVerificationForNumberTabPageAbstract.SetDataChangedHandler(null);
        // 
        // tabPageVerificationForQuery
        // 
        _tabPageVerificationForQuery.Controls.Add(_userControlDataExtractionRuleKeywordPositionStepAbstract);
        resources.ApplyResources(_tabPageVerificationForQuery, "_tabPageVerificationForQuery");
        _tabPageVerificationForQuery.Name = "_tabPageVerificationForQuery";
        _tabPageVerificationForQuery.UseVisualStyleBackColor = true;
        // 
        // userControlDataExtractionRuleKeywordPositionStepAbstract
        // 
        resources.ApplyResources(_userControlDataExtractionRuleKeywordPositionStepAbstract, "_userControlDataExtractionRuleKeywordPositionStepAbstract");
        _userControlDataExtractionRuleKeywordPositionStepAbstract.BackColor = System.Drawing.SystemColors.Window;
        _userControlDataExtractionRuleKeywordPositionStepAbstract.Name = "_userControlDataExtractionRuleKeywordPositionStepAbstract";
        _userControlDataExtractionRuleKeywordPositionStepAbstract.SetDataChangedHandler(null);
        // 
        // tabPageFormat
        // 
        _tabPageFormat.Controls.Add(_userControlDataExtractionRuleFormatting);
        resources.ApplyResources(_tabPageFormat, "_tabPageFormat");
        _tabPageFormat.Name = "_tabPageFormat";
        _tabPageFormat.UseVisualStyleBackColor = true;
        // 
        // userControlDataExtractionRuleFormatting
        // 
        _userControlDataExtractionRuleFormatting.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(_userControlDataExtractionRuleFormatting, "_userControlDataExtractionRuleFormatting");
        _userControlDataExtractionRuleFormatting.Name = "_userControlDataExtractionRuleFormatting";
        _userControlDataExtractionRuleFormatting.SetDataChangedHandler(null);
        _userControlDataExtractionRuleFormatting.SetMode(ProcessingRules.RuleType.General);
        // 
        // timer1
        // 
        _timer1.Interval = 1000;
        _timer1.Tick += _timer1_Tick;
        // 
        // tabPageDeterminationByFormField
        // 
        _tabPageDeterminationByFormField.Controls.Add(_userControlDataExtractionRuleDeterminationByFormFieldStepAbstract);
        resources.ApplyResources(_tabPageDeterminationByFormField, "_tabPageDeterminationByFormField");
        _tabPageDeterminationByFormField.Name = "_tabPageDeterminationByFormField";
        _tabPageDeterminationByFormField.UseVisualStyleBackColor = true;
        // 
        // userControlDataExtractionRuleDeterminationByFormFieldStepAbstract
        // 
        _userControlDataExtractionRuleDeterminationByFormFieldStepAbstract.BackColor = System.Drawing.SystemColors.Window;
        resources.ApplyResources(_userControlDataExtractionRuleDeterminationByFormFieldStepAbstract, "_userControlDataExtractionRuleDeterminationByFormFieldStepAbstract");
        _userControlDataExtractionRuleDeterminationByFormFieldStepAbstract.Name = "_userControlDataExtractionRuleDeterminationByFormFieldStepAbstract";
        _userControlDataExtractionRuleDeterminationByFormFieldStepAbstract.SetDataChangedHandler(null);
        _userControlDataExtractionRuleDeterminationByFormFieldStepAbstract.set_Submitted(null);
        _userControlDataExtractionRuleDeterminationByFormFieldStepAbstract.SetExampleFileChangedHandler(null);
        // 
        // RuleEditorControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(_tabControlDataExtraction);
        DoubleBuffered = true;
        Name = "UserControlData";
        Load += RuleEditorControl_Load;
        _tabControlDataExtraction.ResumeLayout(false);
        _tabPageGeneral.ResumeLayout(false);
        _tabPageDeterminationByPosition.ResumeLayout(false);
        _tabPageDeterminationByKeyword.ResumeLayout(false);
        _tabPageDeterminationByQuery.ResumeLayout(false);
        _tabPageCleanUp.ResumeLayout(false);
        _tabPageVerificationForText.ResumeLayout(false);
        _tabPageVerificationForDate.ResumeLayout(false);
        _tabPageVerificationForNumber.ResumeLayout(false);
        _tabPageVerificationForQuery.ResumeLayout(false);
        _tabPageFormat.ResumeLayout(false);
        _tabPageDeterminationByFormField.ResumeLayout(false);
        ResumeLayout(false);
    }
}
