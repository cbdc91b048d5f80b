/*
 * A modal dialog that lists folders with their tasks and asks the user whether to stop earlier or
 * continue. The constructor builds the designer layout and fills a one-column table with rows for
 * each folder: a bullet label, a bold task-count header, a list box and an optional footer. It
 * adds a "do not ask again" checkbox above the buttons only when some folder carries the
 * EarlierStopProfiles warning. Confirm shows the dialog and returns true only for the stop-earlier
 * button. On load, each list box is sized to eight items and the window height is fitted to the
 * content, capped by the screen's working area.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed class ProfileChoiceForm : Form
{
    /// <summary>
    /// Stays null unless AddDoNotAskAgainCheckBox finds an EarlierStopProfiles folder, so every
    /// reader must handle null.
    /// </summary>
    private CheckBox? doNotAskAgainCheckBox;

    private System.ComponentModel.IContainer components;

    private TableLayoutPanel mainLayout;

    private Label labelHeader;

    private TableLayoutPanel flowLayoutPanelLabels;

    private Label labelCalibratedBeforeCutoff;

    private TableLayoutPanel tableLayoutPanelButtons;

    private Button buttonStopEarlier;

    private Button buttonContinue;

    public ProfileChoiceForm(IReadOnlyList<FolderTaskSpec> folders)
    {
        InitializeComponent();
        Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        PopulateProfiles(folders ?? Array.Empty<FolderTaskSpec>());
        AddDoNotAskAgainCheckBox(folders ?? Array.Empty<FolderTaskSpec>());
    }

    /// <summary>
    /// Overload for callers that ignore the checkbox; the flag is read and discarded.
    /// </summary>
    public static bool Confirm(IWin32Window? owner, IReadOnlyList<FolderTaskSpec> folders)
    {
        bool doNotAskAgain;
        return Confirm(owner, folders, out doNotAskAgain);
    }

    /// <summary>
    /// The flag is read after ShowDialog returns but before the using block disposes the dialog,
    /// while the checkbox still holds its state.
    /// </summary>
    public static bool Confirm(IWin32Window? owner, IReadOnlyList<FolderTaskSpec> folders, out bool doNotAskAgain)
    {
        using var dialog = new ProfileChoiceForm(folders);
        var confirmed = dialog.ShowDialog(owner) == DialogResult.OK;
        doNotAskAgain = dialog.IsDoNotAskAgainChecked();
        return confirmed;
    }

    public CheckBox? GetDoNotAskAgainCheckBox()
    {
        return doNotAskAgainCheckBox;
    }

    private void SetDoNotAskAgainCheckBox(CheckBox checkBox)
    {
        doNotAskAgainCheckBox = checkBox;
    }

    /// <summary>
    /// A ticked box counts only when the user confirmed; cancelling with the box ticked returns
    /// false.
    /// </summary>
    public bool IsDoNotAskAgainChecked()
    {
        return DialogResult == DialogResult.OK &&
               (GetDoNotAskAgainCheckBox()?.Checked ?? false);
    }

    public IEnumerable<ListBox> GetTaskListBoxes()
    {
        return flowLayoutPanelLabels.Controls.OfType<ListBox>();
    }

    /// <summary>
    /// Headers are found by the Tag string that PopulateProfiles sets, so the two strings must
    /// match.
    /// </summary>
    public IEnumerable<Label> GetGroupHeaderLabels()
    {
        return flowLayoutPanelLabels.Controls
            .OfType<Label>()
            .Where(label => Equals(label.Tag, "ProfileGroupHeader"));
    }

    /// <summary>
    /// RowCount is reset to 0 because AddRow appends at index RowCount. The designer leaves
    /// RowCount at 1, which would otherwise leave an empty first row.
    /// </summary>
    private void PopulateProfiles(IReadOnlyList<FolderTaskSpec> folders)
    {
        flowLayoutPanelLabels.SuspendLayout();
        flowLayoutPanelLabels.Controls.Clear();
        flowLayoutPanelLabels.RowStyles.Clear();
        flowLayoutPanelLabels.RowCount = 0;

        foreach (var folder in folders)
        {
            if (folder == null)
                continue;

            // A folder with no tasks gets one row holding its path. Otherwise it gets a title row,
            // a count header, a list box and, if present, a footer. For example, three tasks and a
            // footer make four rows.
            if (folder.GetTasks() == null ||
                folder.GetTasks().Count == 0)
            {
                AddLabel(
                    "•  " + folder.GetFolderPath(),
                    new Padding(3, 3, 3, 9));
                continue;
            }

            AddLabel(
                "•  " + folder.GetTitle(),
                new Padding(3, 3, 3, 3));

            var header = AddLabel(
                string.Format(LocalizedStrings.GetTaskCountFormat(), folder.GetTasks().Count),
                new Padding(18, 3, 3, 0));
            header.Font = new Font(Font, FontStyle.Bold);
            header.Tag = "ProfileGroupHeader";

            var taskList = new ListBox
            {
                IntegralHeight = false,
                SelectionMode = SelectionMode.None,
                Dock = DockStyle.Fill,
                Margin = new Padding(18, 0, 3, 3),
                TabStop = false,
                Height = 126
            };

            // Tasks are stored as plain objects, so the list box shows each one's ToString text.
            taskList.Items.AddRange(folder.GetTasks().Cast<object>().ToArray());
            AddRow(taskList);

            if (!string.IsNullOrEmpty(folder.GetFooter()))
            {
                AddLabel(
                    folder.GetFooter(),
                    new Padding(18, 3, 3, 9));
            }
        }

        flowLayoutPanelLabels.ResumeLayout(performLayout: true);
    }

    private void AddDoNotAskAgainCheckBox(IReadOnlyList<FolderTaskSpec> folders)
    {
        // A null folder fails the comparison, so it never triggers the checkbox.
        if (!folders.Any(folder => folder?.GetWarningCode() == ProfileWarningCode.EarlierStopProfiles))
            return;

        mainLayout.SuspendLayout();

        var buttonsRow = mainLayout.GetRow(tableLayoutPanelButtons);

        // Shifts every control at or below the buttons row down by one. For example, buttons at
        // row 3 move to row 4, and the checkbox takes row 3.
        foreach (Control control in mainLayout.Controls.Cast<Control>().ToList())
        {
            if (mainLayout.GetRow(control) >= buttonsRow)
            {
                mainLayout.SetRow(control, mainLayout.GetRow(control) + 1);
            }
        }

        mainLayout.RowCount++;
        // The style is inserted at the same index so the row styles stay aligned with the shifted
        // rows.
        mainLayout.RowStyles.Insert(buttonsRow, new RowStyle(SizeType.AutoSize));

        // The left and right margins copy the note label above, so the checkbox lines up with its
        // text.
        var checkBox = new CheckBox
        {
            Name = "noAskAgainCheckBox",
            AutoSize = true,
            Text = LocalizedStrings.GetDoNotAskAgainText(),
            Margin = new Padding(labelCalibratedBeforeCutoff.Margin.Left, 0, labelCalibratedBeforeCutoff.Margin.Right, labelCalibratedBeforeCutoff.Margin.Bottom + 3)
        };

        SetDoNotAskAgainCheckBox(checkBox);
        mainLayout.Controls.Add(GetDoNotAskAgainCheckBox(), 0, buttonsRow);

        mainLayout.ResumeLayout(performLayout: true);
    }

    private Label AddLabel(string? text, Padding margin)
    {
        var l = new Label
        {
            AutoSize = true,
            Dock = DockStyle.Fill,
            Margin = margin,
            Text = text ?? string.Empty
        };

        AddRow(l);
        return l;
    }

    /// <summary>
    /// Relies on RowCount always equalling the number of rows already used.
    /// </summary>
    private void AddRow(Control control)
    {
        var row = flowLayoutPanelLabels.RowCount;
        flowLayoutPanelLabels.RowCount = row + 1;
        flowLayoutPanelLabels.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        flowLayoutPanelLabels.Controls.Add(control, 0, row);
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        foreach (var listBox in GetTaskListBoxes())
        {
            // Eight visible items plus a top and bottom 3D border. With ItemHeight 15 and a border
            // height of 2, the height is 120 + 4 = 124.
            listBox.Height = 8 * listBox.ItemHeight + 2 * SystemInformation.Border3DSize.Height;
        }

        // Runs after the list heights are set, so the preferred size includes them.
        FitToContent();
    }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        // Focus starts on the continue button, so Enter cancels rather than confirms.
        buttonContinue.Focus();
    }

    private void FitToContent()
    {
        mainLayout.PerformLayout();
        // A height of 0 leaves the height free, so layout returns the height the content needs at
        // the current width.
        var preferred = mainLayout.GetPreferredSize(new Size(ClientSize.Width, 0));

        if (preferred.Height <= 0)
            return;

        // The cap is at least 200. With a 1040-pixel-high working area it is 920.
        var maxHeight = Math.Max(200, WindowLayoutHelper.GetWorkingAreaOf(this).Height - 120);

        if (preferred.Height > maxHeight)
        {
            // When the content is cut to the cap, scrolling reaches the rest.
            AutoScroll = true;
            preferred.Height = maxHeight;
        }

        ClientSize = new Size(ClientSize.Width, preferred.Height);
    }

    private void ButtonStopEarlier_Click(object? sender, EventArgs e)
    {
        // This is the only place that sets OK.
        DialogResult = DialogResult.OK;
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Builds four rows: header, task table, note label and buttons. Continue is the CancelButton,
    /// so Escape also yields Cancel.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileChoiceForm));
        mainLayout = new TableLayoutPanel();
        labelHeader = new Label();
        flowLayoutPanelLabels = new TableLayoutPanel();
        labelCalibratedBeforeCutoff = new Label();
        tableLayoutPanelButtons = new TableLayoutPanel();
        buttonStopEarlier = new Button();
        buttonContinue = new Button();
        mainLayout.SuspendLayout();
        tableLayoutPanelButtons.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        mainLayout.AutoSize = true;
        mainLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        mainLayout.ColumnCount = 1;
        mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        mainLayout.Controls.Add(labelHeader, 0, 0);
        mainLayout.Controls.Add(flowLayoutPanelLabels, 0, 1);
        mainLayout.Controls.Add(labelCalibratedBeforeCutoff, 0, 2);
        mainLayout.Controls.Add(tableLayoutPanelButtons, 0, 3);
        mainLayout.Dock = DockStyle.Top;
        mainLayout.Name = "tableLayoutPanel";
        mainLayout.Padding = new Padding(12, 12, 12, 9);
        mainLayout.RowCount = 4;
        mainLayout.RowStyles.Add(new RowStyle());
        mainLayout.RowStyles.Add(new RowStyle());
        mainLayout.RowStyles.Add(new RowStyle());
        mainLayout.RowStyles.Add(new RowStyle());
        // 
        // labelHeader
        // 
        resources.ApplyResources(labelHeader, "labelHeader");
        labelHeader.AutoSize = true;
        labelHeader.Dock = DockStyle.Fill;
        labelHeader.Margin = new Padding(3, 3, 3, 9);
        labelHeader.Name = "labelHeader";
        // 
        // flowLayoutPanelLabels
        // 
        flowLayoutPanelLabels.AutoSize = true;
        flowLayoutPanelLabels.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        flowLayoutPanelLabels.ColumnCount = 1;
        flowLayoutPanelLabels.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        flowLayoutPanelLabels.Dock = DockStyle.Fill;
        flowLayoutPanelLabels.Margin = new Padding(0);
        flowLayoutPanelLabels.Name = "flowLayoutPanelLabels";
        flowLayoutPanelLabels.RowCount = 1;
        flowLayoutPanelLabels.RowStyles.Add(new RowStyle());
        // 
        // labelCalibratedBeforeCutoff
        // 
        resources.ApplyResources(labelCalibratedBeforeCutoff, "labelCalibratedBeforeCutoff");
        labelCalibratedBeforeCutoff.AutoSize = true;
        labelCalibratedBeforeCutoff.Dock = DockStyle.Fill;
        labelCalibratedBeforeCutoff.Margin = new Padding(3, 9, 3, 3);
        labelCalibratedBeforeCutoff.Name = "labelCalibratedBeforeCutoff";
        // 
        // tableLayoutPanelButtons
        // 
        tableLayoutPanelButtons.AutoSize = true;
        tableLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        tableLayoutPanelButtons.ColumnCount = 3;
        tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
        tableLayoutPanelButtons.Controls.Add(buttonStopEarlier, 1, 0);
        tableLayoutPanelButtons.Controls.Add(buttonContinue, 2, 0);
        tableLayoutPanelButtons.Dock = DockStyle.Fill;
        tableLayoutPanelButtons.Margin = new Padding(0, 6, 0, 0);
        tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
        tableLayoutPanelButtons.RowCount = 1;
        tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
        // 
        // buttonStopEarlier
        // 
        resources.ApplyResources(buttonStopEarlier, "buttonStopEarlier");
        buttonStopEarlier.AutoSize = true;
        buttonStopEarlier.Margin = new Padding(3, 3, 3, 3);
        buttonStopEarlier.MinimumSize = new Size(100, 30);
        buttonStopEarlier.Name = "buttonStopEarlier";
        buttonStopEarlier.Padding = new Padding(8, 0, 8, 0);
        buttonStopEarlier.UseVisualStyleBackColor = true;
        buttonStopEarlier.Click += ButtonStopEarlier_Click;
        // 
        // buttonContinue
        // 
        resources.ApplyResources(buttonContinue, "buttonContinue");
        buttonContinue.AutoSize = true;
        buttonContinue.DialogResult = DialogResult.Cancel;
        buttonContinue.Margin = new Padding(3, 3, 3, 3);
        buttonContinue.MinimumSize = new Size(100, 30);
        buttonContinue.Name = "buttonContinue";
        buttonContinue.Padding = new Padding(8, 0, 8, 0);
        buttonContinue.UseVisualStyleBackColor = true;
        // 
        // StopEarlierConfirmationDialog
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonContinue;
        ClientSize = new Size(640, 400);
        Controls.Add(mainLayout);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "StopEarlierConfirmationDialog";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        tableLayoutPanelButtons.ResumeLayout(false);
        tableLayoutPanelButtons.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
