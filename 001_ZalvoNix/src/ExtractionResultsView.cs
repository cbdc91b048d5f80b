/*
 * Public surface of the results view: it holds the selected label and two handlers supplied by the
 * caller, and takes new data through SetData. SetData replaces the data, and when the first
 * example file exists it fills the file menu and shows file 0. It then sets the navigation buttons
 * from the file count. Each handler is a plain field assigned through its Set method, so a new
 * value replaces the old one. RuleSelectedEventArgs carries a rule and a file path to the
 * rule-selected handler.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;

public sealed partial class ExtractionResultsView : System.Windows.Forms.UserControl {
    /// <summary>
    /// Name cell currently highlighted; null when nothing is selected.
    /// </summary>
    private Label selectedRuleLabel;
    private EventHandler<RuleSelectedEventArgs> ruleSelectedHandler;
    private EventHandler refreshHandler;

    private IContainer components;

    public ExtractionResultsView() {
        InitializeComponent();
    }

    public EventHandler<RuleSelectedEventArgs> GetRuleSelectedHandler() {
        return ruleSelectedHandler;
    }

    public void SetRuleSelectedHandler(EventHandler<RuleSelectedEventArgs> value) {
        ruleSelectedHandler = value;
    }

    public EventHandler GetRefreshHandler() {
        return refreshHandler;
    }

    public void SetRefreshHandler(EventHandler value) {
        refreshHandler = value;
    }

    public sealed class RuleSelectedEventArgs : EventArgs {
        private DataExtractionRule rule;
        private string filePath;

        public RuleSelectedEventArgs() { }

        public DataExtractionRule GetRule() {
            return rule;
        }

        public void SetRule(DataExtractionRule value) {
            rule = value;
        }

        public string GetFilePath() {
            return filePath;
        }

        public void SetFilePath(string value) {
            filePath = value;
        }
    }

    private void ExtractionResultsView_Load(object sender, EventArgs e) {
        // Don't let a tiny scroll bar get in the way of the control below.
        var bottomScrollBarHeight = SystemInformation.HorizontalScrollBarHeight;
        layoutPanelData.Padding = new Padding(0, 0, 0, bottomScrollBarHeight);
    }

    public void SetData(Data newData) {
        data = newData;

        if (data.ExampleFiles.Any()) {
            // Only the first file's existence is checked. If it is missing, a message is shown and
            // no file is displayed, but the buttons below are still set.
            if (!File.Exists(data.ExampleFiles.First())) {
                MessageBox.Show(ResourceStrings._ExampleFilesDoNotExist() + Environment.NewLine + Environment.NewLine + data.ExampleFiles.First(), ResourceStrings.Results(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            else {
                FillFileDropDown();
                ShowFile(0);
            }
        }

        tsbGetFirstFile.Enabled = false;
        tsbGetLastFile.Enabled = data.ExampleFiles.Count > 1;
        tspOpenDocument.Enabled = data.ExampleFiles.Any();
    }

    public void HideApplyButton() {
        tsbGridRequestRefresh.Visible = false;
    }

    /// <summary>
    /// Starts from a base margin. While the refresh button shares a flow row with the location
    /// label (their tops within 5 pixels), the sort button's right margin grows one pixel at a time
    /// until the tops are 5 or more pixels apart.
    /// </summary>
    public void AdjustSortButtonMargin() {
        tsbGridShowChangesOrAll.Margin = new Padding(0, 1, 0, 6);

        if (tsbGridRequestRefresh.Visible && Math.Abs(tsbGridRequestRefresh.Bounds.Top - lblDataLocation.Bounds.Top) < 5) {
            while (Math.Abs(tsbGridRequestRefresh.Bounds.Top - lblDataLocation.Bounds.Top) < 5) {
                tsbGridShowChangesOrAll.Margin = new Padding(0, 1, tsbGridShowChangesOrAll.Margin.Right + 1, 6);
            }
        }
    }
}
