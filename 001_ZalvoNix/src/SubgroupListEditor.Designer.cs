using System.Collections.Generic;

partial class SubgroupListEditor
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubgroupListEditor));
        toolStrip = new ScalableToolStrip();
        addFileButton = new System.Windows.Forms.ToolStripButton();
        addSubgroupButton = new System.Windows.Forms.ToolStripButton();
        removeButton = new System.Windows.Forms.ToolStripButton();
        toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        moveUpButton = new System.Windows.Forms.ToolStripButton();
        moveDownButton = new System.Windows.Forms.ToolStripButton();
        itemListView = new System.Windows.Forms.ListView();
        nameColumnHeader = new System.Windows.Forms.ColumnHeader();
        openFileDialog = new System.Windows.Forms.OpenFileDialog();
        toolStrip.SuspendLayout();
        SuspendLayout();
        // 
        // toolStrip
        // 
        toolStrip.SetClickActivation(true);
        toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
        toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { addFileButton, addSubgroupButton, removeButton, toolStripSeparator1, moveUpButton, moveDownButton });
        resources.ApplyResources(toolStrip, "dje_zQWJBYKKSRL2H9LA_ejd");
        toolStrip.Name = "dje_zQWJBYKKSRL2H9LA_ejd";
        // 
        // addFileButton
        // 
        addFileButton.Image = ImageResources.GetBitmap25401231();
        resources.ApplyResources(addFileButton, "dje_zD7RSC2XKQFXASJA_ejd");
        addFileButton.Name = "dje_zD7RSC2XKQFXASJA_ejd";
        addFileButton.Click += AddFileButton_Click;
        // 
        // addSubgroupButton
        // 
        addSubgroupButton.Image = ImageResources.GetBitmap25401231();
        resources.ApplyResources(addSubgroupButton, "dje_z5XUEP7GG2F2SQKSNNYZ8A_ejd");
        addSubgroupButton.Name = "dje_z5XUEP7GG2F2SQKSNNYZ8A_ejd";
        addSubgroupButton.Click += AddSubgroupButton_Click;
        // 
        // removeButton
        // 
        removeButton.Image = ImageResources.GetBitmap25397369();
        resources.ApplyResources(removeButton, "dje_z7FGQSKJ2_ejd");
        removeButton.Name = "dje_z7FGQSKJ2_ejd";
        removeButton.Click += RemoveButton_Click;
        // 
        // toolStripSeparator1
        // 
        toolStripSeparator1.Name = "toolStripSeparator1";
        resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
        // 
        // moveUpButton
        // 
        moveUpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        moveUpButton.Image = ImageResources.GetBitmap25401107();
        resources.ApplyResources(moveUpButton, "dje_z5XJG2VXB5Z3RTU2_ejd");
        moveUpButton.Name = "dje_z5XJG2VXB5Z3RTU2_ejd";
        moveUpButton.Click += MoveUpButton_Click;
        // 
        // moveDownButton
        // 
        moveDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        moveDownButton.Image = ImageResources.GetBitmap25401287();
        resources.ApplyResources(moveDownButton, "dje_zZ73A2L2AWK2U7KZ_ejd");
        moveDownButton.Name = "dje_zZ73A2L2AWK2U7KZ_ejd";
        moveDownButton.Click += MoveDownButton_Click;
        // 
        // itemListView
        // 
        itemListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { nameColumnHeader });
        resources.ApplyResources(itemListView, "dje_zH5BKW548BWV8KXF8KPRZ3_ejd");
        itemListView.FullRowSelect = true;
        itemListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        itemListView.HideSelection = false;
        itemListView.Name = "dje_zH5BKW548BWV8KXF8KPRZ3_ejd";
        itemListView.UseCompatibleStateImageBehavior = false;
        itemListView.View = System.Windows.Forms.View.Details;
        itemListView.ItemSelectionChanged += ItemListView_ItemSelectionChanged;
        itemListView.ClientSizeChanged += ItemListView_ClientSizeChanged;
        // 
        // nameColumnHeader
        // 
        resources.ApplyResources(nameColumnHeader, "dje_z4UZ58TGKLY32UVA_ejd");
        // 
        // openFileDialog
        // 
        openFileDialog.Multiselect = true;
        // 
        // SubgroupListEditor
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(itemListView);
        Controls.Add(toolStrip);
        Name = "dje_zW86VX8FWFS7FF6L3E5V7ZGH6VSJC4JRAERMERKL7X8EMVP5QHCYWSTFBHGWA_ejd";
        toolStrip.ResumeLayout(false);
        toolStrip.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.ToolStripButton addFileButton;
    private System.Windows.Forms.ToolStripButton addSubgroupButton;
    private System.Windows.Forms.ListView itemListView;
    private System.Windows.Forms.ColumnHeader nameColumnHeader;
    private ScalableToolStrip toolStrip;
    private System.Windows.Forms.ToolStripButton removeButton;
    private System.Windows.Forms.ToolStripButton moveUpButton;
    private System.Windows.Forms.ToolStripButton moveDownButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
}
