/*
 * Asks what to do when optional files are missing, and remembers the answer. Load preselects the
 * radio button matching the procedure last stored in the profile settings, FormClosed writes the
 * current choice back and saves it, and callers read the choice through GetSelectedProcedure.
 */
using System;
using System.Windows.Forms;
using static PDFShared.Classes.CatchUpSettings;

public sealed partial class OptionalFilesMissingForm : Form
{
	public OptionalFilesMissingForm()
	{
		InitializeComponent();
	}

	private void OptionalFilesMissingForm_Load(object sender, EventArgs e)
	{
		FileGroupSettings.ProceduresWhenOptionalFilesAreMissing proceduresWhenOptionalFilesAreMissing = ProfileStore.Instance.GetSettings().LastProcedureWhenOptionalFilesAreMissing;
		// If the stored value is neither procedure, both buttons stay unchecked.
		waitRadioButton.Checked = proceduresWhenOptionalFilesAreMissing == FileGroupSettings.ProceduresWhenOptionalFilesAreMissing.CancelProcessing;
		processAnywayRadioButton.Checked = proceduresWhenOptionalFilesAreMissing == FileGroupSettings.ProceduresWhenOptionalFilesAreMissing.PerformProcessing;
	}

	private void OptionalFilesMissingForm_FormClosed(object sender, FormClosedEventArgs e)
	{
		// Any state other than wait being checked, including neither being checked, is stored as
		// PerformProcessing.
		ProfileStore.Instance.GetSettings().LastProcedureWhenOptionalFilesAreMissing = (waitRadioButton.Checked ? FileGroupSettings.ProceduresWhenOptionalFilesAreMissing.CancelProcessing : FileGroupSettings.ProceduresWhenOptionalFilesAreMissing.PerformProcessing);
		ProfileStore.Instance.GetSettings().Save();
	}

	public FileGroupSettings.ProceduresWhenOptionalFilesAreMissing GetSelectedProcedure()
	{
		if (!waitRadioButton.Checked)
		{
			return FileGroupSettings.ProceduresWhenOptionalFilesAreMissing.PerformProcessing;
		}
		return FileGroupSettings.ProceduresWhenOptionalFilesAreMissing.CancelProcessing;
	}
}
