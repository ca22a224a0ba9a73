using System.Windows.Controls;


namespace Setup {
  /// <summary>
  /// Interaction logic for Slide5InstallControl.xaml
  /// </summary>
  public partial class Slide5InstallControl : UserControl {
    /// <summary>
    /// Layout and bindings come from the XAML through InitializeComponent.
    /// </summary>
    public Slide5InstallControl() {
      InitializeComponent();
    }
  }
}
