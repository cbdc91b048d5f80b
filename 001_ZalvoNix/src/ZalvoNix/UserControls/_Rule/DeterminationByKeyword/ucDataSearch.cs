/*
 * Edits a DataSearch: the phrase, case sensitivity, whether to search page text and page
 * annotations, and which occurrence to use, which is delegated to an embedded ucDataIndex.
 * Assigning Search loads every field with notification suppressed. Afterwards, edits to any field,
 * plus changes that the embedded control reports once Load has run, raise OnChange. Reading Search
 * builds a new DataSearch from the controls' current state.
 */
using ZalvoNix.UserControls._Rule.PartialUserControls;
using PDFShared.Classes._Data;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Rule.DeterminationByKeyword {
  public partial class ucDataSearch : UserControl {

    /// <summary>
    /// True until the Search setter finishes, so no OnChange is raised before or while a value is
    /// loaded.
    /// </summary>
    private bool _loading = true;

    public ucDataSearch() {
      InitializeComponent();

      // Hover-Hilfen zusammmenstellen
      toolTip1.SetToolTip(chkCaseSensitive, GlobalStrings.GroßKleinschreibung);
      toolTip1.SetToolTip(chkSearchInPageText, GlobalStrings.ImTextDerSeiteSuchen);
      toolTip1.SetToolTip(chkSearchInPageAnnotations, GlobalStrings.InDenSeitenanmerkungenSuchen);
    }

    [Browsable(false)]
    public DataSearch Search {
      get {
        if (DesignMode) return new DataSearch();

        return new DataSearch() {
          Phrase = tbSearchPhrase.Text,
          CaseSensitive = chkCaseSensitive.Checked,
          Occurrence = vwSearchPhraseOccurrence.Index,
          SearchInPageText = chkSearchInPageText.Checked,
          SearchInPageAnnotations = chkSearchInPageAnnotations.Checked
        };
      }
      set {
        _loading = true;

        tbSearchPhrase.Text = value.Phrase;
        chkCaseSensitive.Checked = value.CaseSensitive;
        vwSearchPhraseOccurrence.Index = value.Occurrence;
        // Resets the label on each load, replacing the text set in InitializeComponent.
        vwSearchPhraseOccurrence.LabelText = GlobalStrings.VorkommenNr;
        chkSearchInPageText.Checked = value.SearchInPageText;
        chkSearchInPageAnnotations.Checked = value.SearchInPageAnnotations;

        _loading = false;
      }
    }

    [Browsable(false)]
    public EventHandler OnChange {
      get; set;
    }

    /// <summary>
    /// Verschiebt die Angabe zum Vorkommen in den rechten Container
    /// </summary>
    public void MoveOccurenceInfoToRight() {
      // Reparenting moves the occurrence control out of the bottom panel into the right-hand
      // panel, which spans all four layout rows.
      vwSearchPhraseOccurrence.Parent = this.pnlContainerRight;
    }

    private void cbDataPositions_SelectedIndexChanged(object sender, EventArgs e) {
      ValueChanged(sender, e);
    }

    private void tbSearchPhrase_TextChanged(object sender, EventArgs e) {
      ValueChanged(sender, e);
    }

    private void chkCaseSensitive_CheckedChanged(object sender, EventArgs e) {
      ValueChanged(sender, e);
    }

    private void chkSearchInPageText_CheckedChanged(object sender, EventArgs e) {
      ValueChanged(sender, e);
    }


    private void chkSearchInPageAnnotations_CheckedChanged(object sender, EventArgs e) {
      ValueChanged(sender, e);
    }

    private void ValueChanged(object sender, EventArgs e) {
      if (!_loading) {
        OnChange?.Invoke(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// ValueChanged still checks the flag, so occurrence edits made during loading are ignored here
    /// too.
    /// </summary>
    private void ucDataSearch_Load(object sender, EventArgs e) {
      // Änderungen des Auftretens/Index berücksichtigen
      vwSearchPhraseOccurrence.OnChange += ValueChanged;
    }

    private void lblAddLogicalOR_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
      // Fügt ein logisches ODER an der Cursor-Position ein
      int cursorPos = tbSearchPhrase.SelectionStart == 0  // ganz vorne (ggf. mit Rest)? dann ans Ende ..
        ? tbSearchPhrase.Text.Length : tbSearchPhrase.SelectionStart;

      // A caret at position 0 counts as the end. For example, "abc" with the caret at 0 becomes
      // "abc|" with the caret at 4, while a caret at 1 gives "a|bc" with the caret at 2. Replacing
      // Text fires TextChanged, so OnChange follows once loading has finished.
      tbSearchPhrase.Text = tbSearchPhrase.Text.Insert(cursorPos, "|");

      tbSearchPhrase.SelectionStart = cursorPos + 1;
      tbSearchPhrase.Focus();
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
