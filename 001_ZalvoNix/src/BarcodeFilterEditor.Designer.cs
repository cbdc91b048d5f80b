partial class BarcodeFilterEditor {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(BarcodeFilterEditor));
            grpFilter = new System.Windows.Forms.GroupBox();
            mainLayout = new System.Windows.Forms.TableLayoutPanel();
            cmbOperator = new System.Windows.Forms.ComboBox();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            cmbBarcodeFormat = new System.Windows.Forms.ComboBox();
            lblBarcodeFormat = new System.Windows.Forms.Label();
            panel5 = new System.Windows.Forms.Panel();
            labelDNC = new System.Windows.Forms.Label();
            panel2 = new System.Windows.Forms.Panel();
            lblBarcodePreprocessing = new System.Windows.Forms.Label();
            cmbBarcodePreprocessing = new System.Windows.Forms.ComboBox();
            txtBarcodeFilter = new BarcodeFilterValue_UserControl();
            grpFilter.SuspendLayout();
            mainLayout.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // grpFilter
            // 
            resources.ApplyResources(grpFilter, "grpFilter");
            grpFilter.Controls.Add(mainLayout);
            grpFilter.Name = "grpFilter";
            grpFilter.TabStop = false;
            // 
            // mainLayout
            // 
            resources.ApplyResources(mainLayout, "tableLayoutPanel1");
            mainLayout.Controls.Add(cmbOperator, 0, 0);
            mainLayout.Controls.Add(tableLayoutPanel2, 0, 1);
            mainLayout.Name = "tableLayoutPanel1";
            // 
            // cmbOperator
            // 
            cmbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbOperator.FormattingEnabled = true;
            resources.ApplyResources(cmbOperator, "cmbOperator");
            cmbOperator.Name = "cmbOperator";
            cmbOperator.SelectedIndexChanged += cmbOperator_SelectedIndexChanged;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(tableLayoutPanel3, 0, 0);
            tableLayoutPanel2.Controls.Add(txtBarcodeFilter, 0, 1);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.Controls.Add(cmbBarcodeFormat, 0, 4);
            tableLayoutPanel3.Controls.Add(lblBarcodeFormat, 0, 3);
            tableLayoutPanel3.Controls.Add(panel5, 0, 2);
            tableLayoutPanel3.Controls.Add(labelDNC, 0, 1);
            tableLayoutPanel3.Controls.Add(panel2, 0, 0);
            tableLayoutPanel3.Controls.Add(lblBarcodePreprocessing, 1, 3);
            tableLayoutPanel3.Controls.Add(cmbBarcodePreprocessing, 1, 4);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // cmbBarcodeFormat
            // 
            cmbBarcodeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbBarcodeFormat.FormattingEnabled = true;
            resources.ApplyResources(cmbBarcodeFormat, "cmbBarcodeFormat");
            cmbBarcodeFormat.Name = "cmbBarcodeFormat";
            // 
            // lblBarcodeFormat
            // 
            resources.ApplyResources(lblBarcodeFormat, "lblBarcodeFormat");
            lblBarcodeFormat.Name = "lblBarcodeFormat";
            // 
            // panel5
            // 
            panel5.BackColor = System.Drawing.Color.LightGray;
            tableLayoutPanel3.SetColumnSpan(panel5, 2);
            resources.ApplyResources(panel5, "panel5");
            panel5.Name = "panel5";
            // 
            // labelDNC
            // 
            resources.ApplyResources(labelDNC, "labelDNC");
            tableLayoutPanel3.SetColumnSpan(labelDNC, 2);
            labelDNC.Name = "labelDNC";
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.LightGray;
            tableLayoutPanel3.SetColumnSpan(panel2, 2);
            resources.ApplyResources(panel2, "panel2");
            panel2.Name = "panel2";
            // 
            // lblBarcodePreprocessing
            // 
            resources.ApplyResources(lblBarcodePreprocessing, "lblBarcodePreprocessing");
            lblBarcodePreprocessing.Name = "lblBarcodePreprocessing";
            // 
            // cmbBarcodePreprocessing
            // 
            cmbBarcodePreprocessing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbBarcodePreprocessing.FormattingEnabled = true;
            resources.ApplyResources(cmbBarcodePreprocessing, "cmbBarcodePreprocessing");
            cmbBarcodePreprocessing.Name = "cmbBarcodePreprocessing";
            // 
            // txtBarcodeFilter
            // 
            resources.ApplyResources(txtBarcodeFilter, "txtBarcodeFilter");
            txtBarcodeFilter.SetBoldTitle(false);
            txtBarcodeFilter.FirstFilterText = "";
            txtBarcodeFilter.SecondFilterText = "";
            txtBarcodeFilter.Name = "txtBarcodeFilter";
            txtBarcodeFilter.Changed = null;
            // 
            // BarcodeFilter_UserControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(grpFilter);
            Name = "BarcodeFilter_UserControl";
            grpFilter.ResumeLayout(false);
            grpFilter.PerformLayout();
            mainLayout.ResumeLayout(false);
            mainLayout.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private System.Windows.Forms.GroupBox grpFilter;
        private System.Windows.Forms.TableLayoutPanel mainLayout;
        private System.Windows.Forms.ComboBox cmbOperator;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.ComboBox cmbBarcodeFormat;
        private System.Windows.Forms.Label lblBarcodeFormat;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label labelDNC;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblBarcodePreprocessing;
        private System.Windows.Forms.ComboBox cmbBarcodePreprocessing;
        private BarcodeFilterValue_UserControl txtBarcodeFilter;


}
