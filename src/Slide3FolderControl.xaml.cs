using System.Windows.Controls;


namespace Setup {
  /// <summary>
  /// Interaction logic for Slide3FolderControl.xaml
  /// </summary>
  public partial class Slide3FolderControl : UserControl {
    /// <summary>
    /// Layout and bindings come from the XAML through InitializeComponent.
    /// </summary>
    public Slide3FolderControl() {
      InitializeComponent();
    }
  }
}
