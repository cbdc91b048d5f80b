namespace ZalvoNix.UserControls._Rule.DeterminationByKeyword {
  partial class ucDataSearch {
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDataSearch));
            PDFShared.Classes._Data.DataIndex dataIndex1 = new PDFShared.Classes._Data.DataIndex();
            this.tpnlSearch = new System.Windows.Forms.TableLayoutPanel();
            this.chkSearchInPageAnnotations = new System.Windows.Forms.CheckBox();
            this.chkSearchInPageText = new System.Windows.Forms.CheckBox();
            this.pnlContainerRight = new System.Windows.Forms.Panel();
            this.tbSearchPhrase = new System.Windows.Forms.TextBox();
            this.chkCaseSensitive = new System.Windows.Forms.CheckBox();
            this.pnlContainerBottom = new System.Windows.Forms.Panel();
            this.vwSearchPhraseOccurrence = new ZalvoNix.UserControls._Rule.PartialUserControls.ucDataIndex();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblAddLogicalOR = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tpnlSearch.SuspendLayout();
            this.pnlContainerBottom.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpnlSearch
            // 
            resources.ApplyResources(this.tpnlSearch, "tpnlSearch");
            this.tpnlSearch.Controls.Add(this.chkSearchInPageAnnotations, 3, 2);
            this.tpnlSearch.Controls.Add(this.chkSearchInPageText, 2, 2);
            this.tpnlSearch.Controls.Add(this.pnlContainerRight, 2, 0);
            this.tpnlSearch.Controls.Add(this.tbSearchPhrase, 0, 2);
            this.tpnlSearch.Controls.Add(this.chkCaseSensitive, 1, 2);
            this.tpnlSearch.Controls.Add(this.pnlContainerBottom, 0, 3);
            this.tpnlSearch.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tpnlSearch.Name = "tpnlSearch";
            this.toolTip1.SetToolTip(this.tpnlSearch, resources.GetString("tpnlSearch.ToolTip"));
            // 
            // chkSearchInPageAnnotations
            // 
            resources.ApplyResources(this.chkSearchInPageAnnotations, "chkSearchInPageAnnotations");
            this.chkSearchInPageAnnotations.Image = global::ZalvoNix.Properties.Resources.comment;
            this.chkSearchInPageAnnotations.Name = "chkSearchInPageAnnotations";
            this.toolTip1.SetToolTip(this.chkSearchInPageAnnotations, resources.GetString("chkSearchInPageAnnotations.ToolTip"));
            this.chkSearchInPageAnnotations.UseVisualStyleBackColor = true;
            this.chkSearchInPageAnnotations.CheckedChanged += new System.EventHandler(this.chkSearchInPageAnnotations_CheckedChanged);
            // 
            // chkSearchInPageText
            // 
            resources.ApplyResources(this.chkSearchInPageText, "chkSearchInPageText");
            this.chkSearchInPageText.Image = global::ZalvoNix.Properties.Resources.document_template;
            this.chkSearchInPageText.Name = "chkSearchInPageText";
            this.toolTip1.SetToolTip(this.chkSearchInPageText, resources.GetString("chkSearchInPageText.ToolTip"));
            this.chkSearchInPageText.UseVisualStyleBackColor = true;
            this.chkSearchInPageText.CheckedChanged += new System.EventHandler(this.chkSearchInPageText_CheckedChanged);
            // 
            // pnlContainerRight
            // 
            resources.ApplyResources(this.pnlContainerRight, "pnlContainerRight");
            this.pnlContainerRight.Name = "pnlContainerRight";
            this.tpnlSearch.SetRowSpan(this.pnlContainerRight, 4);
            this.toolTip1.SetToolTip(this.pnlContainerRight, resources.GetString("pnlContainerRight.ToolTip"));
            // 
            // tbSearchPhrase
            // 
            resources.ApplyResources(this.tbSearchPhrase, "tbSearchPhrase");
            this.tbSearchPhrase.Name = "tbSearchPhrase";
            this.toolTip1.SetToolTip(this.tbSearchPhrase, resources.GetString("tbSearchPhrase.ToolTip"));
            this.tbSearchPhrase.TextChanged += new System.EventHandler(this.tbSearchPhrase_TextChanged);
            // 
            // chkCaseSensitive
            // 
            resources.ApplyResources(this.chkCaseSensitive, "chkCaseSensitive");
            this.chkCaseSensitive.Image = global::ZalvoNix.Properties.Resources.case_sensitive;
            this.chkCaseSensitive.Name = "chkCaseSensitive";
            this.toolTip1.SetToolTip(this.chkCaseSensitive, resources.GetString("chkCaseSensitive.ToolTip"));
            this.chkCaseSensitive.UseVisualStyleBackColor = true;
            this.chkCaseSensitive.CheckedChanged += new System.EventHandler(this.chkCaseSensitive_CheckedChanged);
            // 
            // pnlContainerBottom
            // 
            resources.ApplyResources(this.pnlContainerBottom, "pnlContainerBottom");
            this.pnlContainerBottom.Controls.Add(this.vwSearchPhraseOccurrence);
            this.pnlContainerBottom.Name = "pnlContainerBottom";
            this.toolTip1.SetToolTip(this.pnlContainerBottom, resources.GetString("pnlContainerBottom.ToolTip"));
            // 
            // vwSearchPhraseOccurrence
            // 
            resources.ApplyResources(this.vwSearchPhraseOccurrence, "vwSearchPhraseOccurrence");
            this.vwSearchPhraseOccurrence.BackColor = System.Drawing.SystemColors.Window;
            dataIndex1.Number = 1;
            dataIndex1.Relation = PDFShared.Classes._Data.DataIndex.Relations.Begin;
            dataIndex1.UseOccurrence = true;
            this.vwSearchPhraseOccurrence.Index = dataIndex1;
            this.vwSearchPhraseOccurrence.LabelText = "Vorkommen Nr.:";
            this.vwSearchPhraseOccurrence.Name = "vwSearchPhraseOccurrence";
            this.vwSearchPhraseOccurrence.OnChange = null;
            this.toolTip1.SetToolTip(this.vwSearchPhraseOccurrence, resources.GetString("vwSearchPhraseOccurrence.ToolTip"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblAddLogicalOR, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tpnlSearch.SetRowSpan(this.tableLayoutPanel1, 2);
            this.toolTip1.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            // 
            // lblAddLogicalOR
            // 
            resources.ApplyResources(this.lblAddLogicalOR, "lblAddLogicalOR");
            this.lblAddLogicalOR.LinkColor = System.Drawing.Color.SteelBlue;
            this.lblAddLogicalOR.Name = "lblAddLogicalOR";
            this.lblAddLogicalOR.TabStop = true;
            this.toolTip1.SetToolTip(this.lblAddLogicalOR, resources.GetString("lblAddLogicalOR.ToolTip"));
            this.lblAddLogicalOR.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblAddLogicalOR_LinkClicked);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // ucDataSearch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tpnlSearch);
            this.DoubleBuffered = true;
            this.Name = "ucDataSearch";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.ucDataSearch_Load);
            this.tpnlSearch.ResumeLayout(false);
            this.tpnlSearch.PerformLayout();
            this.pnlContainerBottom.ResumeLayout(false);
            this.pnlContainerBottom.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tpnlSearch;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.TextBox tbSearchPhrase;
    private PartialUserControls.ucDataIndex vwSearchPhraseOccurrence;
    private System.Windows.Forms.CheckBox chkCaseSensitive;
    private System.Windows.Forms.Panel pnlContainerRight;
    private System.Windows.Forms.Panel pnlContainerBottom;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.CheckBox chkSearchInPageAnnotations;
    private System.Windows.Forms.CheckBox chkSearchInPageText;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.LinkLabel lblAddLogicalOR;
  }
}
