/*
 * Lets the user edit a profile's data-extraction rules. Add copies the profile's example files and
 * rules into a private Data object and shows it in the results view. Selecting a rule there opens
 * RuleSettingsForm on that Data, and Save copies the rules back into a profile. The selection
 * handler is attached on Load, and not at all in design mode.
 */
using System.Linq;
using PDFShared.Classes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PDFShared.Classes._Data;

public sealed class ExtractionRulesPage : UserControl, IProfilePage
{
	private IContainer components;
	private Label headerLabel;
	private Panel contentPanel;
	private ExtractionResultsView resultsView;
	private Data data = new Data();

	public ExtractionRulesPage()
	{
		Visible = false;
		InitializeComponent();
	}

	private void ExtractionRulesPage_Load(object sender, EventArgs e)
	{
		if (DesignMode) return;

		// Combines this page's handler with any handler already set instead of replacing it.
		resultsView.SetRuleSelectedHandler((EventHandler<ExtractionResultsView.RuleSelectedEventArgs>)Delegate.Combine(resultsView.GetRuleSelectedHandler(), new EventHandler<ExtractionResultsView.RuleSelectedEventArgs>(ResultsView_RuleSelected)));
	}

	public void Save(Profile profile)
	{
		// Stores a copy, so later edits on this page leave the saved profile unchanged.
		profile.ExtractionRules = Serializer.GetObjectCopy(data.ExtractionRules);
	}

	public void Add(Profile profile)
	{
		data.ExampleFiles = Serializer.GetObjectCopy(profile.ExampleFiles);
		data.ExtractionRules = Serializer.GetObjectCopy(profile.ExtractionRules);
		resultsView.SetData(data);
	}

	public bool Contains(Profile profile)
	{
		return true;
	}

	public string Translate(string format)
	{
		// Fills {0} with the rule count: "{0} rules" with three rules gives "3 rules".
		return string.Format(format, data.ExtractionRules.Items.Count);
	}

	private void EditRules(DataExtractionRule rule)
	{
		// Without example files the editor is not opened; a message is shown instead.
		if (!data.ExampleFiles.Any()) {

			MessageBox.Show(ResourceStrings.NoExampleFilesMessage(), ResourceStrings.MessageTitle(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		// The form-field consistency check runs only when at least one rule reads a form field
		// value.
		if (data.ExtractionRules.Items.Any(item => item.General.DataDetermination.Source == DataDetermination.Sources.FormFieldValue)) {

			if (!PDFDataProvider.Instance.GetAllDocumentsHaveTheSameFormFields(data.ExampleFiles, out var str))
			{
				MessageBox.Show(ResourceStrings.FormFieldsDifferMessage(), ResourceStrings.MessageTitle(), MessageBoxButtons.OK);
				return;
			}
		}
		int num = 0;
		if (rule != null)
		{
			// A null rule or an id not found leaves index 0, the first rule.
			num = data.ExtractionRules.Items.FindIndex(item => item.General.Id == rule.General.Id);
			if (num == -1) num = 0;
		}
		using (RuleSettingsForm ruleSettingsForm = new RuleSettingsForm())
		{
			ruleSettingsForm.RuleData = data;
			ruleSettingsForm.SelectedRuleIndex = num;
			// Any result other than Cancel accepts the edited data and refreshes the view.
			if (ruleSettingsForm.ShowDialog() != DialogResult.Cancel)
			{
				data = ruleSettingsForm.RuleData;
				resultsView.SetData(data);
			}
		}
	}

	private void ResultsView_RuleSelected(object sender, ExtractionResultsView.RuleSelectedEventArgs e)
	{
		EditRules(e.GetRule());
	}

	protected override void Dispose(bool Dispose2)
	{
		if (Dispose2 && components != null)
		{
			components.Dispose();
		}
		base.Dispose(Dispose2);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(ExtractionRulesPage));
		headerLabel = new Label();
		contentPanel = new Panel();
		resultsView = new ExtractionResultsView();
		contentPanel.SuspendLayout();
		SuspendLayout();
		resources.ApplyResources(headerLabel, ResourceStrings2.Lookup(-734805578));
		headerLabel.BackColor = Color.FromArgb(240, 240, 240);
		headerLabel.ForeColor = Color.DimGray;
		headerLabel.Name = ResourceStrings2.Lookup(-734805578);
		resources.ApplyResources(contentPanel, ResourceStrings2.Lookup(-734790781));
		contentPanel.Controls.Add(resultsView);
		contentPanel.Name = ResourceStrings2.Lookup(-734790781);
		resources.ApplyResources(resultsView, ResourceStrings2.Lookup(-734792673));
		resultsView.BackColor = SystemColors.Window;
		resultsView.Name = ResourceStrings2.Lookup(-734792673);
		resultsView.SetRuleSelectedHandler(null);
		resultsView.SetRefreshHandler(null);
		resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = SystemColors.Window;
		Controls.Add(contentPanel);
		Controls.Add(headerLabel);
		DoubleBuffered = true;
		Name = ResourceStrings2.Lookup(-734817111);
		Load += new EventHandler(ExtractionRulesPage_Load);
		contentPanel.ResumeLayout(false);
		contentPanel.PerformLayout();
		ResumeLayout(false);
	}
}
