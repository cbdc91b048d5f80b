sealed partial class ProgramTaskControl {
    [global::System.Serializable]
    private sealed class DelegateCache {
        public static global::System.Windows.Forms.MouseEventHandler MouseWheelHandler;

        public static global::System.Func<global::PDFShared.Classes.ExecutionManager.SplittingOptions, DisplayItem<global::PDFShared.Classes.ExecutionManager.SplittingOptions, string>> OptionItemFactory;

        public static readonly DelegateCache Instance = new DelegateCache();

        internal void MarkMouseWheelHandled(
                  object sender,
                  global::System.Windows.Forms.MouseEventArgs e)
        {
            ((global::System.Windows.Forms.HandledMouseEventArgs)e).Handled = true;
        }

        internal DisplayItem<global::PDFShared.Classes.ExecutionManager.SplittingOptions, string> CreateOptionItem(
          global::PDFShared.Classes.ExecutionManager.SplittingOptions option)
        {
            return new DisplayItem<global::PDFShared.Classes.ExecutionManager.SplittingOptions, string>(option, global::PDFShared.Classes.ExecutionManager.GetSplittingOptionDescription(option));
        }
    }
}
