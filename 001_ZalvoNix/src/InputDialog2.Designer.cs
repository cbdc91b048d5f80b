using System.Windows.Forms;

public sealed partial class InputDialog2
{
    private System.ComponentModel.IContainer components = null;
    private Label _textBoxLabel;
    private TextBox _valueTextBox;
    private Button _okButton;
    private Button _cancelButton;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputDialog2));
        this._textBoxLabel = new Label();
        this._valueTextBox = new TextBox();
        this._okButton = new Button();
        this._cancelButton = new Button();
        this.SuspendLayout();
        // 
        // _textBoxLabel
        // 
        resources.ApplyResources(this._textBoxLabel, StringTable.Get(25354358));
        this._textBoxLabel.Name = StringTable.Get(25354358);
        // 
        // _valueTextBox
        // 
        this._valueTextBox.AcceptsReturn = true;
        this._valueTextBox.AcceptsTab = true;
        resources.ApplyResources(this._valueTextBox, StringTable.Get(25354344));
        this._valueTextBox.Name = StringTable.Get(25354344);
        // 
        // _okButton
        // 
        resources.ApplyResources(this._okButton, StringTable.Get(25354331));
        this._okButton.Name = StringTable.Get(25354331);
        this._okButton.UseVisualStyleBackColor = true;
        this._okButton.Click += new System.EventHandler(this._okButton_Click);
        // 
        // _cancelButton
        // 
        resources.ApplyResources(this._cancelButton, StringTable.Get(25354319));
        this._cancelButton.Name = StringTable.Get(25354319);
        this._cancelButton.UseVisualStyleBackColor = true;
        this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
        // 
        // InputDialog2
        // 
        resources.ApplyResources(this, StringTable.Get(25354493));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this._valueTextBox);
        this.Controls.Add(this._textBoxLabel);
        this.Controls.Add(this._okButton);
        this.Controls.Add(this._cancelButton);
        this.MinimizeBox = false;
        this.Name = StringTable.Get(25354687);
        this.ShowInTaskbar = false;
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
