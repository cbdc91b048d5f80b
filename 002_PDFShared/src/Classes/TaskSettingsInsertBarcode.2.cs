namespace PDFShared.Classes
{
    /// <summary>
    /// Task settings of type InsertBarcode. All state comes from the base TaskSettings.
    /// </summary>
    public partial class TaskSettingsInsertBarcode : TaskSettings
    {
        #region Methods
        public TaskSettingsInsertBarcode(_Service.ProcessData aProcessData) : base(aProcessData, Types.InsertBarcode)
        {
        }
        #endregion
    }
}
