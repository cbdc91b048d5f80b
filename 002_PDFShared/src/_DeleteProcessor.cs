/*
 * Binds the shared task executor to the Delete task type, adding only a constructor.
 */
namespace PDFShared
{
	internal class _DeleteProcessor : PDFShared.Classes._Service.TaskExecutorBase
	{
		public _DeleteProcessor(PDFShared.Classes._Service.ProcessData p) : base(p, PDFShared.Classes.TaskSettings.Types.Delete) { }
	}
}
