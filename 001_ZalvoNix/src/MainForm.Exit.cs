/*
 * Handles the exit command by setting exitRequested, then calling Application.Exit.
 */
using System;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    private void OnExitClicked(object sender, EventArgs e)
    {
        exitRequested = true;
        Application.Exit();
    }
}
