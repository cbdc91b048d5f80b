using System;
using System.Linq;

namespace ZalvoNix
{
    public sealed class FilterControl : System.Windows.Forms.UserControl, IProfileSection
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.CheckBox evaluateSpacesCheckBox;
        private DateFilterEditor dateModifiedFilter;
        private DateFilterEditor dateCreatedFilter;
        private FileSizeFilterEditor fileSizeFilter;
        private TextFilterBox pathFilter;
        private ScopedTextFilterBox nameFilter;

        public FilterControl()
        {
            InitializeComponent();
        }

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams createParams = base.CreateParams;
                createParams.ExStyle |= 0x02000000;   // Turn on WS_EX_COMPOSITED
                return createParams;
            }
        }
        public void Save(PDFShared.Classes.Profile profile)
        {
            WriteFilter(profile.Filter);
        }
        public void Add(PDFShared.Classes.Profile profile)
        {
            pathFilter.SetPrimaryDescription(profile.Filter.FILE_Path);
            pathFilter.SetSecondaryDescription(profile.Filter.FILE_PathDNC);

            nameFilter.SetPrimaryDescription(profile.Filter.FILE_Name);
            nameFilter.SetPrimaryScopes(profile.Filter.FILE_Name_ScopeC);
            nameFilter.SetSecondaryDescription(profile.Filter.FILE_NameDNC);
            nameFilter.SetSecondaryScopes(profile.Filter.FILE_Name_ScopeDNC);

            fileSizeFilter.SetFilter(profile.Filter.FILE_Size);

            dateCreatedFilter.ApplyFilter(profile.Filter.FILE_DateCreated);
            dateModifiedFilter.ApplyFilter(profile.Filter.FILE_DateModified);

            evaluateSpacesCheckBox.Checked = profile.Filter.FILE_EvaluateLeadingAndTrailingSpaces;
        }

        private void WriteFilter(PDFShared.Classes.Filter filter)
        {
            filter.FILE_Path = pathFilter.GetPrimaryDescription();
            filter.FILE_PathDNC = pathFilter.GetSecondaryDescription();

            filter.FILE_Name = nameFilter.GetPrimaryDescription();
            filter.FILE_Name_ScopeC = nameFilter.GetPrimaryScopes();
            filter.FILE_NameDNC = nameFilter.GetSecondaryDescription();
            filter.FILE_Name_ScopeDNC = nameFilter.GetSecondaryScopes();

            filter.FILE_Size = fileSizeFilter.GetFilter();

            filter.FILE_DateCreated = dateCreatedFilter.GetFilter();
            filter.FILE_DateModified = dateModifiedFilter.GetFilter();

            filter.FILE_EvaluateLeadingAndTrailingSpaces = evaluateSpacesCheckBox.Checked;
        }

        public bool Contains(PDFShared.Classes.Profile profile)
        {
            return pathFilter.ValidatePlaceholders(evaluateSpacesCheckBox.Checked) &&
                   nameFilter.ValidatePlaceholders(evaluateSpacesCheckBox.Checked);
        }

        public string Translate(string text)
        {
            int count = GetFilterCount();

            if (count <= 0)
            {
                return text;
            }

            return string.Format(text +

                ResourceStrings2.Lookup(-734812382), 
                count);
        }

        public int GetFilterCount()
        {
            PDFShared.Classes.Filter filter = new PDFShared.Classes.Filter();

            WriteFilter(filter);

            return filter.GetTotalFileFilterCount();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterControl));
            PDFShared.Classes.DateFilter modifiedDateFilter = new PDFShared.Classes.DateFilter();
            PDFShared.Classes.DateFilter createdDateFilter = new PDFShared.Classes.DateFilter();
            PDFShared.Classes.FileSizeFilter sizeFilter = new PDFShared.Classes.FileSizeFilter();
            PDFShared.Classes.FileSizeValue sizeValue1 = new PDFShared.Classes.FileSizeValue();
            PDFShared.Classes.FileSizeValue sizeValue2 = new PDFShared.Classes.FileSizeValue();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.evaluateSpacesCheckBox = new System.Windows.Forms.CheckBox();
            this.dateModifiedFilter = new DateFilterEditor();
            this.dateCreatedFilter = new DateFilterEditor();
            this.fileSizeFilter = new FileSizeFilterEditor();
            this.pathFilter = new TextFilterBox();
            this.nameFilter = new ScopedTextFilterBox();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, ResourceStrings2.Lookup(-734791197));
            this.tableLayoutPanel.Controls.Add(this.evaluateSpacesCheckBox, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.dateModifiedFilter, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.dateCreatedFilter, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.fileSizeFilter, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.pathFilter, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.nameFilter, 0, 0);
            this.tableLayoutPanel.Name = ResourceStrings2.Lookup(-734791197);
            // 
            // evaluateSpacesCheckBox
            // 
            resources.ApplyResources(this.evaluateSpacesCheckBox, ResourceStrings2.Lookup(-734812367));
            this.evaluateSpacesCheckBox.Name = ResourceStrings2.Lookup(-734812367);
            this.evaluateSpacesCheckBox.UseVisualStyleBackColor = true;
            // 
            // dateModifiedFilter
            // 
            resources.ApplyResources(this.dateModifiedFilter, ResourceStrings2.Lookup(-734813989));
            modifiedDateFilter.DateFrom = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            modifiedDateFilter.DateTo = new System.DateTime(2020, 12, 31, 0, 0, 0, 0);
            modifiedDateFilter.Operator = PDFShared.Classes.DateFilter.ComparisonOperators.None;
            modifiedDateFilter.Period = PDFShared.Classes.DateFilter.Periods.Days;
            modifiedDateFilter.Value = 1;
            this.dateModifiedFilter.ApplyFilter(modifiedDateFilter);
            this.dateModifiedFilter.Name = ResourceStrings2.Lookup(-734813989);
            // 
            // dateCreatedFilter
            // 
            resources.ApplyResources(this.dateCreatedFilter, ResourceStrings2.Lookup(-734813962));
            createdDateFilter.DateFrom = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            createdDateFilter.DateTo = new System.DateTime(2020, 12, 31, 0, 0, 0, 0);
            createdDateFilter.Operator = PDFShared.Classes.DateFilter.ComparisonOperators.None;
            createdDateFilter.Period = PDFShared.Classes.DateFilter.Periods.Days;
            createdDateFilter.Value = 1;
            this.dateCreatedFilter.ApplyFilter(createdDateFilter);
            this.dateCreatedFilter.Name = ResourceStrings2.Lookup(-734813962);
            // 
            // fileSizeFilter
            // 
            resources.ApplyResources(this.fileSizeFilter, ResourceStrings2.Lookup(-734814078));
            sizeFilter.Operator = PDFShared.Classes.FileSizeFilter.ComparisonOperators.None;
            sizeValue1.Unit = PDFShared.Classes.FileSizeValue.Units.B;
            sizeValue1.Value = 0;
            sizeFilter.Value1 = sizeValue1;
            sizeValue2.Unit = PDFShared.Classes.FileSizeValue.Units.B;
            sizeValue2.Value = 0;
            sizeFilter.Value2 = sizeValue2;
            this.fileSizeFilter.SetFilter(sizeFilter);
            this.fileSizeFilter.Name = ResourceStrings2.Lookup(-734814078);
            // 
            // pathFilter
            // 
            resources.ApplyResources(this.pathFilter, ResourceStrings2.Lookup(-734814051));
            this.pathFilter.SetPrimaryDescription(string.Empty);
            this.pathFilter.SetSecondaryDescription(string.Empty);
            this.pathFilter.Name = ResourceStrings2.Lookup(-734814051);
            this.pathFilter.SetFilterChanged(null);
            // 
            // nameFilter
            // 
            resources.ApplyResources(this.nameFilter, ResourceStrings2.Lookup(-734814036));
            this.nameFilter.SetPrimaryDescription(string.Empty);
            this.nameFilter.SetSecondaryDescription(string.Empty);
            this.nameFilter.Name = ResourceStrings2.Lookup(-734814036);
            this.nameFilter.SetFilterChanged(null);
            // 
            // FilterControl
            // 
            resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = ResourceStrings2.Lookup(-734814017);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
