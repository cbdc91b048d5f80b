using System.ComponentModel;
using System.Resources;

sealed partial class DataAreaControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(DataAreaControl));
        tblMain = new System.Windows.Forms.TableLayoutPanel();
        ctrDataPosition = new DataPositionSelector();
        ctrDataSourceFromDocument = new ctrDataSourceFromDocument();
        tblMain.SuspendLayout();
        SuspendLayout();
        // 
        // tblMain
        // 
        resources.ApplyResources(tblMain, "tblMain");
        tblMain.Controls.Add(ctrDataPosition, 2, 0);
        tblMain.Controls.Add(ctrDataSourceFromDocument, 0, 0);
        tblMain.Name = "tblMain";
        // 
        // ctrDataPosition
        // 
        resources.ApplyResources(ctrDataPosition, "ctrDataPosition");
        ctrDataPosition.BackColor = System.Drawing.SystemColors.Window;
        ctrDataPosition.Name = "ctrDataPosition";
        ctrDataPosition.SelectionChanged = null;
        // 
        // ctrDataSourceFromDocument
        // 
        resources.ApplyResources(ctrDataSourceFromDocument, "ctrDataSourceFromDocument");
        ctrDataSourceFromDocument.BackColor = System.Drawing.SystemColors.Window;
        ctrDataSourceFromDocument.Name = "ctrDataSourceFromDocument";
        ctrDataSourceFromDocument.SearchChanged = null;
        // 
        // ctrDataAreaDeterminationByKeyword
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(tblMain);
        DoubleBuffered = true;
        Name = "ctrDataAreaDeterminationByKeyword";
        Load += ctrDataAreaDeterminationByKeyword_Load;
        tblMain.ResumeLayout(false);
        tblMain.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tblMain;
    private ctrDataSourceFromDocument ctrDataSourceFromDocument;
    private DataPositionSelector ctrDataPosition;
}
