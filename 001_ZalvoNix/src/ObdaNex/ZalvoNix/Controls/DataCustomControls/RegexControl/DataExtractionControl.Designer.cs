namespace ObdaNex.ZalvoNix.Controls.DataCustomControls.RegexControl
{
    partial class DataExtractionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExtractionControl));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._regexControl = new ObdaNex.ZalvoNix.Controls.DataCustomControls.RegexControl.RegexInputControl();
            this._previewLabel = new System.Windows.Forms.Label();
            this._previewTitlePanel = new System.Windows.Forms.Panel();
            this._splitter = new System.Windows.Forms.Panel();
            this._preAndPostTabControl = new System.Windows.Forms.TabControl();
            this._previewTab = new System.Windows.Forms.TabPage();
            this._tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._previewBox = new System.Windows.Forms.RichTextBox();
            this._regexControlChooser = new PdfPreviewPanel();
            this._tableLayoutPanel.SuspendLayout();
            this._preAndPostTabControl.SuspendLayout();
            this._previewTab.SuspendLayout();
            this._tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._regexControl, 0, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _regexControl
            // 
            resources.ApplyResources(this._regexControl, "_regexControl");
            this._regexControl.BackColor = System.Drawing.SystemColors.Window;
            this._regexControl.SetEmblems((System.Collections.Generic.List<string>)(resources.GetObject("_regexControl.Emblems")));
            this._regexControl.SetExampleText(resources.GetString("_regexControl.ExampleText"));
            this._regexControl.Name = "_regexControl";
            this._regexControl.SetRegexTextChangedHandler(null);
            this._regexControl.SetRegexText(string.Empty);
            // 
            // _previewLabel
            // 
            resources.ApplyResources(this._previewLabel, "_previewLabel");
            this._previewLabel.Name = "_previewLabel";
            // 
            // _previewTitlePanel
            // 
            resources.ApplyResources(this._previewTitlePanel, "_previewTitlePanel");
            this._previewTitlePanel.Name = "_previewTitlePanel";
            // 
            // _splitter
            // 
            this._splitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            resources.ApplyResources(this._splitter, "_splitter");
            this._splitter.Name = "_splitter";
            // 
            // _preAndPostTabControl
            // 
            this._preAndPostTabControl.Controls.Add(this._previewTab);
            resources.ApplyResources(this._preAndPostTabControl, "_preAndPostTabControl");
            this._preAndPostTabControl.Name = "_preAndPostTabControl";
            this._preAndPostTabControl.SelectedIndex = 0;
            // 
            // _previewTab
            // 
            this._previewTab.Controls.Add(this._tableLayoutPanel);
            resources.ApplyResources(this._previewTab, "_previewTab");
            this._previewTab.Name = "_previewTab";
            this._previewTab.UseVisualStyleBackColor = true;
            // 
            // _tableLayoutPanel1
            // 
            resources.ApplyResources(this._tableLayoutPanel1, "_tableLayoutPanel1");
            this._tableLayoutPanel1.Controls.Add(this._previewBox, 0, 0);
            this._tableLayoutPanel1.Controls.Add(this._previewLabel, 0, 0);
            this._tableLayoutPanel1.Name = "_tableLayoutPanel1";
            // 
            // _previewBox
            // 
            this._previewBox.BackColor = System.Drawing.SystemColors.Window;
            this._previewBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this._previewBox, "_previewBox");
            this._previewBox.Name = "_previewBox";
            this._previewBox.ReadOnly = true;
            // 
            // _regexControlChooser
            // 
            resources.ApplyResources(this._regexControlChooser, "_regexControlChooser");
            this._regexControlChooser.Name = "_regexControlChooser";
            this._regexControlChooser.SetTextFoundHandler(null);
            // 
            // DataExtractionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this._regexControlChooser);
            this.Controls.Add(this._previewTitlePanel);
            this.Controls.Add(this._splitter);
            this.Controls.Add(this._tableLayoutPanel1);
            this.Controls.Add(this._preAndPostTabControl);
            this.DoubleBuffered = true;
            this.Name = "DataExtractionControl";
            this.Load += new System.EventHandler(this.DataExtractionControl_Load);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this._preAndPostTabControl.ResumeLayout(false);
            this._previewTab.ResumeLayout(false);
            this._previewTab.PerformLayout();
            this._tableLayoutPanel1.ResumeLayout(false);
            this._tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private DataCustomControls.RegexControl.RegexInputControl _regexControl;
        private System.Windows.Forms.Label _previewLabel;
        private System.Windows.Forms.Panel _previewTitlePanel;
        private System.Windows.Forms.Panel _splitter;
        private System.Windows.Forms.TabControl _preAndPostTabControl;
        private System.Windows.Forms.TabPage _previewTab;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel1;
        private System.Windows.Forms.RichTextBox _previewBox;
        private PdfPreviewPanel _regexControlChooser;
    }
}
