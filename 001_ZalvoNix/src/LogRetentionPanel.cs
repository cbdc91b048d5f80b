/*
 * Edits the log retention period in days: Add copies Options.Log.RetentionPeriod into the spinner
 * and Save writes it back as a whole number.
 */
using System.Windows.Forms;
using PDFShared.Classes;
using _Options = PDFShared.Classes._Options;

public sealed partial class LogRetentionPanel : UserControl, IOptionsCollection
{
    public LogRetentionPanel()
    {
        InitializeComponent();
    }

    public void SaveSettings(_Options.Options options)
    {
        options.Log.RetentionPeriod = (int)retentionDaysUpDown.Value;
    }
    void IOptionsCollection.Save(_Options.Options options) => SaveSettings(options);

    public bool Validate()
    {
        return true;
    }

    public void Add(_Options.Options options)
    {
        // Values outside the spinner's range of 30 to 1000 make this assignment throw.
        retentionDaysUpDown.Value = options.Log.RetentionPeriod;
    }
}
