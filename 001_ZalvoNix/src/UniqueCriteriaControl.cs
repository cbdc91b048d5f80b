/*
 * Runs a uniqueness check on a background worker and shows the returned criteria in the text box.
 * ShowCriteria clears the box and starts the worker, and the completion handler fills the box and
 * hides the marquee bar.
 */
using PDFShared.Classes;
using PDFShared.Classes._Data;
using System;
using System.Linq;
using System.Windows.Forms;

public sealed partial class UniqueCriteriaControl : UserControl
{
    public UniqueCriteriaControl()
    {
        InitializeComponent();
    }

    private void UniqueCriteriaControl_Load(object sender, EventArgs e)
    {
    }

    public void ShowCriteria(Data data, Filter filter,
        Profile profile)
    {
        criteriaTextBox.Clear();
        StartCheck(data, filter, profile);
    }

    private void StartCheck(Data data, Filter filter, Profile profile)
    {
        progressBar.Visible = true;
        // The three values travel as one tuple and are unpacked in DoWork. Calling this again
        // while a check still runs makes RunWorkerAsync throw InvalidOperationException.
        criteriaWorker.RunWorkerAsync((data, filter, profile));
    }

    private void criteriaWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
        (Data, Filter, Profile) arguments = (dynamic)e.Argument;
        FilterUniquenessVerifier.GetHasUniqueCriteria(arguments.Item3, out string? criteria);
        e.Result = criteria;
    }

    private void criteriaWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
        if (e.Error != null)
        {
            criteriaTextBox.Text = e.Error.Message;
            progressBar.Visible = false;
            return;
        }

        string result = (dynamic)e.Result;

        // A null or empty result shows a fixed localized message instead.
        if (string.IsNullOrEmpty(result))
        {
            criteriaTextBox.Text = LocalizedStrings.GetResourceString25373470();
        }
        else
        {
            // Splitting on the separator drops it, so each trimmed part gets it appended back. The
            // parts are then shown separated by a blank line.
            string[] parts = result.Split(new string[] { StringDecryptor.Get(25395698) },
                StringSplitOptions.RemoveEmptyEntries);
            criteriaTextBox.Text = string.Join(Environment.NewLine + Environment.NewLine,
               parts.Select(part => part.Trim() + StringDecryptor.Get(25395698)));
        }

        progressBar.Visible = false;
    }
}
