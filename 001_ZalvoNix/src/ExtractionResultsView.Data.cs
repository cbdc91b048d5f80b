/*
 * Fills the results grid for one example file at a time and handles the toolbar that moves between
 * files and display modes. ShowFile is the central path: it checks the index, strips every row
 * after the two kept at the top, records currentFileIndex, and reads the file with the current
 * rules. It then adds one AddResultRow block per result, or a single error row if reading fails.
 * The previous and next buttons, the file drop-down and the display-mode menu all end in ShowFile,
 * so the grid and currentFileIndex change together. selectedRuleLabel holds the shared selection:
 * cell clicks set it, ShowFile resets it, and the refresh button and a double-click pass its rule
 * with the current file path to the rule-selected handler.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;

partial class ExtractionResultsView : System.Windows.Forms.UserControl {
    /// <summary>
    /// Appends two grid rows per result: six cells (name, comment, source, types, verification,
    /// value) and a one-pixel separator. RowCount++ yields the old count as the new row index, so
    /// with RowCount 2 the data goes in row 2, the separator in row 3, and RowCount ends at 4.
    /// </summary>
    private void AddResultRow(DataExtractionResult result) {
        var rule = result.Rule;

        var row = layoutPanelData.RowCount++;
        var col = 0;

        // Only the name cell is clickable; its Tag holds the rule so that selection and
        // double-click can recover it later.
        layoutPanelData.Controls.Add(CreateClickableCell(CreateTextLabel(rule.General.Name, DockStyle.None)), col++, row);
        layoutPanelData.Controls.Add(CreateTextLabel(rule.General.Comment, DockStyle.None), col++, row);
        layoutPanelData.Controls.Add(CreateTextLabel(rule.General.DataDetermination.GetSourceDescription(rule.General.DataType.Type), DockStyle.None), col++, row);
        layoutPanelData.Controls.Add(CreateTextLabel(rule.General.DataType.GetTypesDescription(), DockStyle.None), col++, row);
        // Arguments are evaluated left to right, so GetVerificationText sets color through its out
        // parameter before WithForeColor reads it.
        layoutPanelData.Controls.Add(WithForeColor(CreateTextLabel(GetVerificationText(out var color), DockStyle.None), color), col++, row);
        // Only the value cell uses DockStyle.Fill, so it fills its cell while the others keep
        // their natural size.
        layoutPanelData.Controls.Add(CreateTextLabel(GetValueText(), DockStyle.Fill), col++, row);
        layoutPanelData.RowStyles.Add(new RowStyle { SizeType = SizeType.AutoSize });

        row = layoutPanelData.RowCount++;

        var n = new Panel {
            Height = 1,
            BackColor = Color.Gainsboro,
            Dock = DockStyle.Top
        };

        layoutPanelData.Controls.Add(n, 0, row);
        // Spanning all six columns makes the line run under the whole row.
        layoutPanelData.SetColumnSpan(n, 6);

        layoutPanelData.RowStyles.Add(new RowStyle { SizeType = SizeType.AutoSize });

        Label CreateTextLabel(string text, DockStyle dock) {
            return new Label {
                Height = lblComment.Height,
                Margin = new Padding(3, 0, 3, 0),
                Text = text,
                Dock = dock,
                AutoSize = true
            };
        }

        // An error message takes priority over any verification state. DarkRed is the default
        // colour, and only Verification == None turns it green. For other states, the failure
        // description follows the no-judgment prefix. For Incompatible it is joined by a comma
        // with no suffix; for every other state it is joined by a colon and followed by a
        // looked-up suffix.
        string GetVerificationText(out Color textColor) {
            var err = !string.IsNullOrEmpty(result.ErrorMessage);
            var verified = result.Verification == Verifier.Verifications.None;

            textColor = Color.DarkRed;

            if (err) {
                return ResourceStrings.Error();
            }

            if (verified) {
                textColor = Color.Green;
                return ResourceStrings.Verified();
            }

            if (result.Verification != Verifier.Verifications.Incompatible) {
                return ResourceStrings._NoJudgmentMade() + ": " + Verifier.GetVerificationFailureDescription(result.Verification) + ResourceStrings2.Lookup(-734809996);
            }

            return ResourceStrings._NoJudgmentMade() + ", " + Verifier.GetVerificationFailureDescription(result.Verification);
        }

        // A click only highlights the label. A double-click also highlights it, then sends the
        // label's rule and the current file path to the rule-selected handler, and stops there if
        // no handler is set.
        Label CreateClickableCell(Label label) {
            label.Tag = result.Rule;
            label.Click += (sender, e) => Highlight();
            label.DoubleClick += delegate {
                Highlight();

                var handler = GetRuleSelectedHandler();

                if (handler == null) {
                    return;
                }

                var args = new RuleSelectedEventArgs();
                args.SetRule((DataExtractionRule)label.Tag);
                args.SetFilePath(GetCurrentFilePath());
                handler.Invoke(this, args);
            };

            return label;

            // The old highlight is cleared first, so only one label shows selection colours at a
            // time.
            void Highlight() {
                ClearSelectionHighlight();

                selectedRuleLabel = label;
                selectedRuleLabel.ForeColor = SystemColors.HighlightText;
                selectedRuleLabel.BackColor = SystemColors.Highlight;
            }
        }

        void ClearSelectionHighlight() {
            // Turn off any previously selected rules.
            if (selectedRuleLabel != null) {
                selectedRuleLabel.ForeColor = SystemColors.ControlText;
                selectedRuleLabel.BackColor = SystemColors.Window;
            }
        }

        // An error message replaces the value when present, matching the Error shown in the
        // verification column.
        string GetValueText() {
            if (!string.IsNullOrEmpty(result.ErrorMessage))
                return result.ErrorMessage;

            return result.Value;
        }
    }

    /// <summary>
    /// An out-of-range index returns before anything changes, so the previous and next buttons
    /// leave the grid as it is at either end.
    /// </summary>
    private void ShowFile(int index) {
        if (!TryGetFilePath(index, out var filePath)) {
            return;
        }

        layoutPanelData.SuspendLayout();

        // Clear rows below the first two.
        for (var row = layoutPanelData.RowCount; row >= 2; row--) {
            // Each control found is removed and also disposed, because removing a control from the
            // panel does not dispose it.
            for (var col = 6; col >= 0; col--) {
                var ctl = layoutPanelData.GetControlFromPosition(col, row);
                if (ctl != null) {
                    layoutPanelData.Controls.Remove(ctl);
                    ctl.Dispose();
                }
            }
        }

        // Row styles are trimmed to the two kept rows, so the AutoSize styles added later line up
        // with the new rows.
        while (layoutPanelData.RowStyles.Count > 2) {
            layoutPanelData.RowStyles.RemoveAt(layoutPanelData.RowStyles.Count - 1);
        }

        layoutPanelData.RowCount = 2;

        // The previously selected label was disposed above, so the reference is dropped.
        selectedRuleLabel = null;

        currentFileIndex = index;
        // At index 0 the previous button is disabled, and at the last index the next button is.
        tsbGetFirstFile.Enabled = currentFileIndex > 0;
        tsbGetLastFile.Enabled = currentFileIndex < data.ExampleFiles.Count - 1;

        tsbSwitchToFile.Text = Path.GetFileName(filePath);

        // The reader is asked for every group member and to keep failed extractions, which
        // AddResultRow then shows with their error text.
        if (DataReader.TryGetDocumentData(new DataReaderConfig {Rules = data.ExtractionRules, Path = filePath, ReadFirstOfGroupOnly = false, AllowFailedExtractions = true}, out var extractionResults, out var dataReadMessage)) {
            // In show-changes mode the results stay in reader order; otherwise the reader regroups
            // and sorts them before display.
            if (!showChanges) {
                extractionResults = DataReader.GetExtractionResultsPerGroupSorted(extractionResults);
            }

            extractionResults.ForEach(extractionResult => AddResultRow(extractionResult));
        }
        else {
            // A read failure yields one full-width error row instead of result rows.
            var lblError = new Label {
                Height = lblComment.Height,
                ForeColor = Color.DarkRed,
                Margin = new Padding(3, 10, 3, 10),
                Text = ResourceStrings.Error() + " - " + dataReadMessage,
                Dock = DockStyle.Fill,
                AutoSize = true
            };

            var row = layoutPanelData.RowCount++;

            layoutPanelData.Controls.Add(lblError, 0, row);
            layoutPanelData.SetColumnSpan(lblError, 6);

            layoutPanelData.RowStyles.Add(new RowStyle { SizeType = SizeType.AutoSize });
        }

        layoutPanelData.ResumeLayout();
    }

    /// <summary>
    /// Valid indexes run from 0 to Count - 1; for an empty list every index fails and filePath
    /// stays empty.
    /// </summary>
    private bool TryGetFilePath(int index, out string filePath) {
        filePath = String.Empty;

        if (index < 0 || index > data.ExampleFiles.Count - 1) {
            return false;
        }

        filePath = data.ExampleFiles[index];
        return true;
    }

    private void FillFileDropDown() {
        tsbSwitchToFile.DropDownItems.Clear();

        // Each item's Tag stores its index, which the click handler casts back to choose the file.
        for (var i = 0; i < data.ExampleFiles.Count; i++) {
            var dropDownItem = tsbSwitchToFile.DropDownItems.Add(Path.GetFileName(data.ExampleFiles[i]));
            dropDownItem.Tag = i;
            dropDownItem.Click += (sender, e) => ShowFile((int)((ToolStripItem)sender).Tag);
        }
    }

    /// <summary>
    /// Moves to the previous file; at index 0, ShowFile(-1) does nothing.
    /// </summary>
    private void TsbGetFirstFile_Click(object sender, EventArgs e) {
        ShowFile(currentFileIndex - 1);
    }

    /// <summary>
    /// Moves to the next file; past the last file, ShowFile does nothing.
    /// </summary>
    private void TsbGetLastFile_Click(object sender, EventArgs e) {
        ShowFile(currentFileIndex + 1);
    }

    /// <summary>
    /// Sends the selected rule, or null when nothing is selected, together with the current file
    /// path to the rule-selected handler.
    /// </summary>
    private void TsbGridRequestRefresh_Click(object sender, EventArgs e) {
        var handler = GetRuleSelectedHandler();
        if (handler == null) {
            return;
        }

        var args = new RuleSelectedEventArgs();
        args.SetRule(selectedRuleLabel != null ? ((DataExtractionRule)selectedRuleLabel.Tag) : null);
        args.SetFilePath(GetCurrentFilePath());
        handler.Invoke(this, args);
    }

    /// <summary>
    /// Opens the file through the shell; if that throws, an error box is shown instead.
    /// </summary>
    private void TspOpenDocument_Click(object sender, EventArgs e) {
        if (TryGetFilePath(currentFileIndex, out var filePath)) {
            try {
                Process.Start(filePath);
            }
            catch {
                MessageBox.Show(ResourceStrings._FileOpenFailButtonPressedFromDataSettings(), ResourceStrings.Error(), MessageBoxButtons.OK);
            }
        }
    }

    private void TsmiShowChanges_Click(object sender, EventArgs e) {
        SelectDisplayMode(tsmiShowChanges);
    }

    private void TsmiShowAllExtractions_Click(object sender, EventArgs e) {
        SelectDisplayMode(tsmiShowAllExtractions);
    }

    /// <summary>
    /// Makes the split button mirror the chosen item, sets the mode flag, and redraws the current
    /// file so the new mode applies at once.
    /// </summary>
    private void SelectDisplayMode(ToolStripMenuItem menuItem) {
        tsbGridShowChangesOrAll.Text = menuItem.Text;
        tsbGridShowChangesOrAll.Image = menuItem == tsmiShowChanges ? ImageResources.GetBitmap62() : ImageResources.GetShowAllExtractionsBitmap();
        showChanges = menuItem == tsmiShowChanges;
        ShowFile(currentFileIndex);
    }

    private string GetCurrentFilePath() {
        // Returns an empty string when there are no files or no file has been shown yet (index
        // -1).
        return data.ExampleFiles.Any() && currentFileIndex != -1 ? data.ExampleFiles[currentFileIndex] : String.Empty;
    }

    /// <summary>
    /// Clicking the main part of the split button opens its menu, just as the arrow does.
    /// </summary>
    private void TsbGridShowChangesOrAll_ButtonClick(object sender, EventArgs e) {
        tsbGridShowChangesOrAll.ShowDropDown();
    }

    /// <summary>
    /// The toolbar uses flow layout, so a resize can rewrap items; the sort button margin is
    /// recomputed each time.
    /// </summary>
    private void ToolStrip_Resize(object sender, EventArgs e) {
        AdjustSortButtonMargin();
    }
}
