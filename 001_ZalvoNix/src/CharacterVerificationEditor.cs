/*
 * Edits one CharacterVerification through an index editor, an operator list, a text box and a
 * character-class list, with a delete button. SetVerification binds both lists on first use. It
 * loads the values while _suppressEvents mutes notifications, then shows the text box or the class
 * list to suit the operator. Later edits in any of the four inputs call the stored changed
 * handler, and the delete button calls the stored confirm handler. GetVerification reads the
 * controls back into a new CharacterVerification.
 */
using PDFShared.Classes._Data;
using System;
using System.Linq;
using System.Windows.Forms;

public sealed partial class CharacterVerificationEditor : UserControl
{
    private EventHandler OnValidatedEvent;

    private EventHandler OnDeletingEvent;
    /// <summary>
    /// True from construction until the end of the first SetVerification, so changes fired while
    /// loading never reach the changed handler.
    /// </summary>
    private bool _suppressEvents = true;

    public CharacterVerificationEditor()
    {
        InitializeComponent();

        this.cmbOperator.MouseWheel += (s, e) => { ((HandledMouseEventArgs)e).Handled = true; };
        this.cmbCharClass.MouseWheel += (s, e) => { ((HandledMouseEventArgs)e).Handled = true; };
    }

    public CharacterVerification GetVerification()
    {
        // The lists are bound only inside SetVerification, so before that call a default
        // verification is returned.
        if (this.cmbOperator.DataSource == null)
        {
            return new CharacterVerification();
        }

        return new CharacterVerification
        {
            CharIndex = this.cludeIndex.GetDataIndex(),
            Operator = (CharacterVerification.ComparisonOperators)this.cmbOperator.SelectedValue,
            Text = this.txtText.Text,
            CharacterClass = (CharacterVerification.CharacterClasses)this.cmbCharClass.SelectedValue,
        };
    }

    public void SetVerification(CharacterVerification charVer)
    {
        _suppressEvents = true;

        if (this.cmbOperator.DataSource == null)
        {
            // Init assigns DataSource, which may fire SelectedIndexChanged; the flag set above
            // keeps those firings silent.
            Init();
        }

        this.cludeIndex.SetDataIndex(charVer.CharIndex);
        this.cmbOperator.SelectedValue = charVer.Operator;
        this.txtText.Text = charVer.Text;
        this.cmbCharClass.SelectedValue = charVer.CharacterClass;

        // Runs after the operator is loaded, so visibility follows the new operator.
        SetControlVisibility();

        _suppressEvents = false;
    }

    public EventHandler GetChangedHandler()
    {
        return OnValidatedEvent;
    }

    /// <summary>
    /// Replaces the stored handler instead of adding to it.
    /// </summary>
    public void SetChangedHandler(EventHandler value)
    {
        OnValidatedEvent = value;
    }

    public EventHandler GetConfirmHandler()
    {
        return OnDeletingEvent;
    }

    public void SetConfirmHandler(EventHandler value)
    {
        OnDeletingEvent = value;
    }

    private void CharacterVerification_Load(object sender, EventArgs e)
    {
        this.cludeIndex.ShowPrimaryLabel();
        this.cludeIndex.SetDisplayText(ResourceStrings.GetCharacterIndexText());
        // Combines the index editor's current data-changed handler with this forwarder, so any
        // handler already attached keeps running.
        this.cludeIndex.SetDataChangedHandler(this.cludeIndex.GetDataChangedHandler() + new EventHandler(cludeIndex_OccurrenceChanged));
    }

    private void Init()
    {
        // The pairs built below are bound by member name: Text is shown in the list, and Value is
        // what SelectedValue returns.
        this.cmbOperator.DisplayMember = "Text";
        this.cmbOperator.ValueMember = "Value";
        this.cmbOperator.DataSource = Enum.GetValues(typeof(CharacterVerification.ComparisonOperators))
            .Cast<CharacterVerification.ComparisonOperators>()
            .Select(value => new DisplayItem<CharacterVerification.ComparisonOperators, string>(value, CharacterVerification.GetComparisonOperatorDescription(value)))
            .ToList();

        this.cmbCharClass.DisplayMember = "Text";
        this.cmbCharClass.ValueMember = "Value";
        this.cmbCharClass.DataSource = Enum.GetValues(typeof(CharacterVerification.CharacterClasses))
            .Cast<CharacterVerification.CharacterClasses>()
            .Select(value => new DisplayItem<CharacterVerification.CharacterClasses, string>(value, CharacterVerification.GetCharacterClassDescription(value)))
            .ToList();
    }

    private void SetControlVisibility()
    {
        // The class list is shown only for IsCharacterClass and IsNotCharacterClass, and the text
        // box for every other operator.
        this.cmbCharClass.Visible = DoesOperatorRequireClassSelection();
        this.txtText.Visible = !DoesOperatorRequireClassSelection();
    }

    private void cmbOperator_SelectedIndexChanged(object sender, EventArgs e)
    {
        SetControlVisibility();
        ValidatedEventChecker();
    }

    private void txtText_TextChanged(object sender, EventArgs e)
    {
        ValidatedEventChecker();
    }

    private void cmbCharClass_SelectedIndexChanged(object sender, EventArgs e)
    {
        ValidatedEventChecker();
    }

    private void ValidatedEventChecker()
    {
        if (!_suppressEvents)
        {
            GetChangedHandler()?.Invoke(this, EventArgs.Empty);
        }
    }

    private void btnDeleteCharVer_Click(object sender, EventArgs e)
    {
        GetConfirmHandler()?.Invoke(this, EventArgs.Empty);
    }

    private bool DoesOperatorRequireClassSelection()
    {
        return (new[] { CharacterVerification.ComparisonOperators.IsCharacterClass, CharacterVerification.ComparisonOperators.IsNotCharacterClass }.Contains((CharacterVerification.ComparisonOperators)this.cmbOperator.SelectedValue));
    }

    private void cludeIndex_OccurrenceChanged(object sender, EventArgs e)
    {
        ValidatedEventChecker();
    }
}
