/*
 * Hosts a preview control in a dialog with an OK button. On load it passes the caller's data to
 * the preview and forwards the preview's rule selections to the caller's handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PDFShared.Classes._Data;

public sealed class PageSelectionDialog: Form
{
	private PDFShared.Classes._Data.Data data;

	private EventHandler<ExampleFilePreviewControl.RuleEventArgs> rangeChangedHandler;

	private IContainer components;

	private TableLayoutPanel tableLayoutPanel;

	private Button okButton;

	private ExampleFilePreviewControl examplePreview;

	public PageSelectionDialog()
	{
		InitializeComponent();
	}

	public PDFShared.Classes._Data.Data GetData()
	{
		return data;
	}

	public void SetData(PDFShared.Classes._Data.Data value)
	{
		data = value;
	}

	/// <summary>
	/// Must be assigned before the dialog loads. OnDialogLoad attaches the delegate held at that
	/// moment, so later changes are not seen by the preview.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public EventHandler<ExampleFilePreviewControl.RuleEventArgs> RangeChanged
	{
		get
		{
			return rangeChangedHandler;
		}
		set
		{
			rangeChangedHandler = value;
		}
	}

	private void OnDialogLoad(object sender, EventArgs e)
	{
		// Hides the preview's own apply button, so closing is left to this dialog's OK button.
		examplePreview.HideApplyButton();
		examplePreview.LoadExampleData(GetData());
		ExampleFilePreviewControl preview = examplePreview;
		preview.RuleSelected += RangeChanged;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(PageSelectionDialog));
		tableLayoutPanel = new TableLayoutPanel();
		okButton = new Button();
		examplePreview = new ExampleFilePreviewControl();
		tableLayoutPanel.SuspendLayout();
		SuspendLayout();
		resources.ApplyResources(tableLayoutPanel, StringTable.Get(25368598));
		tableLayoutPanel.BackColor = SystemColors.Window;
		tableLayoutPanel.Controls.Add(okButton, 0, 1);
		tableLayoutPanel.Controls.Add(examplePreview, 0, 0);
		tableLayoutPanel.Name = StringTable.Get(25368598);
		resources.ApplyResources(okButton, StringTable.Get(25356086));
		okButton.DialogResult = DialogResult.OK;
		okButton.Name = StringTable.Get(25356086);
		okButton.UseVisualStyleBackColor = true;
		resources.ApplyResources(examplePreview, StringTable.Get(25366845));
		examplePreview.BackColor = SystemColors.Window;
		examplePreview.Name = StringTable.Get(25366845);
		resources.ApplyResources(this, StringTable.Get(25354493));
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(tableLayoutPanel);
		MinimizeBox = false;
		Name = StringTable.Get(25366824);
		ShowIcon = false;
		ShowInTaskbar = false;
		Load += OnDialogLoad;
		tableLayoutPanel.ResumeLayout(false);
		tableLayoutPanel.PerformLayout();
		ResumeLayout(false);
	}
}
