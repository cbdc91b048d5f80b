using System.Drawing;
using System.Windows.Forms;

public sealed partial class DynamicQueryListsControl
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Label lblCaption;
    private System.Windows.Forms.ColorDialog colorDialog1;
    private System.Windows.Forms.Panel pnlOuter;
    private System.Windows.Forms.Panel pnlInner;
    private ScalableToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton tsbAdd;
    private System.Windows.Forms.Label lblSysMessage;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicQueryListsControl));
			this.lblCaption = new System.Windows.Forms.Label();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.pnlOuter = new System.Windows.Forms.Panel();
			this.pnlInner = new System.Windows.Forms.Panel();
			this.toolStrip1 = new ScalableToolStrip();
			this.tsbAdd = new System.Windows.Forms.ToolStripButton();
			this.lblSysMessage = new System.Windows.Forms.Label();
			this.pnlOuter.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblCaption
			// 
			this.lblCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			resources.ApplyResources(this.lblCaption, StringTable.Get(25409820));
			this.lblCaption.ForeColor = System.Drawing.Color.DimGray;
			this.lblCaption.Name = StringTable.Get(25409820);
			// 
			// pnlOuter
			// 
			resources.ApplyResources(this.pnlOuter, StringTable.Get(25410258));
			this.pnlOuter.Controls.Add(this.pnlInner);
			this.pnlOuter.Controls.Add(this.toolStrip1);
			this.pnlOuter.Name = StringTable.Get(25410258);
			// 
			// pnlInner
			// 
			resources.ApplyResources(this.pnlInner, StringTable.Get(25369219));
			this.pnlInner.Name = StringTable.Get(25369219);
			// 
			// toolStrip1
			// 
			this.toolStrip1.SetClickActivation(true);
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd});
			resources.ApplyResources(this.toolStrip1, StringTable.Get(25356097));
			this.toolStrip1.Name = StringTable.Get(25356097);
			// 
			// tsbAdd
			// 
			this.tsbAdd.Image = ImageResources.GetBitmap25401231();
			resources.ApplyResources(this.tsbAdd, StringTable.Get(25369328));
			this.tsbAdd.Name = StringTable.Get(25369328);
			this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
			// 
			// lblSysMessage
			// 
			resources.ApplyResources(this.lblSysMessage, StringTable.Get(25356110));
			this.lblSysMessage.ForeColor = System.Drawing.Color.Gray;
			this.lblSysMessage.Name = StringTable.Get(25356110);
			// 
			// DynamicQueryListsControl
			// 
			resources.ApplyResources(this, StringTable.Get(25354493));
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.lblSysMessage);
			this.Controls.Add(this.pnlOuter);
			this.Controls.Add(this.lblCaption);
			this.Name = StringTable.Get(25410244);
			base.Load += new System.EventHandler(this.DynamicQueryListsControl_Load);
			this.pnlOuter.ResumeLayout(false);
			this.pnlOuter.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
    }

    #endregion
}
