using System.Windows.Controls;


namespace Setup {
  /// <summary>
  /// Interaction logic for Slide4AdditionalControl.xaml
  /// </summary>
  public partial class Slide4AdditionalControl : UserControl {
    /// <summary>
    /// Layout and bindings come from the XAML through InitializeComponent.
    /// </summary>
    public Slide4AdditionalControl() {
      InitializeComponent();
    }
  }
}
