namespace PDFShared.Classes
{
    /// <summary>
    /// Executor of the InsertBarcode task. All behaviour comes from the base TaskExecutorBase.
    /// </summary>
    internal class InsertBarcodeRunner : _Service.TaskExecutorBase
    {
        #region Methods
        public InsertBarcodeRunner(_Service.ProcessData aProcessData) : base(aProcessData, TaskSettings.Types.InsertBarcode)
        {
        }
        #endregion
    }
}
