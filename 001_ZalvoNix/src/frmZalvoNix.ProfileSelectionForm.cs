using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed partial class frmZalvoNix
{
    /// <summary>
    /// The window's chooser for the overdue profiles (its inactivity banner): the user either edits the
    /// selected profile or switches off the inactivity notification of the checked ones.
    /// </summary>
    private sealed class ProfileSelectionForm : Form
    {
        private readonly ListView hitList = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true, MultiSelect = false, HeaderStyle = ColumnHeaderStyle.None };
        private readonly Button editButton = new Button { AutoSize = true };
        private readonly Button notificationOffButton = new Button { AutoSize = true };
        private readonly Button cancelButton = new Button { AutoSize = true, DialogResult = DialogResult.Cancel };
        private Profile? chosenProfile;

        /// <param name="forceEditable">Whether the profiles may be edited (a central profile file may forbid it).</param>
        public ProfileSelectionForm(List<ProfileInactivityHit> hits, DateTime now, bool forceEditable)
        {
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Width = 420;
            Height = 300;

            hitList.Columns.Add(string.Empty, 280);
            hitList.Columns.Add(string.Empty, 80);
            // Each row: the profile's name and the days since its inactivity began.
            foreach (ProfileInactivityHit hit in hits)
                hitList.Items.Add(new ListViewItem(new[] { hit.Profile.General.Name, hit.DaysSince(now).ToString() }) { Tag = hit.Profile });

            editButton.Text = LocalizedStrings.EditMessageText();
            editButton.Enabled = forceEditable;
            editButton.Click += (sender, e) =>
            {
                chosenProfile = hitList.SelectedItems.Count > 0 ? (Profile)hitList.SelectedItems[0].Tag : null;
                if (chosenProfile != null)
                    DialogResult = DialogResult.OK;
            };
            notificationOffButton.Text = LocalizedStrings.DisabledText();
            notificationOffButton.Click += (sender, e) => DialogResult = DialogResult.OK;
            cancelButton.Text = LocalizedStrings.Cancel();
            CancelButton = cancelButton;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { cancelButton, notificationOffButton, editButton });
            Controls.Add(hitList);
            Controls.Add(buttons);
        }

        /// <summary>
        /// The profile to edit, or null when the notifications are to be switched off.
        /// </summary>
        public Profile? GetChosenProfile() => chosenProfile;

        /// <summary>
        /// The checked profiles, whose inactivity notification the caller switches off.
        /// </summary>
        public List<Profile> ProfilesToEnableNow() => chosenProfile != null
            ? new List<Profile>()
            : hitList.CheckedItems.Cast<ListViewItem>().Select(item => (Profile)item.Tag).ToList();
    }
}
