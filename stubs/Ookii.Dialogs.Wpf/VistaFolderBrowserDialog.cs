// Замена библиотеки Ookii.Dialogs.Wpf (NuGet здесь её не отдаёт): только то, что вызывает src/VmFolder.cs.
// Передаёт работу диалогу System.Windows.Forms.FolderBrowserDialog из .NET Framework.
using System;
using System.Windows.Forms;


namespace Ookii.Dialogs.Wpf {
  /// <summary>
  ///   Диалог выбора папки
  /// </summary>
  public class VistaFolderBrowserDialog {
    public Environment.SpecialFolder RootFolder { get; set; }
    public bool ShowNewFolderButton { get; set; }
    public string Description { get; set; }
    public bool UseDescriptionForTitle { get; set; }
    public string SelectedPath { get; set; }

    /// <summary>
    ///   true, если пользователь выбрал папку и нажал OK
    /// </summary>
    public bool? ShowDialog() {
      using (var dialog = new FolderBrowserDialog()) {
        dialog.RootFolder = RootFolder;
        dialog.ShowNewFolderButton = ShowNewFolderButton;
        dialog.Description = Description;
        if (dialog.ShowDialog() != DialogResult.OK) {
          return false;
        }
        SelectedPath = dialog.SelectedPath;
        return true;
      }
    }
  }
}
