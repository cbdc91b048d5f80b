/*
 * Edits a profile's general settings: name, comment, color, color display, password and
 * stop-processing flag. ApplyProfile copies a profile's values into the controls, and ResetProfile
 * writes the control values back, storing the password encrypted. Edits to the name raise
 * NameChanged, but only after ApplyProfile has run once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PDFShared.Classes;
using ZalvoNix.Interfaces;

public sealed partial class ProfileGeneralSettingsControl : UserControl, IProfileProcessor {
    /// <summary>
    /// Starts true so the TextChanged raised when ApplyProfile fills nameBox is not reported. After
    /// the first ApplyProfile it stays false, so later loads do raise NameChanged.
    /// </summary>
    private bool isLoading = true;
    public ProfileGeneralSettingsControl() {
        InitializeComponent();
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Browsable(false)]
    public EventHandler<NameChangedEventArgs> NameChanged { get; set; }

    public void ResetProfile(Profile profile) {
        profile.General.Name = nameBox.Text;
        profile.General.Comment = commentBox.Text;
        // The saved color comes from the dialog, not the panel. ApplyProfile and the link handler
        // keep the panel matching it.
        profile.General.Color = colorDialog.Color;
        profile.General.ShowColor = showColorCheckBox.Checked;
        profile.General.PasswordManager.Password = PasswordManager.GetPasswordEncrypted(passwordBox.Text);
        profile.General.StopProcessingAfterApplying = stopProcessingCheckBox.Checked;
    }

    public void ApplyProfile(Profile profile) {
        nameBox.Text = profile.General.Name;
        commentBox.Text = profile.General.Comment;
        colorPanel.BackColor = colorDialog.Color = profile.General.Color;
        showColorCheckBox.Checked = profile.General.ShowColor;
        passwordBox.Text = profile.General.PasswordManager.GetPasswordDecrypted();
        stopProcessingCheckBox.Checked = profile.General.StopProcessingAfterApplying;
        isLoading = false;
    }

    /// <summary>
    /// Every profile is accepted.
    /// </summary>
    public bool IsProfileValid(Profile profile) => true;

    public string FormatLabel(string label) => label;

    private void ChooseColorLink_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e) {
        colorDialog.ShowDialog();
        colorPanel.BackColor = colorDialog.Color;
    }

    /// <summary>
    /// With no subscriber, the null-conditional Invoke does nothing.
    /// </summary>
    private void NameBox_TextChanged(object? sender, EventArgs e) {
        if(isLoading == false) {
            var args = new NameChangedEventArgs();
            args.SetName(nameBox.Text);
            NameChanged?.Invoke(this, args);
        }
    }

    #region Nested Types

    public sealed partial class NameChangedEventArgs : EventArgs {
        private string name;

        public NameChangedEventArgs() {
        }

        public string GetName() => name;

        public void SetName(string value) {
            name = value;
        }
    }

    #endregion
}
