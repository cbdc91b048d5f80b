using System.Windows.Forms;

/// <summary>
///   A text box control with a menu for displaying and inserting filter functions.
/// </summary>
public sealed partial class FilterEditor2 : UserControl {
  /// <summary>
  ///   Initializes a new instance of the <see cref="FilterEditor2"/> class.
  /// </summary>
  public FilterEditor2() {
    InitializeComponent();
    // Marking the wheel event handled stops scrolling over the box from changing the scope and
    // raising the filter-changed event.
    scopeComboBox.MouseWheel += delegate(object sender, MouseEventArgs e) { ((HandledMouseEventArgs)e).Handled = true; };
  }
}
