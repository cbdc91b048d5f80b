/*
 * Lets the user pick extraction rules from one saved profile and hands them back renamed. Loading
 * fills the profile combo, and choosing a profile refills a checkbox list with its rules, all
 * checked, each item holding its rule in Tag. BtnOk_Click gathers the checked rules, runs them
 * through Serializer.GetObjectCopy, adds the prefix and suffix text to each name and sets
 * DialogResult to OK. The caller then reads the result with GetRules.
 */
using System;
using System.Linq;

public sealed partial class RuleSelectionForm : System.Windows.Forms.Form
{
    System.Collections.Generic.List<PDFShared.Classes.Profile> _profilesLoaded;

    System.Collections.Generic.List<PDFShared.Classes._Data.DataExtractionRule> _templates= new System.Collections.Generic.List<PDFShared.Classes._Data.DataExtractionRule>();

    public RuleSelectionForm()
    {
        this.InitializeComponent();
    }

    public System.Collections.Generic.List<PDFShared.Classes._Data.DataExtractionRule> GetRules()
        => this._templates;
    public void SetRules(System.Collections.Generic.List<PDFShared.Classes._Data.DataExtractionRule> value)
        => this._templates = value;

    void DataExtractionAddRules_Load(object sender, System.EventArgs e)
    {
        // Skips reading profiles when the form is hosted in the designer.
        if (this.DesignMode) return;

        this.LoadProfiles();
    }
    /// <summary>
    /// Sizes the form from the combo width once it is shown, so a 200-pixel combo gives a 340-pixel
    /// form.
    /// </summary>
    void DataExtractionAddRules_Shown(object sender, System.EventArgs e)
        => this.Width = (int)System.Math.Round(this.cmbProfile.Width*1.7);


    void LoadProfiles()
    {
        this._profilesLoaded = PDFShared.Classes.Profiles.Load().List;
        // Each item pairs the profile name, which is shown, with its Id, which is read back when a
        // profile is chosen.
        foreach (var profile in this._profilesLoaded)
            this.cmbProfile.Items.Add(new System.Collections.Generic.KeyValuePair<string, int>(profile.General.Name, profile.General.Id));

        this.cmbProfile.ComboBox.DisplayMember = "Key";
        this.cmbProfile.ComboBox.ValueMember = "Value";
        // Binding the added pairs makes DisplayMember and ValueMember apply, so SelectedValue
        // yields the int Id.
        this.cmbProfile.ComboBox.DataSource = this.cmbProfile.Items.Cast<object>().ToList();
        
        // Selecting the first profile raises SelectedIndexChanged, which fills the rule list; with
        // no profiles the list stays empty.
        if (this.cmbProfile.Items.Count > 0)
            this.cmbProfile.SelectedIndex = 0;
    }
    void CmbProfile_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        this.lstExtractionRules.Items.Clear();
        // Any value that is not an int leaves the list cleared.
        if (this.cmbProfile.ComboBox.SelectedValue is int profileId)
        {
            var profile = this._profilesLoaded.FirstOrDefault(p => p.General.Id == profileId);
            
            if (profile != null)
            {
                foreach (var rule in profile.ExtractionRules.Items)
                {
                    var item = this.lstExtractionRules.Items.Add(rule.General.Name);
                    item.Tag = rule;
                    item.Checked = true;
                }
            }
        }
        
    }

    void BtnSelectAll_Click(object sender, System.EventArgs e)
        => this.lstExtractionRules.Items.Cast<System.Windows.Forms.ListViewItem>().ToList().ForEach(x => x.Checked = true);

    void BtnSelectNone_Click(object sender, System.EventArgs e)
        => this.lstExtractionRules.Items.Cast<System.Windows.Forms.ListViewItem>().ToList().ForEach(x => x.Checked = false);

    void BtnInvertSelect_Click(object sender, System.EventArgs e)
        => this.lstExtractionRules.SelectedItems.Cast<System.Windows.Forms.ListViewItem>().ToList().ForEach(x => x.Checked = true);

    void BtnOk_Click(object sender, System.EventArgs e)
    {
        this.SetRules(this.lstExtractionRules.Items.Cast<System.Windows.Forms.ListViewItem>()
            .Where(x => x.Checked)
            .Select(x => (PDFShared.Classes._Data.DataExtractionRule)x.Tag)
            .ToList());

        this.SetRules(PDFShared.Classes.Serializer.GetObjectCopy(this.GetRules()));

        // Example: prefix "Inv" and suffix "_v2" turn "Total" into "InvTotal_v2".
        this.GetRules().ForEach(x => x.General.Name = this.txtNameAfter.Text + x.General.Name + this.txtNameBefore.Text);

        // If either text contains one of these characters, a message is shown and DialogResult is
        // not set to OK.
        var _invalidMask = new [] { '(', ')', '<', '>', ':' };

        if (  (this.txtNameAfter.Text ?? string.Empty).Any(_invalidMask.Contains) ||
              (this.txtNameBefore.Text ?? string.Empty).Any(_invalidMask.Contains))
        {
            System.Windows.Forms.MessageBox.Show(LocalizedStrings.LocalizedText46(), LocalizedStrings.LocalizedText67(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            return ;
        }

        this.DialogResult = System.Windows.Forms.DialogResult.OK;
    }
}
