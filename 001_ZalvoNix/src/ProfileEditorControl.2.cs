/*
 * Edits the general settings of a profile: Add copies a profile's values into the controls, and
 * Save writes the control values back into a profile, storing the password encrypted. The
 * constructor fills the unit dropdown before any profile is loaded. Edits to the name box are
 * passed to the name-changed handler only after Add has run.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Profile;

public sealed partial class ProfileEditorControl : UserControl, IProfileEditor
{
    private EventHandler<NameChangedEventArgs> nameChangedHandler;
    /// <summary>
    /// Starts true so that setting nameTextBox.Text inside Add does not call the name-changed
    /// handler.
    /// </summary>
    private bool isLoading = true;

    public ProfileEditorControl()
    {
        InitializeComponent();
        // Must run before Add or Save, because both go through dateUnitComboBox.SelectedValue,
        // which maps to the Key of the bound items.
        SetDataSources();
    }

    public EventHandler<NameChangedEventArgs> GetNameChangedHandler() => nameChangedHandler;
    public void SetNameChangedHandler(EventHandler<NameChangedEventArgs> value) => nameChangedHandler = value;

    public void Save(Profile profile)
    {
        profile.General.Name = nameTextBox.Text;
        profile.General.Comment = commentTextBox.Text;
        // The color comes from colorDialog rather than colorPanel; Add and
        // OnChooseColorLinkClicked keep the two equal.
        profile.General.Color = colorDialog.Color;
        profile.General.ShowColor = showColorCheckBox.Checked;
        profile.General.PasswordManager.Password = PasswordManager.GetPasswordEncrypted(passwordTextBox.Text);
        profile.General.RetrySettings.Active = retryCheckBox.Checked;
        // The decimal-to-int casts drop any fraction; the designer sets both minimums to 1.
        profile.General.RetrySettings.MaxRetries = (int)maxRetriesNumericUpDown.Value;
        profile.General.RetrySettings.TimeSpanValue = (int)intervalNumericUpDown.Value;
        profile.General.RetrySettings.DateUnit =
            (RetrySettings.DateUnits)dateUnitComboBox.SelectedValue;
        profile.General.StopProcessingAfterApplying = stopProcessingCheckBox.Checked;
        profile.General.ExtractValuesOnlyOnce = extractValuesOnlyOnceCheckBox.Checked;
    }

    public void Add(Profile profile)
    {
        nameTextBox.Text = profile.General.Name;
        commentTextBox.Text = profile.General.Comment;
        colorPanel.BackColor = colorDialog.Color = profile.General.Color;
        showColorCheckBox.Checked = profile.General.ShowColor;
        passwordTextBox.Text = profile.General.PasswordManager.GetPasswordDecrypted();
        retryCheckBox.Checked = profile.General.RetrySettings.Active;
        // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so a
        // stored MaxRetries or TimeSpanValue below 1 fails here.
        maxRetriesNumericUpDown.Value = profile.General.RetrySettings.MaxRetries;
        intervalNumericUpDown.Value = profile.General.RetrySettings.TimeSpanValue;
        dateUnitComboBox.SelectedValue = profile.General.RetrySettings.DateUnit;
        stopProcessingCheckBox.Checked = profile.General.StopProcessingAfterApplying;
        extractValuesOnlyOnceCheckBox.Checked = profile.General.ExtractValuesOnlyOnce;

        // Cleared last, so that later edits to the name reach the handler.
        isLoading = false;
    }

    public void HideRetryOptions()
    {
        retryCheckBox.Visible = retryFlowLayoutPanel.Visible = extractValuesOnlyOnceCheckBox.Visible = extractValuesOnlyOnceHintLabel.Visible = false;
    }

    public bool Contains(Profile profile)
    {
        return true;
    }

    public string Translate(string text)
    {
        return text;
    }

    private void OnChooseColorLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        colorDialog.ShowDialog();
        // The panel is set to the dialog's Color whichever button closed the dialog.
        colorPanel.BackColor = colorDialog.Color;
    }

    private void OnNameTextChanged(object sender, EventArgs e)
    {
        if (isLoading)
        {
            return;
        }

        var handler = GetNameChangedHandler();

        var args = new NameChangedEventArgs();
        args.SetValue(nameTextBox.Text);
        // If no handler has been set, nothing is called.
        handler?.Invoke(this, args);
    }

    private void SetDataSources()
    {
        dateUnitComboBox.DisplayMember = "Description";
        dateUnitComboBox.ValueMember = "Key";

        // Builds one item per DateUnits value, in order of underlying value, with the enum value
        // as Key and its description text as the displayed text.
        dateUnitComboBox.DataSource = Enum.GetValues(typeof(RetrySettings.DateUnits))
            .Cast<RetrySettings.DateUnits>()
            .Select(unit => new DisplayItem<RetrySettings.DateUnits, string>(unit, RetrySettings.GetDescription(unit)))
            .ToList();
    }

    /// <summary>
    /// Carries the current text of the name box to the name-changed handler.
    /// </summary>
    public sealed class NameChangedEventArgs : EventArgs
    {
        private string value;

        public NameChangedEventArgs()
        {
        }

        public string GetValue()
        {
            return value;
        }

        public void SetValue(string newValue)
        {
            value = newValue;
        }
    }
}
