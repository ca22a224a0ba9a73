/*
 * On load, fills the license RichTextBox from the embedded RTF resource and throws when that
 * resource is missing.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;


namespace Setup {
  /// <summary>
  /// Interaction logic for Slide2LicenseAgreementControl.xaml
  /// </summary>
  public partial class Slide2LicenseAgreementControl : UserControl {
    private void Slide2LicenseAgreementControl_OnLoaded(object sender, RoutedEventArgs e) {
      using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Setup.Resources.licence.rtf")) {
        if (stream == null) {
          throw new ArgumentException();
        }
        textBox.Selection.Load(stream, DataFormats.Rtf);
        // Collapses the selection to its start, so the freshly loaded text is not left
        // highlighted.
        textBox.Selection.Select(textBox.Selection.Start, textBox.Selection.Start);
      }
    }

    public Slide2LicenseAgreementControl() {
      InitializeComponent();
    }
  }
}
