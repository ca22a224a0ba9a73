using System.Windows.Controls;


namespace Setup {
  /// <summary>
  /// Interaction logic for Slide0CangeOrRepairControl.xaml
  /// </summary>
  public partial class Slide0CangeOrRepairControl : UserControl {
    /// <summary>
    /// Layout and bindings come from the XAML through InitializeComponent.
    /// </summary>
    public Slide0CangeOrRepairControl() {
      this.InitializeComponent();
    }
  }
}
