/*
 * Shows a fixed dialog listing a profile's secondary subgroups, and optionally the profile itself,
 * as checkable rows that each carry an id. Callers fill it with LoadItems before showing it and
 * read the selection back with GetCheckedIds afterwards. OK is re-evaluated on every check change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed class SubgroupPickerForm : Form
{
    private IContainer components;
    private ListView listView;
    private ColumnHeader columnHeader;
    private FlowLayoutPanel buttonPanel;
    private Button cancelButton;
    private Button okButton;

    public SubgroupPickerForm()
    {
        InitializeComponent();
    }

    public List<Guid> GetCheckedIds()
    {
        // The cast relies on every row's Tag holding the Guid stored by LoadItems.
        return listView.CheckedItems.Cast<ListViewItem>().Select(item => (Guid)item.Tag).ToList();
    }

    public void LoadItems(Profile profile, List<Guid> excludedIds, bool includeCurrent)
    {
        listView.Items.Clear();

        // Clearing first keeps repeated calls from duplicating rows; excluded ids are dropped and
        // the rest sorted by display name.
        GetSubgroups(profile, includeCurrent).Where(entry => !excludedIds.Contains(entry.Item1)).OrderBy(entry => entry.Item2).ToList().ForEach(entry => { listView.Items.Add(entry.Item2).Tag = entry.Item1; });
    }

    private void ListView_ClientSizeChanged(object sender, EventArgs e)
    {
        // Leaving room for a vertical scroll bar keeps the single column from overflowing
        // horizontally.
        listView.Columns[0].Width = listView.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
    }

    private void ListView_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
        // OK stays disabled while nothing is checked.
        okButton.Enabled = listView.CheckedItems.Count > 0;
    }

    private List<(Guid, string)> GetSubgroups(Profile profile, bool includeCurrent)
    {
        // Pairs each subgroup's SecondaryId with its name.
        var subgroups = profile.FileGroup.SecondarySubgroups.Select(subgroup => (subgroup.Profile.General.SecondaryId, subgroup.Profile.General.Name)).ToList();

        if (includeCurrent)
            subgroups.Add((profile.General.SecondaryId, LocalizedStrings.dje_qHSWHUNVNZCUH2C6F6LP5YZBCFWKGWMGWZ459Q98ESASVHCGZANWS6RY6T2VVVPZK7K6UWMWL782HQ_ejd()));

        return subgroups;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(SubgroupPickerForm));
        listView = new System.Windows.Forms.ListView();
        columnHeader = new System.Windows.Forms.ColumnHeader();
        buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
        cancelButton = new System.Windows.Forms.Button();
        okButton = new System.Windows.Forms.Button();
        buttonPanel.SuspendLayout();
        SuspendLayout();
        // 
        // listView
        // 
        resources.ApplyResources(listView, StringTable.Get(25370188));
        listView.CheckBoxes = true;
        listView.Columns.AddRange(new[] { columnHeader });
        listView.FullRowSelect = true;
        listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        listView.Name = StringTable.Get(25370188);
        listView.UseCompatibleStateImageBehavior = false;
        listView.View = System.Windows.Forms.View.Details;
        listView.ItemChecked += ListView_ItemChecked;
        listView.ClientSizeChanged += ListView_ClientSizeChanged;
        // 
        // columnHeader
        // 
        resources.ApplyResources(columnHeader, StringTable.Get(25356234));
        // 
        // buttonPanel
        // 
        resources.ApplyResources(buttonPanel, StringTable.Get(25369011));
        buttonPanel.BackColor = System.Drawing.SystemColors.Control;
        buttonPanel.Controls.Add(cancelButton);
        buttonPanel.Controls.Add(okButton);
        buttonPanel.Name = StringTable.Get(25369011);
        // 
        // cancelButton
        // 
        resources.ApplyResources(cancelButton, StringTable.Get(25354319));
        cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        cancelButton.Name = StringTable.Get(25354319);
        cancelButton.UseVisualStyleBackColor = true;
        // 
        // okButton
        // 
        resources.ApplyResources(okButton, StringTable.Get(25356086));
        okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        okButton.Name = StringTable.Get(25356086);
        okButton.UseVisualStyleBackColor = true;
        // 
        // SubgroupPickerForm
        // 
        resources.ApplyResources(this, StringTable.Get(25354493));
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(listView);
        Controls.Add(buttonPanel);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringTable.Get(25370554);
        ShowIcon = false;
        ShowInTaskbar = false;
        buttonPanel.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
