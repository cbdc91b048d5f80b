/*
 * Binds the shared task executor to the ChangeFileProtection task type, adding only a constructor.
 */
namespace PDFShared
{
	internal class _ChangePasswordProcessor : PDFShared.Classes._Service.TaskExecutorBase
	{
		public _ChangePasswordProcessor(PDFShared.Classes._Service.ProcessData p) : base(p, PDFShared.Classes.TaskSettings.Types.ChangeFileProtection) { }
	}
}
