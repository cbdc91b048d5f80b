 partial class PageRangeEditor
{
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageRangeEditor));
        sourceLayout = new System.Windows.Forms.TableLayoutPanel();
        sourceFromPage = new DataIndexEditor2();
        sourceToPage = new DataIndexEditor2();
        sourceComboBox = new System.Windows.Forms.ComboBox();
        sourceLabel = new System.Windows.Forms.Label();
        sourceFilter = new FilterEditor();
        exclusionLayout = new System.Windows.Forms.TableLayoutPanel();
        exclusionFilter = new FilterEditor();
        exclusionToPage = new DataIndexEditor2();
        exclusionFromPage = new DataIndexEditor2();
        exclusionComboBox = new System.Windows.Forms.ComboBox();
        exclusionLabel = new System.Windows.Forms.Label();
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        sourceLayout.SuspendLayout();
        exclusionLayout.SuspendLayout();
        mainLayout.SuspendLayout();
        SuspendLayout();
        // 
        // sourceLayout
        // 
        resources.ApplyResources(sourceLayout, "dje_zE5E47H7MVU7C2LA_ejd");
        sourceLayout.Controls.Add(sourceFromPage, 0, 2);
        sourceLayout.Controls.Add(sourceToPage, 0, 3);
        sourceLayout.Controls.Add(sourceComboBox, 0, 1);
        sourceLayout.Controls.Add(sourceLabel, 0, 0);
        sourceLayout.Controls.Add(sourceFilter, 0, 4);
        sourceLayout.Name = "dje_zE5E47H7MVU7C2LA_ejd";
        // 
        // sourceFromPage
        // 
        resources.ApplyResources(sourceFromPage, "dje_zXP5YPEMP29UHDAQ_ejd");
        sourceFromPage.BackColor = System.Drawing.SystemColors.Window;
        sourceFromPage.SetText(StringTable.Get(25177666));
        sourceFromPage.Name = "dje_zXP5YPEMP29UHDAQ_ejd";
        sourceFromPage.ChangedHandler = null;
        // 
        // sourceToPage
        // 
        resources.ApplyResources(sourceToPage, "dje_zSSW6G8WS89585WZ_ejd");
        sourceToPage.BackColor = System.Drawing.SystemColors.Window;
        sourceToPage.SetText(StringTable.Get(25178012));
        sourceToPage.Name = "dje_zSSW6G8WS89585WZ_ejd";
        sourceToPage.ChangedHandler = null;
        // 
        // sourceComboBox
        // 
        resources.ApplyResources(sourceComboBox, "dje_zP7T5UL57S3H5NV2_ejd");
        sourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        sourceComboBox.FormattingEnabled = true;
        sourceComboBox.Name = "dje_zP7T5UL57S3H5NV2_ejd";
        sourceComboBox.SelectedIndexChanged += SourceComboBox_SelectedIndexChanged;
        // 
        // sourceLabel
        // 
        resources.ApplyResources(sourceLabel, "dje_z9K92R7MQ_ejd");
        sourceLabel.Name = "dje_z9K92R7MQ_ejd";
        // 
        // sourceFilter
        // 
        resources.ApplyResources(sourceFilter, "dje_z8GGRPN6Y6RWQ6P2_ejd");
        sourceFilter.TextToContain = "";
        sourceFilter.TextNotToContain = "";
        sourceFilter.Name = "dje_z8GGRPN6Y6RWQ6P2_ejd";
        sourceFilter.ChangedHandler = null;
        // 
        // exclusionLayout
        // 
        resources.ApplyResources(exclusionLayout, "dje_zX5H6DY6V5JPNBR2_ejd");
        exclusionLayout.Controls.Add(exclusionFilter, 0, 4);
        exclusionLayout.Controls.Add(exclusionToPage, 0, 3);
        exclusionLayout.Controls.Add(exclusionFromPage, 0, 2);
        exclusionLayout.Controls.Add(exclusionComboBox, 0, 1);
        exclusionLayout.Controls.Add(exclusionLabel, 0, 0);
        exclusionLayout.Name = "dje_zX5H6DY6V5JPNBR2_ejd";
        // 
        // exclusionFilter
        // 
        resources.ApplyResources(exclusionFilter, "dje_zLYW79XJTP4K36RQ_ejd");
        exclusionFilter.TextToContain = "";
        exclusionFilter.TextNotToContain = "";
        exclusionFilter.Name = "dje_zLYW79XJTP4K36RQ_ejd";
        exclusionFilter.ChangedHandler = null;
        // 
        // exclusionToPage
        // 
        resources.ApplyResources(exclusionToPage, "dje_zVUHLBWEAND8Q52Q_ejd");
        exclusionToPage.BackColor = System.Drawing.SystemColors.Window;
        exclusionToPage.SetText(StringTable.Get(25178012));
        exclusionToPage.Name = "dje_zVUHLBWEAND8Q52Q_ejd";
        exclusionToPage.ChangedHandler = null;
        // 
        // exclusionFromPage
        // 
        resources.ApplyResources(exclusionFromPage, "dje_z7RVQ7XCVH4CH9D2_ejd");
        exclusionFromPage.BackColor = System.Drawing.SystemColors.Window;
        exclusionFromPage.SetText(StringTable.Get(25177666));
        exclusionFromPage.Name = "dje_z7RVQ7XCVH4CH9D2_ejd";
        exclusionFromPage.ChangedHandler = null;
        // 
        // exclusionComboBox
        // 
        resources.ApplyResources(exclusionComboBox, "dje_z2DKYRGHJS9QJZZ2_ejd");
        exclusionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        exclusionComboBox.FormattingEnabled = true;
        exclusionComboBox.Name = "dje_z2DKYRGHJS9QJZZ2_ejd";
        exclusionComboBox.SelectedIndexChanged += ExclusionComboBox_SelectedIndexChanged;
        // 
        // exclusionLabel
        // 
        resources.ApplyResources(exclusionLabel, "dje_zJVHFAHW8_ejd");
        exclusionLabel.Name = "dje_zJVHFAHW8_ejd";
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, "dje_z76F8FZH6HK88ZLZ_ejd");
        mainLayout.Controls.Add(sourceLayout, 0, 0);
        mainLayout.Controls.Add(exclusionLayout, 2, 0);
        mainLayout.Name = "dje_z76F8FZH6HK88ZLZ_ejd";
        // 
        // PageRangeRestrictionForm
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(mainLayout);
        Name = "PageRangeRestrictionForm";
        Load += PageRangeEditor_Load;
        sourceLayout.ResumeLayout(false);
        sourceLayout.PerformLayout();
        exclusionLayout.ResumeLayout(false);
        exclusionLayout.PerformLayout();
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
