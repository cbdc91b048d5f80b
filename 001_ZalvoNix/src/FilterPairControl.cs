/*
 * A user control that frames two FilterControl panels in one group box and exposes them as a
 * primary and a secondary filter. Each filter's expression text, scope and description pass
 * straight through to its panel. After the control loads at run time, a change in either panel
 * reaches the single FilterChanged callback. ValidatePlaceholders checks both expressions together
 * and reports problems in message boxes, using the group box caption as the heading.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;
using PDFShared.Language;
using DraroTra;

public sealed class FilterPairControl : UserControl
{
	/// <summary>
	/// A plain delegate behind the FilterChanged property rather than an event, so assigning the
	/// property replaces any handler set before.
	/// </summary>
	private EventHandler filterChanged;

	private IContainer components;

	private GroupBox groupBoxFilter;

	private Panel panelContent;

	private FilterControl filterOptionPanelOutlook;

	private FilterControl filterOptionPanelFileSystem;

	public FilterPairControl()
	{
		InitializeComponent();
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public EventHandler FilterChanged
	{
		get
		{
			return filterChanged;
		}
		set
		{
			filterChanged = value;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public string PrimaryFilter
	{
		get
		{
			return filterOptionPanelFileSystem.ExpressionText;
		}
		set
		{
			filterOptionPanelFileSystem.ExpressionText = value;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Filter.Scopes PrimaryScopes
	{
		get
		{
			return filterOptionPanelFileSystem.Scope;
		}
		set
		{
			filterOptionPanelFileSystem.Scope = value;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public string SecondaryFilter
	{
		get
		{
			return filterOptionPanelOutlook.ExpressionText;
		}
		set
		{
			filterOptionPanelOutlook.ExpressionText = value;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Filter.Scopes SecondaryScopes
	{
		get
		{
			return filterOptionPanelOutlook.Scope;
		}
		set
		{
			filterOptionPanelOutlook.Scope = value;
		}
	}

	public string GetFilterDescription()
	{
		return groupBoxFilter.Text;
	}

	/// <summary>
	/// Write-only, so reading the caption back goes through GetFilterDescription.
	/// </summary>
	[Localizable(true)]
	public string FilterDescription
	{
		set
		{
			groupBoxFilter.Text = value;
		}
	}

	public string GetPrimaryDescription()
	{
		return filterOptionPanelFileSystem.GetFilterDescription();
	}

	[Localizable(true)]
	public string FilterDescriptionC
	{
		set
		{
			filterOptionPanelFileSystem.FilterDescription = value;
		}
	}

	public string GetSecondaryDescription()
	{
		return filterOptionPanelOutlook.GetFilterDescription();
	}

	[Localizable(true)]
	public string FilterDescriptionDNC
	{
		set
		{
			filterOptionPanelOutlook.FilterDescription = value;
		}
	}

	private void FilterDefinitionControl_Load(object sender, EventArgs e)
	{
		// The panels are wired only outside design mode and only once Load runs, so earlier panel
		// changes raise no FilterChanged. Delegate.Combine keeps any ValueChanged handlers already
		// attached.
		if (!base.DesignMode)
		{
			FilterControl obj = filterOptionPanelFileSystem;
			obj.ValueChanged = (EventHandler)Delegate.Combine(obj.ValueChanged, new EventHandler(FileSystem_FilterChanged));
			FilterControl obj2 = filterOptionPanelOutlook;
			obj2.ValueChanged = (EventHandler)Delegate.Combine(obj2.ValueChanged, new EventHandler(Outlook_FilterChanged));
		}
	}

	public void SetDescriptions(string strFileSystemDescr, string strOutlookDescr)
	{
		filterOptionPanelFileSystem.FilterDescription = strFileSystemDescr;
		filterOptionPanelOutlook.FilterDescription = strOutlookDescr;
	}

	public bool ValidatePlaceholders(bool silent)
	{
		// A failure in either expression returns false at this point, and the second check below
		// is skipped.
		if (!Filter.GetContainsValidPlaceHolders(PrimaryFilter, silent) || !Filter.GetContainsValidPlaceHolders(SecondaryFilter, silent))
		{
			MessageBox.Show("[ " + GetFilterDescription() + " ]" + Environment.NewLine + Environment.NewLine + LocalizedStrings.GetSortingCriteriaContainUnknownPlaceholders(), LocalizedStrings.Warning(), MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
		}
		string[] source = new string[] { "%file_ext%" };
		// The unsupported-placeholder warning is shown once and then recorded in saved settings.
		// For example, a first call with PrimaryFilter containing %file_ext% shows the message and
		// returns false, while a later call with the same text returns true.
		if (!ProfileStore.Instance.GetSettings().MessageDisplayedPlaceholdersNotSupported && (source.Any((string p) => PrimaryFilter.Contains(p)) || source.Any((string p) => SecondaryFilter.Contains(p))))
		{
			MessageBox.Show("[ " + GetFilterDescription() + " ]" + Environment.NewLine + Environment.NewLine + LocalizedStrings.GetSortingCriteriaContainUnsupportedPlaceholders(), LocalizedStrings.Warning(), MessageBoxButtons.OK, MessageBoxIcon.Information);
			ProfileStore.Instance.GetSettings().MessageDisplayedPlaceholdersNotSupported = true;
			ProfileStore.Instance.GetSettings().Save();
			return false;
		}
		return true;
	}

	private void RaiseFilterChangedEvent()
	{
		// Without an assigned callback this does nothing.
		this.FilterChanged?.Invoke(this, EventArgs.Empty);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Lays out the group box, the inner panel and both FilterControls from resources. It also
	/// attaches the Load handler that wires the change forwarding.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FilterEditor));
		this.groupBoxFilter = new System.Windows.Forms.GroupBox();
		this.panelContent = new System.Windows.Forms.Panel();
		this.filterOptionPanelOutlook = new FilterControl();
		this.filterOptionPanelFileSystem = new FilterControl();
		this.groupBoxFilter.SuspendLayout();
		this.panelContent.SuspendLayout();
		base.SuspendLayout();
		this.groupBoxFilter.Controls.Add(this.panelContent);
		componentResourceManager.ApplyResources(this.groupBoxFilter, "groupBoxFilter");
		this.groupBoxFilter.Name = "groupBoxFilter";
		this.groupBoxFilter.TabStop = false;
		componentResourceManager.ApplyResources(this.panelContent, "panelContent");
		this.panelContent.Controls.Add(this.filterOptionPanelOutlook);
		this.panelContent.Controls.Add(this.filterOptionPanelFileSystem);
		this.panelContent.Name = "panelContent";
		componentResourceManager.ApplyResources(this.filterOptionPanelOutlook, "filterOptionPanelOutlook");
		this.filterOptionPanelOutlook.ExpressionText = "";
		this.filterOptionPanelOutlook.Name = "filterOptionPanelOutlook";
		componentResourceManager.ApplyResources(this.filterOptionPanelFileSystem, "filterOptionPanelFileSystem");
		this.filterOptionPanelFileSystem.ExpressionText = "";
		this.filterOptionPanelFileSystem.Name = "filterOptionPanelFileSystem";
		componentResourceManager.ApplyResources(this, "$this");
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.Controls.Add(this.groupBoxFilter);
		this.DoubleBuffered = true;
		base.Name = "FilterControl";
		base.Load += new System.EventHandler(FilterDefinitionControl_Load);
		this.groupBoxFilter.ResumeLayout(false);
		this.panelContent.ResumeLayout(false);
		base.ResumeLayout(false);
	}

	/// <summary>
	/// Both panel handlers pass this control as the sender, so the listener cannot tell which
	/// filter changed.
	/// </summary>
	private void FileSystem_FilterChanged(object sender, EventArgs e)
	{
		RaiseFilterChangedEvent();
	}

	private void Outlook_FilterChanged(object sender, EventArgs e)
	{
		RaiseFilterChangedEvent();
	}
}
