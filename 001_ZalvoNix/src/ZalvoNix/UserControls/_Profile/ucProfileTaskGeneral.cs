using PDFShared.Classes;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalvoNix.UserControls._Profile
{
    /// <summary>
    /// The head of the older profile dialog's task pages (written from their calls): the task's
    /// switch, captioned with the task's name, and a caption line that a page can hide.
    /// </summary>
    public class ucProfileTaskGeneral : UserControl
    {
        private readonly FlowLayoutPanel fpnlMain = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
        private readonly CheckBox chkActive = new CheckBox { AutoSize = true };
        private readonly Label lblCaption = new Label { AutoSize = true };

        public ucProfileTaskGeneral()
        {
            fpnlMain.Controls.Add(lblCaption);
            fpnlMain.Controls.Add(chkActive);
            Controls.Add(fpnlMain);
            chkActive.CheckedChanged += (s, e) => OnActiveChanged?.Invoke(this, e);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EventHandler OnActiveChanged { get; set; }

        public bool Active
        {
            get => chkActive.Checked;
            set => chkActive.Checked = value;
        }

        public TaskSettings.Types TaskType { get; set; }

        public void HideLabel() => lblCaption.Visible = false;

        public void SetTaskText(string text) => chkActive.Text = text;
    }
}
