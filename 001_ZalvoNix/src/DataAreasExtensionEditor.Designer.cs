/// <summary>Παράθυρο επεξεργασίας επεκτάσεων περιοχής</summary>
public sealed partial class DataAreasExtensionEditor {

  /// <summary>Χρησιμοποιήθηκε από το προγραμματιστικό περιβάλλον για την αρχικοποίηση αντικειμένων</summary>
  private System.ComponentModel.IContainer components = null;

  /// <summary>Καθαρίζει όλους τους πόρους που χρησιμοποιούνται.</summary>
  protected override void Dispose(bool disposing) {
    if(disposing && (components != null))
      components.Dispose();
    base.Dispose(disposing);
  }

  #region Κωδικός Windows Form Designer

  /// <summary>Απαιτούμενη μέθοδος για την υποστήριξη του Designer - μην αλλάξετε τα περιεχόμενα αυτής της μεθόδου με το πρόγραμμα επεξεργασίας κώδικα.</summary>
  private void InitializeComponent() {
    System.ComponentModel.ComponentResourceManager d = new System.ComponentModel.ComponentResourceManager(typeof(DataAreasExtensionEditor));
    this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
    this.cbType = new System.Windows.Forms.ComboBox();
    this.tbExtension = new uctlWordTextBox();
    this.tbExtensionUntil = new SearchPanel();
    this.tlpMain.SuspendLayout();
    this.SuspendLayout();
    // 
    // tlpMain
    // 
    d.ApplyResources(this.tlpMain, StringTable.Get(25368598));
    this.tlpMain.Controls.Add(this.cbType, 0, 0);
    this.tlpMain.Controls.Add(this.tbExtension, 1, 0);
    this.tlpMain.Controls.Add(this.tbExtensionUntil, 2, 0);
    this.tlpMain.Name = StringTable.Get(25368598);
    // 
    // cbType
    // 
    this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.cbType.FormattingEnabled = true;
    d.ApplyResources(this.cbType, StringTable.Get(25170786));
    this.cbType.Name = StringTable.Get(25170786);
    this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
    // 
    // tbExtension
    // 
    d.ApplyResources(this.tbExtension, StringTable.Get(25169689));
    this.tbExtension.BackColor = System.Drawing.SystemColors.Window;
    this.tbExtension.Name = StringTable.Get(25169689);
    this.tbExtension.ValueChanged = null;
    // 
    // tbExtensionUntil
    // 
    d.ApplyResources(this.tbExtensionUntil, StringTable.Get(25169669));
    this.tbExtensionUntil.BackColor = System.Drawing.SystemColors.Window;
    this.tbExtensionUntil.Name = StringTable.Get(25169669);
    this.tbExtensionUntil.SearchChanged = null;
    // 
    // DataAreasExtensionEditor
    // 
    d.ApplyResources(this, StringTable.Get(25354493));
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.BackColor = System.Drawing.SystemColors.Window;
    this.Controls.Add(this.tlpMain);
    this.DoubleBuffered = true;
    this.Name = StringTable.Get(25169774);
    this.Load += new System.EventHandler(this.DataAreasExtensionEditor_Load);
    this.tlpMain.ResumeLayout(false);
    this.tlpMain.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  #endregion

  private System.EventHandler valueChanged;

  private System.Windows.Forms.TableLayoutPanel tlpMain;
  private System.Windows.Forms.ComboBox cbType;
  private uctlWordTextBox tbExtension;
  private SearchPanel tbExtensionUntil;
  private bool NoEvent = true;
}
