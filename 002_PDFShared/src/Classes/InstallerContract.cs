namespace PDFShared.Classes
{
	/// <summary>
	/// Names shared between the application processes and the installer.
	/// </summary>
	public static class InstallerContract
	{
		/// <summary>
		/// Name of the mutex held by the UI process.
		/// </summary>
		public const string UiMutexName = @"Local\IxvidexSoftware.ZalvoNix.exe";

		/// <summary>
		/// Registry value name that asks the processes to shut down for an update.
		/// </summary>
		public const string UpdateShutdownValueName = "ShutDownProcessesForUpdate";

		/// <summary>
		/// Legacy spelling of the shutdown value name.
		/// </summary>
		public const string LegacyShutdownValueName = "ShutDown";

		/// <summary>
		/// The key is versioned, so each installed version reads and writes its own registry path.
		/// </summary>
		public static string RegistryPath => Filename.AppRegistryPath + AppData.AppNamePlusVersion;
	}
}
