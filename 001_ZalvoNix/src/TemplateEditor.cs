using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// One filter line: a description label and the template text box beside it. ContentChanged is
/// raised on every edit of the template.
/// </summary>
public sealed class TemplateEditor : UserControl
{
    private EventHandler contentChanged;
    private TableLayoutPanel tableLayoutPanel;
    private Label lblDescription;
    private TextBox txtTemplate;

    public TemplateEditor()
    {
        this.InitializeComponent();
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public EventHandler ContentChanged
    {
        get { return this.contentChanged; }
        set { this.contentChanged = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Template
    {
        get { return this.txtTemplate.Text; }
        set { this.txtTemplate.Text = value; }
    }

    public string GetDescription() => this.lblDescription.Text;

    [Localizable(true)]
    public string FilterDescription
    {
        set { this.lblDescription.Text = value; }
    }

    private void txtTemplate_TextChanged(object sender, EventArgs e)
    {
        this.contentChanged?.Invoke(this, EventArgs.Empty);
    }

    private void InitializeComponent()
    {
        this.tableLayoutPanel = new TableLayoutPanel();
        this.lblDescription = new Label();
        this.txtTemplate = new TextBox();
        this.tableLayoutPanel.SuspendLayout();
        this.SuspendLayout();

        this.tableLayoutPanel.ColumnCount = 2;
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel.Controls.Add(this.lblDescription, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.txtTemplate, 1, 0);
        this.tableLayoutPanel.Dock = DockStyle.Fill;
        this.tableLayoutPanel.RowCount = 1;
        this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));

        this.lblDescription.Anchor = AnchorStyles.Left;
        this.lblDescription.AutoSize = true;

        this.txtTemplate.Dock = DockStyle.Fill;
        this.txtTemplate.TextChanged += this.txtTemplate_TextChanged;

        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel);
        this.Height = this.txtTemplate.PreferredHeight + 6;

        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
    }
}
