using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PDFShared;
using PDFShared.Classes._Profile;
using PDFShared.Classes._Service;

/// <summary>
/// Edits a profile's processing schedule: the list of time slots on the left, the selected slot
/// in a TimeSlotEditor on the right. The editor's clear button removes the selected slot.
/// </summary>
public sealed class ScheduleEditorForm : Form
{
    private readonly List<ProcessingTimeSlot> slots = new List<ProcessingTimeSlot>();
    private readonly ListBox slotList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
    private readonly TimeSlotEditor slotEditor = new TimeSlotEditor { Dock = DockStyle.Fill, Enabled = false };
    private readonly Button addButton = new Button { Dock = DockStyle.Bottom, Text = SharedGlobalStrings.NeuerZeitslot };
    private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
    private readonly Button cancelButton = new Button { Text = SharedGlobalStrings.Abbrechen, DialogResult = DialogResult.Cancel, AutoSize = true };
    private bool isSelecting;

    public ScheduleEditorForm()
    {
        Text = ProcessingScheduleValidator.GetEditWindowTitle();
        StartPosition = FormStartPosition.CenterParent;
        ShowInTaskbar = false;
        MinimizeBox = false;
        MaximizeBox = false;
        Size = new System.Drawing.Size(820, 520);

        var listPanel = new Panel { Dock = DockStyle.Left, Width = 260, Padding = new Padding(8) };
        listPanel.Controls.Add(slotList);
        listPanel.Controls.Add(addButton);
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(8) };
        buttons.Controls.Add(cancelButton);
        buttons.Controls.Add(okButton);
        Controls.Add(slotEditor);
        Controls.Add(listPanel);
        Controls.Add(buttons);
        AcceptButton = okButton;
        CancelButton = cancelButton;

        slotList.SelectedIndexChanged += SlotList_SelectedIndexChanged;
        addButton.Click += AddButton_Click;
        slotEditor.SettingsChanged = SlotEditor_SettingsChanged;
        slotEditor.ConfirmRequested = SlotEditor_ConfirmRequested;
    }

    /// <summary>
    /// The slots are copied in and out, so the caller's list changes only through the value it
    /// reads back after OK.
    /// </summary>
    public List<ProcessingTimeSlot> Schedule
    {
        get => slots.Select(slot => slot.Clone()).ToList();
        set
        {
            slots.Clear();
            slots.AddRange((value ?? new List<ProcessingTimeSlot>()).Select(slot => slot.Clone()));
            RefreshList(slots.Count > 0 ? 0 : -1);
        }
    }

    private void RefreshList(int selectedIndex)
    {
        isSelecting = true;
        slotList.Items.Clear();
        foreach (ProcessingTimeSlot slot in slots)
        {
            slotList.Items.Add(ProcessingScheduleValidator.GetSlotSummary(slot));
        }
        isSelecting = false;
        slotList.SelectedIndex = selectedIndex;
        if (selectedIndex < 0)
        {
            slotEditor.Enabled = false;
        }
    }

    private void SlotList_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (isSelecting || slotList.SelectedIndex < 0)
        {
            return;
        }
        slotEditor.Slot = slots[slotList.SelectedIndex];
        slotEditor.Enabled = true;
    }

    private void AddButton_Click(object sender, EventArgs e)
    {
        slots.Add(new ProcessingTimeSlot());
        RefreshList(slots.Count - 1);
    }

    /// <summary>
    /// Every change in the editor is written back to the selected slot at once, and its line in
    /// the list shows the new summary.
    /// </summary>
    private void SlotEditor_SettingsChanged(object sender, EventArgs e)
    {
        int index = slotList.SelectedIndex;
        if (index < 0)
        {
            return;
        }
        slots[index] = slotEditor.Slot;
        isSelecting = true;
        slotList.Items[index] = ProcessingScheduleValidator.GetSlotSummary(slots[index]);
        isSelecting = false;
    }

    private void SlotEditor_ConfirmRequested(object sender, EventArgs e)
    {
        int index = slotList.SelectedIndex;
        if (index < 0)
        {
            return;
        }
        slots.RemoveAt(index);
        RefreshList(Math.Min(index, slots.Count - 1));
    }
}
