namespace PDFShared.Classes
{
	// The name TasksV1 reads under Application; it holds its own name.
	public partial class TasksV1
	{
		private static class Application
		{
			public const string AttachmentNameDefault = "AttachmentNameDefault";
		}
	}
}
