using System;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    private void OnExitClicked(object sender, EventArgs e)
    {
        // Set before Application.Exit so close handlers can tell a real quit from a hide.
        exitRequested = true;
        Application.Exit();
    }

    private void ControlPanelV2_Load(object sender, EventArgs e)
    {
        // Shown on every load of this form.
        dje_zSNKJAT8L_ejd.Visible = true;
    }
}
