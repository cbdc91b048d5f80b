/*
 * Shows a table row for each extraction result produced by running the rule set of a Data object
 * against one selected example file. A toolstrip steps through the example files, switches between
 * all results and per-group results, and opens the file. UpdateOverview stores the Data and loads
 * index 0. Every later change of file or grouping goes through OnSelectedExampleFileChanged, which
 * clears the rows below the header, re-reads the document and rebuilds the rows with AddRow.
 * _selectedExampleFileIndex drives navigation and the paths passed out, and the Tag of
 * _selectedLabel supplies the rule reported through OnDoubleClicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._File;
using Control = System.Windows.Forms.Control;
using Label = System.Windows.Forms.Label;
using Panel = System.Windows.Forms.Panel;

namespace ZalvoNix.UserControls._Rule._Other
{
	public class ucRuleOverview : UserControl
	{
		/// <summary>
		/// Carries the rule of the chosen name label and the current example path. The rule is null
		/// from the edit button when nothing is selected, and the path is empty when no file is
		/// selected.
		/// </summary>
		public class DoubleClickedEventArgs : EventArgs
		{
			public DataExtractionRule SelectedRule { get; set; }
			public string SelectedExamplePath { get; set; }
		}

		[Browsable(false)]
		public EventHandler<DoubleClickedEventArgs> OnDoubleClicked { get; set; }

		[Browsable(false)]
		public EventHandler OnOpenEditorClicked { get; set; }

		/// <summary>
		/// The name label that is currently highlighted; it is reset to null whenever the rows are
		/// rebuilt, because its control is removed.
		/// </summary>
		private Label _selectedLabel;
		private Data _data = new Data();
		/// <summary>
		/// -1 means no example file has been loaded yet; it is updated only after an index passes
		/// the range check.
		/// </summary>
		private int _selectedExampleFileIndex = -1;
		/// <summary>
		/// True lists every extraction result; false lists the per-group results from
		/// DataReader.GetExtractionResultsPerGroupSorted.
		/// </summary>
		private bool _showAllRules = true;

		private IContainer components;
		private TableLayoutPanel tpnlMain;
		private Label lblResult;
		private Label lblVerification;
		private Label lblSource;
		private Label lblName;
		private Label lblComment;
		private ToolStripEx toolStrip1;
		private ToolStripButton btnEditRules;
		private ToolStripLabel lblExampleFile;
		private ToolStripButton btnPrevExamplePath;
		private ToolStripDropDownButton dbtnExamplePaths;
		private ToolStripButton btnNextExamplePath;
		private ToolStripButton btnOpenFile;
		private Label lblDataType;
		private ToolStripSplitButton sbtnGrouping;
		private ToolStripMenuItem miShowAllRules;
		private ToolStripMenuItem miShowGroupedRules;
		private ToolStripPanel BottomToolStripPanel;
		private ToolStripPanel TopToolStripPanel;
		private ToolStripPanel RightToolStripPanel;
		private ToolStripPanel LeftToolStripPanel;
		private ToolStripContentPanel ContentPanel;

		public ucRuleOverview()
		{
			InitializeComponent();
		}

		private void ucRuleOverview_Load(object sender, EventArgs e)
		{
			// Reserves bottom padding equal to the system's horizontal scroll bar height.
			var barHeight = SystemInformation.HorizontalScrollBarHeight;
			tpnlMain.Padding = new Padding(0, 0, 0, barHeight);
		}

		public void UpdateOverview(Data data)
		{
			_data = data;

			// Only the first example file is checked for existence. If it is missing, a notice is
			// shown and the drop-down and table are left as they were.
			if (_data.ExampleFiles.Any())
			{
				if (!File.Exists(_data.ExampleFiles.First()))
				{
					MessageBox.Show(
						GlobalStrings.BeispieldateiExistiertNichtMehr + Environment.NewLine + Environment.NewLine +
						_data.ExampleFiles.First(),
						GlobalStrings.Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					FillExampleFileList();
					OnSelectedExampleFileChanged(0);
				}
			}

			// These are set after index 0 is loaded: Prev is off, Next needs a second file, and
			// Open needs any file. For example, three files give Prev off, Next on and Open on.
			btnPrevExamplePath.Enabled = false;
			btnNextExamplePath.Enabled = _data.ExampleFiles.Count > 1;
			btnOpenFile.Enabled = _data.ExampleFiles.Any();
		}

		public void HideEditButton()
		{
			btnEditRules.Visible = false;
		}

		public void UpdateToolStrip()
		{
			// The right margin is reset first, so each call starts from the base layout.
			sbtnGrouping.Margin = new Padding(0, 1, 0, 6);

			// Under flow layout, this grows the right margin of sbtnGrouping by one pixel per pass
			// while btnEditRules and lblExampleFile have tops within 5 pixels of each other. It
			// stops once they sit on different rows, and it is skipped when the edit button is
			// hidden.
			if (btnEditRules.Visible)
				while (Math.Abs(btnEditRules.Bounds.Top - lblExampleFile.Bounds.Top) < 5)
					sbtnGrouping.Margin = new Padding(0, 1, sbtnGrouping.Margin.Right + 1, 6);
		}

		private void AddRow(DataExtractionResult extractionResult)
		{
			DataExtractionRule rule = extractionResult.Rule;

			// RowCount++ returns the old count, which is the zero-based index of the new row.
			int row = tpnlMain.RowCount++;
			int col = 0;

			Label GetLabel(string text, DockStyle dockStyle)
			{
				return new Label
				{
					Height = lblName.Height,
					Margin = new Padding(3, 0, 3, 0),
					Text = text,
					Dock = dockStyle,
					AutoSize = true
				};
			}

			// A non-empty ErrorMessage wins and is shown as an error in dark red. A Verification
			// of None counts as success and is shown in green. Any other value shows the failure
			// text with the verifier's description.
			string GetVerificationText(out Color foreColor)
			{
				bool verificationFailed = !string.IsNullOrEmpty(extractionResult.ErrorMessage);
				bool hasError = (extractionResult.Verification == Verifier.Verifications.None);

				foreColor = Color.DarkRed;
				if (verificationFailed) return GlobalStrings.Fehler;
				if (hasError)
				{
					foreColor = Color.Green;
					return GlobalStrings.ÜberprüfungErfolgreich;
				}

				// Only when Verification equals exactly this four-flag combination is the
				// description appended without parentheses; every other failure value gets it in
				// parentheses.
				return extractionResult.Verification == (Verifier.Verifications.NoRuleForFile |
				                                         Verifier.Verifications.ExtractedTextIsEmpty |
				                                         Verifier.Verifications.DataSetHasNoTariff |
				                                         Verifier.Verifications.SeriesNumberNotFound)
					? GlobalStrings.ÜberprüfungFehlgeschlagen + " " +
					  Verifier.GetVerificationFailureDescription(extractionResult.Verification)
					: GlobalStrings.ÜberprüfungFehlgeschlagen + " (" +
					  Verifier.GetVerificationFailureDescription(extractionResult.Verification) + ")";
			}

			// Only the name label is made selectable. Its Tag holds the rule that is read back on
			// double-click and by the edit button.
			Label GetSelectable(Label lbl)
			{
				lbl.Tag = extractionResult.Rule;
				lbl.Click += (se, ea) => { RaiseSelected(); };
				lbl.DoubleClick += (se, ea) =>
				{
					RaiseSelected();
					OnDoubleClicked?.Invoke(this,
					                        new DoubleClickedEventArgs
					                        {
						                        SelectedRule = (DataExtractionRule) lbl.Tag,
						                        SelectedExamplePath = GetSelectedExampleFilePath()
					                        });
				};

				// Restores the previous label's colors before highlighting this one, so at most
				// one label is highlighted.
				void RaiseSelected()
				{
					if (_selectedLabel != null)
					{
						_selectedLabel.ForeColor = SystemColors.ControlText;
						_selectedLabel.BackColor = SystemColors.Window;
					}

					_selectedLabel = lbl;
					_selectedLabel.ForeColor = SystemColors.HighlightText;
					_selectedLabel.BackColor = SystemColors.Highlight;
				}

				return lbl;
			}

			string GetText()
			{
				// A failed extraction shows its error message in the result column instead of the
				// value.
				return !string.IsNullOrEmpty(extractionResult.ErrorMessage)
					? extractionResult.ErrorMessage
					: extractionResult.Value;
			}

			Label GetColorized(Label lbl, Color foreColor)
			{
				lbl.ForeColor = foreColor;
				return lbl;
			}

			// Columns 0 to 5 hold name, comment, source, data type, verification and result; only
			// the result label fills its cell.
			tpnlMain.Controls.Add(GetSelectable(GetLabel(rule.General.Name, DockStyle.None)), col++, row);
			tpnlMain.Controls.Add(GetLabel(rule.General.Comment, DockStyle.None), col++, row);
			tpnlMain.Controls.Add(
			                      GetLabel(rule.General.DataDetermination.GetSourceDescription(rule.General.DataType.Type), DockStyle.None),
			                      col++, row);
			tpnlMain.Controls.Add(GetLabel(rule.General.DataType.GetTypesDescription(), DockStyle.None), col++, row);
			tpnlMain.Controls.Add(GetColorized(GetLabel(GetVerificationText(out var foreColor), DockStyle.None), foreColor),
			                      col++, row);
			tpnlMain.Controls.Add(GetLabel(GetText(), DockStyle.Fill), col++, row);

			tpnlMain.RowStyles.Add(new RowStyle {SizeType = SizeType.AutoSize});

			// The separator starts in column 0 and spans the six columns of the row above.
			row = tpnlMain.RowCount++;
			Panel hr = new Panel {Height = 1, BackColor = Color.Gainsboro, Dock = DockStyle.Top};
			tpnlMain.Controls.Add(hr, 0, row);
			tpnlMain.SetColumnSpan(hr, 6);

			tpnlMain.RowStyles.Add(new RowStyle {SizeType = SizeType.AutoSize});
		}

		private void OnSelectedExampleFileChanged(int selectedExampleFileIndex)
		{
			// An out-of-range index, such as -1 from Prev on the first file, returns without
			// clearing or changing anything.
			if (!TryGetSelectedExamplePath(selectedExampleFileIndex, out string filePath)) return;

			// Daten löschen
			tpnlMain.SuspendLayout();
			// Removes every control from row 2 onward, keeping rows 0 and 1, which hold the header
			// labels.
			for (int rowIndex = tpnlMain.RowCount; rowIndex >= 2; rowIndex--)
				for (int colIndex = 6; colIndex >= 0; colIndex--)
				{
					Control control = tpnlMain.GetControlFromPosition(colIndex, rowIndex);
					if (control != null)
						tpnlMain.Controls.Remove(control);
				}

			// Row styles are trimmed to the same two rows, so the styles added by AddRow do not
			// pile up.
			while (tpnlMain.RowStyles.Count > 2)
				tpnlMain.RowStyles.RemoveAt(tpnlMain.RowStyles.Count - 1);

			tpnlMain.RowCount = 2;
			_selectedLabel = null;


			// The navigation buttons follow the new index: with 3 files, index 0 gives Prev off
			// and Next on, and index 2 gives Prev on and Next off.
			_selectedExampleFileIndex = selectedExampleFileIndex;
			btnPrevExamplePath.Enabled = _selectedExampleFileIndex > 0;
			btnNextExamplePath.Enabled = _selectedExampleFileIndex < _data.ExampleFiles.Count - 1;
			dbtnExamplePaths.Text = Path.GetFileName(filePath);

			// Registers the data's password manager with the shared provider before each read.
			if (_data.PasswordManager != null)
				PDFPasswordProvider.Instance.AddProfilePasswordManager(_data.PasswordManager);
			// The selected file is read against the full rule set on every file or grouping
			// change; nothing is cached in between.
			DataReaderConfig details = new DataReaderConfig
			                           {
				                           Rules = _data.ExtractionRules,
				                           Path = filePath,
				                           ReadFirstOfGroupOnly = false,
				                           AllowFailedExtractions = true
			                           };

			if (DataReader.TryGetDocumentData(details, out var extractions, out string error))
			{
				// In grouped mode, the results are replaced by the per-group sorted list before
				// the rows are built.
				if (!_showAllRules)
					extractions = DataReader.GetExtractionResultsPerGroupSorted(extractions);

				extractions.ForEach(r => AddRow(r));
			}
			else
			{
				// When the document cannot be read, a single dark red row spanning all six columns
				// shows the error instead of results.
				Label lbl = new Label
				            {
					            Height = lblName.Height,
					            ForeColor = Color.DarkRed,
					            Margin = new Padding(3, 10, 3, 10),
					            Text = GlobalStrings.Fehler + ": " + error,
					            Dock = DockStyle.Fill,
					            AutoSize = true
				            };
				int row = tpnlMain.RowCount++;
				tpnlMain.Controls.Add(lbl, 0, row);
				tpnlMain.SetColumnSpan(lbl, 6);
				tpnlMain.RowStyles.Add(new RowStyle {SizeType = SizeType.AutoSize});
			}

			// Pairs with the SuspendLayout above, so the table lays out once after all rows are in
			// place.
			tpnlMain.ResumeLayout();
		}

		private bool TryGetSelectedExamplePath(int selectedExampleFileIndex, out string path)
		{
			path = "";
			// Valid indexes run from 0 to Count - 1. Outside that range, path stays empty and
			// false is returned; with 3 files, index 3 fails.
			if (selectedExampleFileIndex < 0 || selectedExampleFileIndex > _data.ExampleFiles.Count - 1) return false;

			path = _data.ExampleFiles[selectedExampleFileIndex];

			return true;
		}

		private void FillExampleFileList()
		{
			dbtnExamplePaths.DropDownItems.Clear();
			for (int i = 0; i < _data.ExampleFiles.Count; i++)
			{
				ToolStripItem tsi = dbtnExamplePaths.DropDownItems.Add(Path.GetFileName(_data.ExampleFiles[i]));
				// The item's Tag stores its index, which its click handler passes to
				// OnSelectedExampleFileChanged.
				tsi.Tag = i;
				tsi.Click += (s, e) => { OnSelectedExampleFileChanged((int) (s as ToolStripItem).Tag); };
			}
		}

		private void btnPrevExamplePath_Click(object sender, EventArgs e)
		{
			// Steps back one file; the range check in OnSelectedExampleFileChanged ignores a move
			// before the first file.
			OnSelectedExampleFileChanged(_selectedExampleFileIndex - 1);
		}

		private void btnNextExamplePath_Click(object sender, EventArgs e)
		{
			// Steps forward one file; the range check ignores a move past the last file.
			OnSelectedExampleFileChanged(_selectedExampleFileIndex + 1);
		}

		private void btnEditRules_Click(object sender, EventArgs e)
		{
			// Raises OnDoubleClicked just as a double-click on a name label does; SelectedRule is
			// null when no label is selected.
			OnDoubleClicked?.Invoke(this,
			                        new DoubleClickedEventArgs
			                        {
				                        SelectedRule = (DataExtractionRule) _selectedLabel?.Tag,
				                        SelectedExamplePath = GetSelectedExampleFilePath()
			                        });
		}

		private void btnOpenFile_Click(object sender, EventArgs e)
		{
			// Does nothing when no valid file is selected. Process.Start opens the path with its
			// associated program, and any exception is reported in a message box.
			if (!TryGetSelectedExamplePath(_selectedExampleFileIndex, out string filePath)) return;

			try
			{
				System.Diagnostics.Process.Start(filePath);
			}
			catch
			{
				MessageBox.Show(GlobalStrings.FehlerBeimÖffnenDerAusgewähltenDatei, GlobalStrings.Fehler,
				                MessageBoxButtons.OK);
			}
		}

		private void miShowAllRules_Click(object sender, EventArgs e)
		{
			UpdateSbtnGrouping(miShowAllRules);
		}

		private void miShowGroupedRules_Click(object sender, EventArgs e)
		{
			UpdateSbtnGrouping(miShowGroupedRules);
		}

		/// <summary>
		/// Switches the mode flag and the split button's text and image, then rebuilds the table
		/// for the current file; with no file selected, the rebuild returns early.
		/// </summary>
		private void UpdateSbtnGrouping(ToolStripMenuItem mi)
		{
			sbtnGrouping.Text = mi.Text;
			sbtnGrouping.Image = mi == miShowAllRules
				? Properties.Resources.tree_add
				: Properties.Resources.tree;
			_showAllRules = mi == miShowAllRules;

			OnSelectedExampleFileChanged(_selectedExampleFileIndex);
		}

		private string GetSelectedExampleFilePath()
		{
			// Returns an empty string when there are no example files or none has been selected
			// yet.
			if (!_data.ExampleFiles.Any() || _selectedExampleFileIndex == -1) return "";

			return _data.ExampleFiles[_selectedExampleFileIndex];
		}

		private void sbtnGrouping_ButtonClick(object sender, EventArgs e)
		{
			// Clicking the button part also opens the drop-down, so a mode is always chosen from
			// the menu.
			sbtnGrouping.ShowDropDown();
		}

		private void toolStrip1_Resize(object sender, EventArgs e)
		{
			// Re-runs the row-break adjustment whenever the strip resizes, since flow layout may
			// rewrap its items.
			UpdateToolStrip();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ucRuleOverview));
			tpnlMain = new TableLayoutPanel();
			lblDataType = new Label();
			lblComment = new Label();
			lblVerification = new Label();
			lblSource = new Label();
			lblName = new Label();
			lblResult = new Label();
			toolStrip1 = new ToolStripEx();
			btnEditRules = new ToolStripButton();
			sbtnGrouping = new ToolStripSplitButton();
			miShowAllRules = new ToolStripMenuItem();
			miShowGroupedRules = new ToolStripMenuItem();
			lblExampleFile = new ToolStripLabel();
			btnPrevExamplePath = new ToolStripButton();
			dbtnExamplePaths = new ToolStripDropDownButton();
			btnNextExamplePath = new ToolStripButton();
			btnOpenFile = new ToolStripButton();
			BottomToolStripPanel = new ToolStripPanel();
			TopToolStripPanel = new ToolStripPanel();
			RightToolStripPanel = new ToolStripPanel();
			LeftToolStripPanel = new ToolStripPanel();
			ContentPanel = new ToolStripContentPanel();
			tpnlMain.SuspendLayout();
			toolStrip1.SuspendLayout();
			SuspendLayout();
			//
			// tpnlMain
			//
			resources.ApplyResources(tpnlMain, "tpnlMain");
			tpnlMain.Controls.Add(lblDataType, 3, 1);
			tpnlMain.Controls.Add(lblComment, 1, 1);
			tpnlMain.Controls.Add(lblVerification, 4, 1);
			tpnlMain.Controls.Add(lblSource, 2, 1);
			tpnlMain.Controls.Add(lblName, 0, 1);
			tpnlMain.Controls.Add(lblResult, 5, 1);
			tpnlMain.Name = "tpnlMain";
			//
			// lblDataType
			//
			resources.ApplyResources(lblDataType, "lblDataType");
			lblDataType.BackColor = Color.Gainsboro;
			lblDataType.Name = "lblDataType";
			//
			// lblComment
			//
			resources.ApplyResources(lblComment, "lblComment");
			lblComment.BackColor = Color.Gainsboro;
			lblComment.Name = "lblComment";
			//
			// lblVerification
			//
			resources.ApplyResources(lblVerification, "lblVerification");
			lblVerification.BackColor = Color.Gainsboro;
			lblVerification.Name = "lblVerification";
			//
			// lblSource
			//
			resources.ApplyResources(lblSource, "lblSource");
			lblSource.BackColor = Color.Gainsboro;
			lblSource.Name = "lblSource";
			//
			// lblName
			//
			resources.ApplyResources(lblName, "lblName");
			lblName.BackColor = Color.Gainsboro;
			lblName.Name = "lblName";
			//
			// lblResult
			//
			resources.ApplyResources(lblResult, "lblResult");
			lblResult.BackColor = Color.Gainsboro;
			lblResult.Name = "lblResult";
			//
			// toolStrip1
			//
			toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
			toolStrip1.Items.AddRange(new ToolStripItem[]
			                          {
				                          btnEditRules, sbtnGrouping, lblExampleFile, btnPrevExamplePath,
				                          dbtnExamplePaths, btnNextExamplePath, btnOpenFile
			                          });
			toolStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
			resources.ApplyResources(toolStrip1, "toolStrip1");
			toolStrip1.Name = "toolStrip1";
			toolStrip1.Resize += toolStrip1_Resize;
			//
			// btnEditRules
			//
			btnEditRules.Image = Properties.Resources.document_gear2;
			resources.ApplyResources(btnEditRules, "btnEditRules");
			btnEditRules.Name = "btnEditRules";
			btnEditRules.Click += btnEditRules_Click;
			//
			// sbtnGrouping
			//
			sbtnGrouping.DropDownItems.AddRange(new ToolStripItem[] {miShowAllRules, miShowGroupedRules});
			sbtnGrouping.Image = Properties.Resources.tree_add;
			resources.ApplyResources(sbtnGrouping, "sbtnGrouping");
			sbtnGrouping.Name = "sbtnGrouping";
			sbtnGrouping.ButtonClick += sbtnGrouping_ButtonClick;
			//
			// miShowAllRules
			//
			miShowAllRules.Name = "miShowAllRules";
			resources.ApplyResources(miShowAllRules, "miShowAllRules");
			miShowAllRules.Click += miShowAllRules_Click;
			//
			// miShowGroupedRules
			//
			miShowGroupedRules.Name = "miShowGroupedRules";
			resources.ApplyResources(miShowGroupedRules, "miShowGroupedRules");
			miShowGroupedRules.Click += miShowGroupedRules_Click;
			//
			// lblExampleFile
			//
			lblExampleFile.ForeColor = Color.Gray;
			lblExampleFile.Name = "lblExampleFile";
			lblExampleFile.Padding = new Padding(0, 2, 0, 2);
			resources.ApplyResources(lblExampleFile, "lblExampleFile");
			//
			// btnPrevExamplePath
			//
			btnPrevExamplePath.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnPrevExamplePath.Image = Properties.Resources.arrowhead_left;
			resources.ApplyResources(btnPrevExamplePath, "btnPrevExamplePath");
			btnPrevExamplePath.Name = "btnPrevExamplePath";
			btnPrevExamplePath.Click += btnPrevExamplePath_Click;
			//
			// dbtnExamplePaths
			//
			dbtnExamplePaths.DisplayStyle = ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(dbtnExamplePaths, "dbtnExamplePaths");
			dbtnExamplePaths.Name = "dbtnExamplePaths";
			//
			// btnNextExamplePath
			//
			btnNextExamplePath.DisplayStyle = ToolStripItemDisplayStyle.Image;
			btnNextExamplePath.Image = Properties.Resources.arrowhead_right;
			resources.ApplyResources(btnNextExamplePath, "btnNextExamplePath");
			btnNextExamplePath.Name = "btnNextExamplePath";
			btnNextExamplePath.Click += btnNextExamplePath_Click;
			//
			// btnOpenFile
			//
			btnOpenFile.Image = Properties.Resources.document_text;
			resources.ApplyResources(btnOpenFile, "btnOpenFile");
			btnOpenFile.Name = "btnOpenFile";
			btnOpenFile.Click += btnOpenFile_Click;
			//
			// BottomToolStripPanel
			//
			resources.ApplyResources(BottomToolStripPanel, "BottomToolStripPanel");
			BottomToolStripPanel.Name = "BottomToolStripPanel";
			BottomToolStripPanel.Orientation = Orientation.Horizontal;
			BottomToolStripPanel.RowMargin = new Padding(3, 0, 0, 0);
			//
			// TopToolStripPanel
			//
			resources.ApplyResources(TopToolStripPanel, "TopToolStripPanel");
			TopToolStripPanel.Name = "TopToolStripPanel";
			TopToolStripPanel.Orientation = Orientation.Horizontal;
			TopToolStripPanel.RowMargin = new Padding(3, 0, 0, 0);
			//
			// RightToolStripPanel
			//
			resources.ApplyResources(RightToolStripPanel, "RightToolStripPanel");
			RightToolStripPanel.Name = "RightToolStripPanel";
			RightToolStripPanel.Orientation = Orientation.Horizontal;
			RightToolStripPanel.RowMargin = new Padding(3, 0, 0, 0);
			//
			// LeftToolStripPanel
			//
			resources.ApplyResources(LeftToolStripPanel, "LeftToolStripPanel");
			LeftToolStripPanel.Name = "LeftToolStripPanel";
			LeftToolStripPanel.Orientation = Orientation.Horizontal;
			LeftToolStripPanel.RowMargin = new Padding(3, 0, 0, 0);
			//
			// ContentPanel
			//
			resources.ApplyResources(ContentPanel, "ContentPanel");
			//
			// ucRuleOverview
			//
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = SystemColors.Window;
			Controls.Add(tpnlMain);
			Controls.Add(toolStrip1);
			DoubleBuffered = true;
			Name = "ucRuleOverview";
			Load += ucRuleOverview_Load;
			tpnlMain.ResumeLayout(false);
			tpnlMain.PerformLayout();
			toolStrip1.ResumeLayout(false);
			toolStrip1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
