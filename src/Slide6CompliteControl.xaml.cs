using System.Windows.Controls;


namespace Setup {
  /// <summary>
  /// Interaction logic for Slide6CompliteControl1.xaml
  /// </summary>
  public partial class Slide6CompliteControl1 : UserControl {
    /// <summary>
    /// Layout and bindings come from the XAML through InitializeComponent.
    /// </summary>
    public Slide6CompliteControl1() {
      InitializeComponent();
    }
  }
}
