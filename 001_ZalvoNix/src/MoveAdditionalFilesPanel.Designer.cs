using System.Windows.Forms;
using ZalvoNix.Interfaces;

public sealed class MoveAdditionalFilesPanel : UserControl, IGroupBoxSource
{
    #region Designer
    public MoveAdditionalFilesPanel()
    {
        InitializeComponent();
    }

    public void ApplyToSettings(PDFShared.Classes.MoveAdditionalFilesSettings settings)
    {
        settings.MoveRemainingFiles = moveRemainingFilesCheckBox.Checked;
        settings.WaitingTimeInSeconds = (int)waitingTimeNumericUpDown.Value;
        settings.DeleteParentDirectoryIfEmpty = deleteParentDirectoryCheckBox.Checked;
    }

    public void LoadFromSettings(PDFShared.Classes.MoveAdditionalFilesSettings settings)
    {
        moveRemainingFilesCheckBox.Checked = settings.MoveRemainingFiles;
        waitingTimeNumericUpDown.Value = settings.WaitingTimeInSeconds;
        deleteParentDirectoryCheckBox.Checked = settings.DeleteParentDirectoryIfEmpty;
    }

    public GroupBox GetGroupBox()
    {
        return groupBox;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoveAdditionalFilesPanel));
        groupBox = new System.Windows.Forms.GroupBox();
        mainLayout = new System.Windows.Forms.TableLayoutPanel();
        moveRemainingFilesCheckBox = new System.Windows.Forms.CheckBox();
        waitingTimeLayout = new System.Windows.Forms.TableLayoutPanel();
        waitingTimeLabel = new System.Windows.Forms.Label();
        waitingTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
        secondsLabel = new System.Windows.Forms.Label();
        deleteParentDirectoryCheckBox = new System.Windows.Forms.CheckBox();
        groupBox.SuspendLayout();
        mainLayout.SuspendLayout();
        waitingTimeLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(waitingTimeNumericUpDown)).BeginInit();
        SuspendLayout();
        // 
        // groupBox
        // 
        resources.ApplyResources(groupBox, EncryptedStrings.Get(25368988));
        groupBox.Controls.Add(mainLayout);
        groupBox.ForeColor = System.Drawing.Color.Gray;
        groupBox.Name = EncryptedStrings.Get(25368988);
        groupBox.TabStop = false;
        // 
        // mainLayout
        // 
        resources.ApplyResources(mainLayout, EncryptedStrings.Get(25356024));
        mainLayout.Controls.Add(moveRemainingFilesCheckBox, 0, 0);
        mainLayout.Controls.Add(waitingTimeLayout, 0, 1);
        mainLayout.Controls.Add(deleteParentDirectoryCheckBox, 0, 2);
        mainLayout.ForeColor = System.Drawing.SystemColors.ControlText;
        mainLayout.Name = EncryptedStrings.Get(25356024);
        // 
        // moveRemainingFilesCheckBox
        // 
        resources.ApplyResources(moveRemainingFilesCheckBox, EncryptedStrings.Get(25414864));
        moveRemainingFilesCheckBox.Name = EncryptedStrings.Get(25414864);
        moveRemainingFilesCheckBox.UseVisualStyleBackColor = true;
        // 
        // waitingTimeLayout
        // 
        resources.ApplyResources(waitingTimeLayout, EncryptedStrings.Get(25417834));
        waitingTimeLayout.Controls.Add(waitingTimeLabel, 0, 0);
        waitingTimeLayout.Controls.Add(waitingTimeNumericUpDown, 1, 0);
        waitingTimeLayout.Controls.Add(secondsLabel, 2, 0);
        waitingTimeLayout.Name = EncryptedStrings.Get(25417834);
        // 
        // waitingTimeLabel
        // 
        resources.ApplyResources(waitingTimeLabel, EncryptedStrings.Get(25356138));
        waitingTimeLabel.Name = EncryptedStrings.Get(25356138);
        // 
        // waitingTimeNumericUpDown
        // 
        resources.ApplyResources(waitingTimeNumericUpDown, EncryptedStrings.Get(25417809));
        waitingTimeNumericUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        waitingTimeNumericUpDown.Name = EncryptedStrings.Get(25417809);
        // 
        // secondsLabel
        // 
        resources.ApplyResources(secondsLabel, EncryptedStrings.Get(25356110));
        secondsLabel.Name = EncryptedStrings.Get(25356110);
        // 
        // deleteParentDirectoryCheckBox
        // 
        resources.ApplyResources(deleteParentDirectoryCheckBox, EncryptedStrings.Get(25414708));
        deleteParentDirectoryCheckBox.Name = EncryptedStrings.Get(25414708);
        deleteParentDirectoryCheckBox.UseVisualStyleBackColor = true;
        // 
        // MoveAdditionalFilesPanel
        // 
        resources.ApplyResources(this, EncryptedStrings.Get(25354493));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(groupBox);
        Name = EncryptedStrings.Get(25414677);
        groupBox.ResumeLayout(false);
        groupBox.PerformLayout();
        mainLayout.ResumeLayout(false);
        mainLayout.PerformLayout();
        waitingTimeLayout.ResumeLayout(false);
        waitingTimeLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(waitingTimeNumericUpDown)).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
    #endregion

    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.GroupBox groupBox;
    private System.Windows.Forms.TableLayoutPanel mainLayout;
    private System.Windows.Forms.CheckBox moveRemainingFilesCheckBox;
    private System.Windows.Forms.TableLayoutPanel waitingTimeLayout;
    private System.Windows.Forms.Label waitingTimeLabel;
    private System.Windows.Forms.NumericUpDown waitingTimeNumericUpDown;
    private System.Windows.Forms.Label secondsLabel;
    private System.Windows.Forms.CheckBox deleteParentDirectoryCheckBox;
}
