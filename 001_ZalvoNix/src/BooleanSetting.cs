using System;
using System.Windows.Forms;

namespace SettingItems
{
    /// <summary>
    /// A check box that stands in a tool strip, for an on/off setting of the main window's search.
    /// </summary>
    public sealed class BooleanSetting : ToolStripControlHost
    {
        public BooleanSetting() : base(new CheckBox { AutoSize = true, BackColor = System.Drawing.Color.Transparent })
        {
        }

        private CheckBox CheckBox => (CheckBox)Control;

        public bool GetValue() => CheckBox.Checked;

        public void SetChecked(bool value) => CheckBox.Checked = value;

        public void Checked(bool value) => SetChecked(value);

        public void AddCheckedChanged(EventHandler handler) => CheckBox.CheckedChanged += handler;
    }
}
