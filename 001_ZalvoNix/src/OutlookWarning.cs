/*
 * Shows the external-processor warning at most once per process, and only when processor mode is
 * on and an Outlook account is configured. The static flag is set before the message, so later
 * calls return at once.
 */
using PDFShared.Classes._Options;
using PDFShared.Language;

internal static class OutlookWarning
{
	private static bool displayed;

	public static void ShowOutlookWarning(System.Windows.Forms.IWin32Window owner)
	{
		if (displayed)
		{
			return;
		}
		Options options = Options.Instance;
		if (options.Processing.ExternalProcessorMode && PDFShared.Classes.OutlookInstantiationDiagnostics.GetIsOutlookAccountConfigured(null))
		{
			displayed = true;
			System.Windows.Forms.MessageBox.Show(owner, LocalizedStrings.GetMainFormOutputStrategyIntroductoryMessageWhenExternalProcessorIsActive(), LocalizedStrings.GetResourceString25373418(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
		}
	}
}
