/*
 * Shows a profile's extraction rules in an overview and opens RuleSettingsForm for the
 * double-clicked rule. Works on a private Data filled from the profile in SetControlValues, and
 * GetControlValues copies the rules back. The double-click handler is attached on Load, and only
 * outside design mode.
 */
using ZalvoNix.Interfaces;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System.Windows.Forms;
using System.Linq;

namespace ZalvoNix.UserControls._Profile
{
    public partial class ucProfileRules : UserControl, IProfileSettingsView
    {
        private Data _data = new Data();

        public ucProfileRules()
        {
            Visible = false;
            InitializeComponent();
        }

        private void ucProfileData_Load(object sender, System.EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            // Added with +=, so it runs alongside any handler already attached to OnDoubleClicked.
            vwRuleOverview.OnDoubleClicked += delegate (object se, _Rule._Other.ucRuleOverview.DoubleClickedEventArgs ea)
            {
                OpenRuleSettingsForm(ea.SelectedRule);
            };
        }

        public void GetControlValues(Profile profile)
        {
            profile.ExtractionRules = Serializer.GetObjectCopy(_data.ExtractionRules);
        }

        public void SetControlValues(Profile profile)
        {
            _data.ExampleFiles = Serializer.GetObjectCopy(profile.ExampleFiles);
            _data.ExtractionRules = Serializer.GetObjectCopy(profile.ExtractionRules);
            _data.PasswordManager = Serializer.GetObjectCopy(profile.General.PasswordManager);

            vwRuleOverview.UpdateOverview(_data);
        }

        public bool IsValid(Profile profile)
        {
            // No condition applies here, so this page never blocks saving.
            return true;
        }

        public string GetFormattedCaption(string caption)
        {
            // The caption's {0} receives the number of extraction rules.
            return string.Format(caption, _data.ExtractionRules.Items.Count);
        }

        private void OpenRuleSettingsForm(DataExtractionRule selectedRule)
        {
            // Without example files the editor is not opened and a notice is shown instead.
            if (!_data.ExampleFiles.Any())
            {
                MessageBox.Show(GlobalStrings.EsWurdenNochKeineBeispieldateienAngegeben, GlobalStrings.Hinweis, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            var idx = 0;
            if (selectedRule != null)
            {
                // The rule is matched by General.Id; a null rule or no match (-1) falls back to
                // index 0.
                idx = _data.ExtractionRules.Items.FindIndex(r => r.General.Id == selectedRule.General.Id);

                if(idx == -1)
                {
                    idx = 0;
                }
            }

            using (var frm = new RuleSettingsForm { RuleData = _data, SelectedRuleIndex = idx })
            {
                // Any result other than Cancel accepts the form's RuleData, which replaces _data
                // and refreshes the overview.
                if (frm.ShowDialog() != DialogResult.Cancel)
                {
                    _data = frm.RuleData;
                    vwRuleOverview.UpdateOverview(_data);
                }
            }
        }
    }
}
