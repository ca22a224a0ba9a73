using System.Windows.Controls;


namespace Setup {
  /// <summary>
  /// Interaction logic for Slide1WelcomeControl.xaml
  /// </summary>
  public partial class Slide1WelcomeControl : UserControl {
    /// <summary>
    /// Layout and bindings come from the XAML through InitializeComponent.
    /// </summary>
    public Slide1WelcomeControl() {
      InitializeComponent();
    }
  }
}
