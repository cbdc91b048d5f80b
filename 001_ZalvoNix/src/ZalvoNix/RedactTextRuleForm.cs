/*
 * Edits one redaction entry in a modal dialog. The caller passes a profile and, optionally, an
 * existing item. The Load event fills the rule dropdown from the profile's extraction rules and
 * then copies the item's values into the controls, and OK builds a fresh item from the controls.
 * The isLoading flag is true until Load finishes and again while ApplyItem writes to the controls,
 * so text-change events ignore programmatic updates. SetProfile must be called before the form
 * loads, because the dropdown is filled only there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Classes._Data;
using PDFShared.Classes._TaskSettings;

namespace ZalvoNix
{
    /// <summary>
    /// Dialog for editing a single redact text rule (RedactTextItem).
    /// Lets the user select a Data Extraction rule, configure fill color, overlay text, and font color.
    /// </summary>
    public sealed class RedactTextRuleForm : Form
    {
        /// <summary>
        /// The profile whose ExtractionRules are used to populate the dropdown.
        /// </summary>
        private Profile profile;

        /// <summary>
        /// The item being edited.
        /// </summary>
        private RedactTextItem editedItem;

        private IContainer components;
        private TableLayoutPanel mainLayoutPanel;
        private Label ruleLabel;
        private ComboBox ruleComboBox;
        private Label fillColorLabel;
        private TableLayoutPanel fillColorLayoutPanel;
        private Panel fillColorPanel;
        private Button fillColorButton;
        private Label overlayTextLabel;
        private TextBox overlayTextBox;
        private Label fontColorLabel;
        private TableLayoutPanel fontColorLayoutPanel;
        private Panel fontColorPanel;
        private Button fontColorButton;
        private FlowLayoutPanel buttonsPanel;
        private Button cancelButton;
        private Button okButton;
        /// <summary>
        /// Starts true so that SetSelectedRule called before Load only stores the item; Load clears
        /// it once the dropdown has entries.
        /// </summary>
        private bool isLoading = true;

        public RedactTextRuleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the configured rule item.
        /// </summary>
        public RedactTextItem GetSelectedRule()
        {
            return editedItem;
        }

        /// <summary>
        /// Sets the item to edit.
        /// </summary>
        public void SetSelectedRule(RedactTextItem item)
        {
            editedItem = item;

            // Before Load the combo has no entries, so applying the item is deferred to
            // RedactTextRuleForm_Load.
            if (item != null && !isLoading)
            {
                ApplyItem(item);
            }
        }

        /// <summary>
        /// Sets the profile to search for DataExtractionRules.
        /// </summary>
        public void SetProfile(Profile newProfile)
        {
            profile = newProfile;
        }

        private void RedactTextRuleForm_Load(object sender, System.EventArgs e)
        {
            // LoadRules must run before ApplyItem, since ApplyItem looks up the item's RuleId
            // among the combo entries, and LoadRules reads editedItem to choose which rule of a
            // repeated name to list.
            LoadRules();

            isLoading = false;
            if (editedItem != null)
            {
                ApplyItem(editedItem);
            }
            else
            {
                // With no item the controls keep their designer defaults (black fill, white font,
                // empty text), so the font color controls start disabled.
                UpdateFontControls();
            }
        }

        private void LoadRules()
        {
            ruleComboBox.Items.Clear();
            // With no profile or no rules the combo stays empty, and OK then refuses to close.
            if (profile?.ExtractionRules?.Items == null) return;

            // Rules are grouped by display name, and one rule of each name is listed: the rule the
            // edited item refers to, else the first rule of that name. So an item whose rule repeats
            // an earlier rule's name still finds its own Id here.
            foreach (DataExtractionRule ruleData in
                profile.ExtractionRules.Items
                    .GroupBy(x => x.General.Name)
                    .Select(x => x.FirstOrDefault(r => r.General.Id == editedItem?.RuleId) ?? x.First())
                    .ToList())
            {
                ruleComboBox.Items.Add(new LabeledValue<int>(ruleData.General.Id, ruleData.General.Name));
            }

            if (ruleComboBox.Items.Count > 0)
            {
                // Preselects the first entry so a new item has a rule by default; ApplyItem may
                // change it afterwards.
                ruleComboBox.SelectedIndex = 0;
            }
        }

        private void ApplyItem(RedactTextItem item)
        {
            // Suppresses OverlayTextBox_TextChanged while the text box is set below;
            // UpdateFontControls runs once at the end instead.
            isLoading = true;

            // Select the rule in the combo
            for (int x = 0; x < ruleComboBox.Items.Count; x++)
            {
                // If no entry's value matches item.RuleId, the selection is left as it was,
                // normally the first entry chosen by LoadRules.
                LabeledValue<int> entry = ruleComboBox.Items[x] as LabeledValue<int>;
                if (entry != null && entry.GetValue() == item.RuleId)
                {
                    ruleComboBox.SelectedIndex = x;
                    break;
                }
            }

            // The three-argument FromArgb yields an opaque color with alpha 255; BuildItem stores
            // only R, G and B back.
            fillColorPanel.BackColor = Color.FromArgb(item.FillColorR, item.FillColorG, item.FillColorB);
            overlayTextBox.Text = item.OverlayText;
            fontColorPanel.BackColor = Color.FromArgb(item.FontColorR, item.FontColorG, item.FontColorB);

            isLoading = false;
            UpdateFontControls();
        }

        private RedactTextItem BuildItem()
        {
            // A new object is built instead of changing editedItem, so the instance passed to
            // SetSelectedRule is never modified.
            RedactTextItem newItem = new RedactTextItem();

            LabeledValue<int> selectedRule = ruleComboBox.SelectedItem as LabeledValue<int>;
            if (selectedRule != null)
            {
                newItem.RuleId = selectedRule.GetValue();
            }

            newItem.FillColorR = fillColorPanel.BackColor.R;
            newItem.FillColorG = fillColorPanel.BackColor.G;
            newItem.FillColorB = fillColorPanel.BackColor.B;

            newItem.OverlayText = overlayTextBox.Text;

            newItem.FontColorR = fontColorPanel.BackColor.R;
            newItem.FontColorG = fontColorPanel.BackColor.G;
            newItem.FontColorB = fontColorPanel.BackColor.B;

            return newItem;
        }

        private void UpdateFontControls()
        {
            // Example: empty overlay text disables the font color label, panel and button, but
            // BuildItem still stores the panel's color.
            bool hasText = !string.IsNullOrEmpty(overlayTextBox.Text);
            fontColorLabel.Enabled = hasText;
            fontColorPanel.Enabled = hasText;
            fontColorButton.Enabled = hasText;
        }

        private void FillColorButton_Click(object sender, System.EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                // The dialog starts at the current color, and cancelling it leaves the panel
                // unchanged; the panel's BackColor is the only store of the chosen color until
                // BuildItem reads it.
                dlg.Color = fillColorPanel.BackColor;
                dlg.FullOpen = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    fillColorPanel.BackColor = dlg.Color;
                }
            }
        }

        private void FontColorButton_Click(object sender, System.EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = fontColorPanel.BackColor;
                dlg.FullOpen = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    fontColorPanel.BackColor = dlg.Color;
                }
            }
        }

        private void OverlayTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // True during the initial load and inside ApplyItem, where UpdateFontControls is
            // called explicitly afterwards.
            if (isLoading)
                return;

            UpdateFontControls();
        }

        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // This covers a profile with no extraction rules, where the combo is empty.
            if (ruleComboBox.SelectedItem == null)
            {
                MessageBox.Show(LocalizedStrings.NoRuleSelectedMessage(), LocalizedStrings.LocalizedText67(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                ruleComboBox.Focus();
                return;
            }

            // editedItem is replaced only here, so after Cancel GetSelectedRule still returns the
            // item passed in, or null.
            editedItem = BuildItem();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Default fill color black and font color white are set here; the OK and Cancel buttons
        /// are also the form's accept and cancel buttons, so Enter and Escape trigger them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RedactTextRuleForm));
            this.mainLayoutPanel = new TableLayoutPanel();
            this.ruleLabel = new Label();
            this.ruleComboBox = new ComboBox();
            this.fillColorLabel = new Label();
            this.fillColorLayoutPanel = new TableLayoutPanel();
            this.fillColorPanel = new Panel();
            this.fillColorButton = new Button();
            this.overlayTextLabel = new Label();
            this.overlayTextBox = new TextBox();
            this.fontColorLabel = new Label();
            this.fontColorLayoutPanel = new TableLayoutPanel();
            this.fontColorPanel = new Panel();
            this.fontColorButton = new Button();
            this.buttonsPanel = new FlowLayoutPanel();
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.mainLayoutPanel.SuspendLayout();
            this.fillColorLayoutPanel.SuspendLayout();
            this.fontColorLayoutPanel.SuspendLayout();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // mainLayoutPanel
            //
            resources.ApplyResources(this.mainLayoutPanel, "dje_z5YLGRZ5SJYQPH9J7ZW7MF_ejd");
            this.mainLayoutPanel.Controls.Add(this.ruleLabel, 0, 0);
            this.mainLayoutPanel.Controls.Add(this.ruleComboBox, 1, 0);
            this.mainLayoutPanel.Controls.Add(this.fillColorLabel, 0, 1);
            this.mainLayoutPanel.Controls.Add(this.fillColorLayoutPanel, 1, 1);
            this.mainLayoutPanel.Controls.Add(this.overlayTextLabel, 0, 2);
            this.mainLayoutPanel.Controls.Add(this.overlayTextBox, 1, 2);
            this.mainLayoutPanel.Controls.Add(this.fontColorLabel, 0, 3);
            this.mainLayoutPanel.Controls.Add(this.fontColorLayoutPanel, 1, 3);
            this.mainLayoutPanel.Name = "dje_z5YLGRZ5SJYQPH9J7ZW7MF_ejd";
            //
            // ruleLabel
            //
            resources.ApplyResources(this.ruleLabel, "dje_z7CS7J23MER45NZQ_ejd");
            this.ruleLabel.Name = "dje_z7CS7J23MER45NZQ_ejd";
            //
            // ruleComboBox
            //
            resources.ApplyResources(this.ruleComboBox, "dje_z6U3ECCVDTLDWZ5Q_ejd");
            this.ruleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ruleComboBox.FormattingEnabled = true;
            this.ruleComboBox.Name = "dje_z6U3ECCVDTLDWZ5Q_ejd";
            //
            // fillColorLabel
            //
            resources.ApplyResources(this.fillColorLabel, "dje_zGBSUVE6LUX4QRX2_ejd");
            this.fillColorLabel.Name = "dje_zGBSUVE6LUX4QRX2_ejd";
            //
            // fillColorLayoutPanel
            //
            resources.ApplyResources(this.fillColorLayoutPanel, "dje_z5HN82HEKDJW3SSVMNPQDD_ejd");
            this.fillColorLayoutPanel.Controls.Add(this.fillColorPanel, 0, 0);
            this.fillColorLayoutPanel.Controls.Add(this.fillColorButton, 1, 0);
            this.fillColorLayoutPanel.Name = "dje_z5HN82HEKDJW3SSVMNPQDD_ejd";
            //
            // fillColorPanel
            //
            resources.ApplyResources(this.fillColorPanel, "dje_z52R25EX5P9TVAUZ_ejd");
            this.fillColorPanel.BackColor = Color.Black;
            this.fillColorPanel.BorderStyle = BorderStyle.FixedSingle;
            this.fillColorPanel.Name = "dje_z52R25EX5P9TVAUZ_ejd";
            //
            // fillColorButton
            //
            resources.ApplyResources(this.fillColorButton, "dje_zTW9MUQBFC5U2QNA_ejd");
            this.fillColorButton.Name = "dje_zTW9MUQBFC5U2QNA_ejd";
            this.fillColorButton.UseVisualStyleBackColor = true;
            this.fillColorButton.Click += new System.EventHandler(this.FillColorButton_Click);
            //
            // overlayTextLabel
            //
            resources.ApplyResources(this.overlayTextLabel, "dje_z5AEM7PYXHL5YQDA_ejd");
            this.overlayTextLabel.Name = "dje_z5AEM7PYXHL5YQDA_ejd";
            //
            // overlayTextBox
            //
            resources.ApplyResources(this.overlayTextBox, "dje_zBSGV2MQPPYUMAZZ_ejd");
            this.overlayTextBox.Name = "dje_zBSGV2MQPPYUMAZZ_ejd";
            this.overlayTextBox.TextChanged += new System.EventHandler(this.OverlayTextBox_TextChanged);
            //
            // fontColorLabel
            //
            resources.ApplyResources(this.fontColorLabel, "dje_zVTJXGHVYW7L3LV2_ejd");
            this.fontColorLabel.Name = "dje_zVTJXGHVYW7L3LV2_ejd";
            //
            // fontColorLayoutPanel
            //
            resources.ApplyResources(this.fontColorLayoutPanel, "dje_zBE29GZ5EPYVYVUZUKJPR4_ejd");
            this.fontColorLayoutPanel.Controls.Add(this.fontColorPanel, 0, 0);
            this.fontColorLayoutPanel.Controls.Add(this.fontColorButton, 1, 0);
            this.fontColorLayoutPanel.Name = "dje_zBE29GZ5EPYVYVUZUKJPR4_ejd";
            //
            // fontColorPanel
            //
            resources.ApplyResources(this.fontColorPanel, "dje_zYCKSVHJA3U5HATA_ejd");
            this.fontColorPanel.BackColor = Color.White;
            this.fontColorPanel.BorderStyle = BorderStyle.FixedSingle;
            this.fontColorPanel.Name = "dje_zYCKSVHJA3U5HATA_ejd";
            //
            // fontColorButton
            //
            resources.ApplyResources(this.fontColorButton, "dje_z2G2KPYKD33EXTQA_ejd");
            this.fontColorButton.Name = "dje_z2G2KPYKD33EXTQA_ejd";
            this.fontColorButton.UseVisualStyleBackColor = true;
            this.fontColorButton.Click += new System.EventHandler(this.FontColorButton_Click);
            //
            // buttonsPanel
            //
            resources.ApplyResources(this.buttonsPanel, "dje_zUY86UDKK4WQ7X2NLJ3R6E_ejd");
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Controls.Add(this.okButton);
            this.buttonsPanel.Name = "dje_zUY86UDKK4WQ7X2NLJ3R6E_ejd";
            //
            // cancelButton
            //
            resources.ApplyResources(this.cancelButton, "dje_z3T6N2YR9ZD38M9A_ejd");
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = "dje_z3T6N2YR9ZD38M9A_ejd";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            //
            // okButton
            //
            resources.ApplyResources(this.okButton, "dje_zS7ANL4PJA7LULRA_ejd");
            this.okButton.Name = "dje_zS7ANL4PJA7LULRA_ejd";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            //
            // RedactTextRuleForm
            //
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.mainLayoutPanel);
            this.Controls.Add(this.buttonsPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dje_zJCCN7CSXRFJGYD5FNV6L47B7BMGD8Z7AZW_ejd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.RedactTextRuleForm_Load);
            this.mainLayoutPanel.ResumeLayout(false);
            this.mainLayoutPanel.PerformLayout();
            this.fillColorLayoutPanel.ResumeLayout(false);
            this.fontColorLayoutPanel.ResumeLayout(false);
            this.buttonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
