/*
 * Edits one CharacterVerification as a single row with a subject index editor, an operator list, a
 * text box or a character-class list, and a delete button. The Verification setter binds both
 * lists on first use. It then loads the values while _isLoading mutes notifications, and shows the
 * text box or the class list to suit the operator. After that, edits to the subject, operator,
 * text or class raise ValueChanged, and the delete button raises ActionRequested.
 */
using PDFShared._Obfuscation;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System.ComponentModel;

public sealed class CharacterVerificationEditor : UserControl
{
    private EventHandler? _valueChanged;
    private EventHandler? _actionRequested;
    /// <summary>
    /// Starts true, so changes fired while the control is built or before the first Verification
    /// assignment never reach ValueChanged; only the end of the setter clears it.
    /// </summary>
    private bool _isLoading = true;

    public CharacterVerificationEditor()
    {
        InitializeComponent();

        // Scrolling over combo boxes would otherwise change the selected value.
        cb_Operator.MouseWheel += delegate (object? sender, MouseEventArgs e) { ((HandledMouseEventArgs)e).Handled = true; };
        cb_Class.MouseWheel += delegate (object? sender, MouseEventArgs e) { ((HandledMouseEventArgs)e).Handled = true; };
    }

    private void CharacterVerificationEditor_Load(object? sender, EventArgs e)
    {
        // Runs on Load, after InitializeComponent has set the subject's ChangedHandler to null, so
        // the forwarding handler below is appended to an empty handler.
        cv_Subject.ShowValue(); cv_Subject.SetText(LocalizedStrings.GetCharacterLabel());
        cv_Subject.ChangedHandler += cv_Subject_Changed;
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CharacterVerification Verification
    {
        get
        {
            // Lists are bound only by the setter, so before the first assignment the getter
            // returns a default verification instead of reading unbound combo boxes.
            if (cb_Operator.DataSource == null) { return new CharacterVerification(); }

            return new CharacterVerification
            {
                CharIndex = cv_Subject.Index,
                Operator = cb_Operator.SelectedValue is CharacterVerification.ComparisonOperators selectedOperator ? selectedOperator : default,
                Text = tb_Text.Text,
                CharacterClass = cb_Class.SelectedValue is CharacterVerification.CharacterClasses selectedClass ? selectedClass : default
            };
        }
        set
        {
            _isLoading = true;

            // Assigning DataSource can fire SelectedIndexChanged; _isLoading is already true here,
            // so those firings stay silent.
            if (cb_Operator.DataSource == null) { BindLists(); }

            // The operator is assigned before UpdateVisibility runs, so visibility follows the
            // loaded operator and not the first list entry.
            cv_Subject.Index = value.CharIndex; cb_Operator.SelectedValue = value.Operator; tb_Text.Text = value.Text; cb_Class.SelectedValue = value.CharacterClass;
            UpdateVisibility();
            _isLoading = false;
        }
    }

    private void BindLists()
    {
        this.cb_Operator.DisplayMember = StringDecoder.Get(25358288); this.cb_Operator.ValueMember = StringDecoder.Get(25358276);
        this.cb_Operator.DataSource = Enum.GetValues(typeof(CharacterVerification.ComparisonOperators)).Cast<CharacterVerification.ComparisonOperators>().Select(value => new IdLabelPair<CharacterVerification.ComparisonOperators, string>(value, CharacterVerification.GetComparisonOperatorDescription(value))).ToList();
        this.cb_Class.DisplayMember = StringDecoder.Get(25358288); this.cb_Class.ValueMember = StringDecoder.Get(25358276);
        this.cb_Class.DataSource = Enum.GetValues(typeof(CharacterVerification.CharacterClasses)).Cast<CharacterVerification.CharacterClasses>().Select(value => new IdLabelPair<CharacterVerification.CharacterClasses, string>(value, CharacterVerification.GetCharacterClassDescription(value))).ToList();
    }

    /// <summary>
    /// Exactly one of the two inputs is visible: the class list for InClass and NotInClass, the
    /// text box for every other operator.
    /// </summary>
    private void UpdateVisibility() { cb_Class.Visible = IsClassOperatorSelected(); tb_Text.Visible = !IsClassOperatorSelected(); }

    private void cb_Operator_SelectedIndexChanged(object? sender, EventArgs e) { UpdateVisibility(); RaiseValueChanged(); }
    private void cb_Class_SelectedIndexChanged(object? sender, EventArgs e) { RaiseValueChanged(); }
    private void tb_Text_TextChanged(object? sender, EventArgs e) { RaiseValueChanged(); }
    /// <summary>
    /// Only value notifications are muted while loading; delete clicks are passed on at any time.
    /// </summary>
    private void RaiseValueChanged() { if (!_isLoading) { ValueChanged?.Invoke(this, EventArgs.Empty); } }
    private void btn_Delete_Click(object? sender, EventArgs e) { ActionRequested?.Invoke(this, EventArgs.Empty); }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler? ValueChanged { get => _valueChanged; set => _valueChanged = value; }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler? ActionRequested { get => _actionRequested; set => _actionRequested = value; }

    /// <summary>
    /// Casts SelectedValue directly, so it expects a bound operator list with a selection, as after
    /// BindLists.
    /// </summary>
    private bool IsClassOperatorSelected() { return new CharacterVerification.ComparisonOperators[] { CharacterVerification.ComparisonOperators.InClass, CharacterVerification.ComparisonOperators.NotInClass }.Contains((CharacterVerification.ComparisonOperators)cb_Operator.SelectedValue!); }

    private IContainer components = default!;
    private TableLayoutPanel tlp_Main = default!;
    private ComboBox cb_Operator = default!;
    private TextBox tb_Text = default!;
    private ComboBox cb_Class = default!;
    private DataIndexEditor2 cv_Subject = default!;
    private Button btn_Delete = default!;

    protected override void Dispose(bool disposing) { if (disposing && components != null) { components.Dispose(); } base.Dispose(disposing); }

    private void InitializeComponent()
    {
        tlp_Main = new TableLayoutPanel();
        cb_Operator = new ComboBox();
        tb_Text = new TextBox();
        cb_Class = new ComboBox();
        cv_Subject = new DataIndexEditor2();
        btn_Delete = new Button();
        tlp_Main.SuspendLayout();
        SuspendLayout();
        // 
        // tlp_Main
        // 
        tlp_Main.AutoSize = true;
        tlp_Main.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        tlp_Main.ColumnCount = 5;
        tlp_Main.ColumnStyles.Add(new ColumnStyle());
        tlp_Main.ColumnStyles.Add(new ColumnStyle());
        tlp_Main.ColumnStyles.Add(new ColumnStyle());
        tlp_Main.ColumnStyles.Add(new ColumnStyle());
        tlp_Main.ColumnStyles.Add(new ColumnStyle());
        tlp_Main.Controls.Add(this.cb_Operator, 1, 0);
        tlp_Main.Controls.Add(this.tb_Text, 2, 0);
        tlp_Main.Controls.Add(this.cb_Class, 3, 0);
        tlp_Main.Controls.Add(this.cv_Subject, 0, 0);
        tlp_Main.Controls.Add(this.btn_Delete, 4, 0);
        tlp_Main.Dock = DockStyle.Fill;
        tlp_Main.Location = new Point(0, 0);
        tlp_Main.Name = StringDecoder.Get(25368598);
        tlp_Main.RowCount = 1;
        tlp_Main.RowStyles.Add(new RowStyle());
        tlp_Main.Size = new Size(1028, 84);
        tlp_Main.TabIndex = 0;
        // 
        // cb_Operator
        // 
        cb_Operator.DropDownStyle = ComboBoxStyle.DropDownList;
        cb_Operator.FormattingEnabled = true;
        cb_Operator.Location = new Point(432, 3);
        cb_Operator.Name = StringDecoder.Get(25418534);
        cb_Operator.Size = new Size(253, 40);
        cb_Operator.TabIndex = 0;
        cb_Operator.SelectedIndexChanged += this.cb_Operator_SelectedIndexChanged;
        // 
        // tb_Text
        // 
        tb_Text.Location = new Point(691, 3);
        tb_Text.Name = StringDecoder.Get(25409658);
        tb_Text.Size = new Size(150, 39);
        tb_Text.TabIndex = 1;
        tb_Text.TextChanged += this.tb_Text_TextChanged;
        // 
        // cb_Class
        // 
        cb_Class.DropDownStyle = ComboBoxStyle.DropDownList;
        cb_Class.FormattingEnabled = true;
        cb_Class.Location = new Point(847, 3);
        cb_Class.Name = StringDecoder.Get(25169486);
        cb_Class.Size = new Size(150, 40);
        cb_Class.TabIndex = 2;
        cb_Class.SelectedIndexChanged += this.cb_Class_SelectedIndexChanged;
        // 
        // cv_Subject
        // 
        cv_Subject.AutoSize = true;
        cv_Subject.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        cv_Subject.BackColor = SystemColors.Window;
        cv_Subject.Font = new Font(StringDecoder.Get(25301167), 9F);
        cv_Subject.SetText(StringDecoder.Get(25169845));
        cv_Subject.Location = new Point(0, 0);
        cv_Subject.Margin = new Padding(0);
        cv_Subject.Name = StringDecoder.Get(25169827);
        cv_Subject.ChangedHandler = null;
        cv_Subject.Size = new Size(429, 84);
        cv_Subject.TabIndex = 3;
        // 
        // btn_Delete
        // 
        btn_Delete.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        btn_Delete.Image = ImageResources.GetBitmap25397369();
        btn_Delete.Location = new Point(1003, 3);
        btn_Delete.Name = StringDecoder.Get(25403661);
        btn_Delete.Size = new Size(22, 22);
        btn_Delete.TabIndex = 4;
        btn_Delete.Text = StringDecoder.Get(25369197);
        btn_Delete.UseVisualStyleBackColor = true;
        btn_Delete.Click += this.btn_Delete_Click;
        // 
        // CharacterVerificationEditor
        // 
        AutoScaleDimensions = new SizeF(13F, 32F);
        AutoScaleMode = AutoScaleMode.Font;
        this.AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.BackColor = SystemColors.Window;
        Controls.Add(tlp_Main);
        this.DoubleBuffered = true;
        this.Font = new Font(StringDecoder.Get(25301167), 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        Name = StringDecoder.Get(25169809);
        Size = new Size(1028, 84);
        Load += this.CharacterVerificationEditor_Load;
        tlp_Main.ResumeLayout(false);
        tlp_Main.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// Sends index changes from the subject editor through the same loading check as the other
    /// inputs.
    /// </summary>
    private void cv_Subject_Changed(object? sender, EventArgs e) { RaiseValueChanged(); }
}
