/*
 * A WinForms user control that pairs a number box with a drop-down of FileSizeValue units, so
 * callers can read and write a FileSizeValue through GetSizeValue and SetSizeValue. The unit list
 * is bound only on the first SetSizeValue call, so GetSizeValue returns a default FileSizeValue
 * until a value has been set. Layout and texts come from InitializeComponent and the control's
 * resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PDFShared.Classes;

public sealed class FileSizeInput : UserControl
{
    private IContainer components;
    private TableLayoutPanel layoutPanel;
    private ContextMenuStrip contextMenu;
    private ToolStripMenuItem firstMenuItem;
    private ToolStripMenuItem secondMenuItem;
    private NumericUpDown valueUpDown;
    private ComboBox unitComboBox;

    public FileSizeInput()
    {
        this.InitializeComponent();
        this.unitComboBox.MouseWheel += (sender, e) => ((HandledMouseEventArgs)e).Handled = true; // to prevent user changing dropdowns accidentally...
    }

    public FileSizeValue GetSizeValue()
    {
        if (this.unitComboBox.DataSource == null)
        {
            return new FileSizeValue();
        }
        // Casting the decimal to int drops any fraction; the box's maximum of 1,000,000 fits in an
        // int.
        return new FileSizeValue() { Unit = (FileSizeValue.Units)this.unitComboBox.SelectedValue, Value = (int)this.valueUpDown.Value };
    }

    public void SetSizeValue(FileSizeValue sizeValue)
    {
        if (this.unitComboBox.DataSource == null)
        {
            BindUnits();
        }
        // The units must be bound before SelectedValue is set, because SelectedValue is matched
        // against the bound items' Value member.
        this.unitComboBox.SelectedValue = sizeValue.Unit;
        this.valueUpDown.Value = sizeValue.Value;
    }

    private void BindUnits()
    {
        this.unitComboBox.DisplayMember = "Text";
        this.unitComboBox.ValueMember = "Value";
        // Each enum member becomes an item whose Value is the enum value and whose Text is its
        // name; DisplayMember and ValueMember are set first so the new list is shown and read
        // through them.
        this.unitComboBox.DataSource = Enum.GetValues(typeof(FileSizeValue.Units)).Cast<FileSizeValue.Units>().Select(unit => new { Value = unit, Text = unit.ToString() }).ToList();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FileSizeInput));
        this.layoutPanel = new TableLayoutPanel();
        this.unitComboBox = new ComboBox();
        this.valueUpDown = new NumericUpDown();
        this.contextMenu = new ContextMenuStrip(this.components);
        this.firstMenuItem = new ToolStripMenuItem();
        this.secondMenuItem = new ToolStripMenuItem();
        this.layoutPanel.SuspendLayout();
        ((ISupportInitialize)this.valueUpDown).BeginInit();
        this.SuspendLayout();
        resources.ApplyResources(this.layoutPanel, ResourceStrings2.Lookup(-734791046));
        this.layoutPanel.Controls.Add(this.unitComboBox, 0, 0);
        this.layoutPanel.Controls.Add(this.valueUpDown, 0, 0);
        this.layoutPanel.Name = ResourceStrings2.Lookup(-734791046);
        this.unitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.unitComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.unitComboBox, ResourceStrings2.Lookup(-734829216));
        this.unitComboBox.Name = ResourceStrings2.Lookup(-734829216);
        resources.ApplyResources(this.valueUpDown, ResourceStrings2.Lookup(-734829185));
        this.valueUpDown.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
        this.valueUpDown.Name = ResourceStrings2.Lookup(-734829185);
        this.contextMenu.Name = ResourceStrings2.Lookup(-734825380);
        resources.ApplyResources(this.contextMenu, ResourceStrings2.Lookup(-734825380));
        this.firstMenuItem.Name = ResourceStrings2.Lookup(-734811933);
        resources.ApplyResources(this.firstMenuItem, ResourceStrings2.Lookup(-734811933));
        this.secondMenuItem.Name = ResourceStrings2.Lookup(-734811910);
        resources.ApplyResources(this.secondMenuItem, ResourceStrings2.Lookup(-734811910));
        resources.ApplyResources(this, ResourceStrings2.Lookup(-734791101));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.layoutPanel);
        this.DoubleBuffered = true;
        this.Name = ResourceStrings2.Lookup(-734829310);
        this.layoutPanel.ResumeLayout(false);
        ((ISupportInitialize)this.valueUpDown).EndInit();
        this.ResumeLayout(false);
    }
}
