// Замена библиотеки MahApps.Metro (NuGet здесь её не отдаёт): только то, что вызывает src/App.xaml.cs.
// Акцент и тема - словари ресурсов с кистями, которые ChangeAppStyle добавляет в ресурсы приложения.
using System.Windows;
using System.Windows.Media;


namespace MahApps.Metro {
  /// <summary>
  ///   Акцент: цвет AccentColorBrush
  /// </summary>
  public class Accent {
    public ResourceDictionary Resources { get; } = new ResourceDictionary();
  }

  /// <summary>
  ///   Тема: кисти WhiteBrush и BlackBrush
  /// </summary>
  public class AppTheme {
    public ResourceDictionary Resources { get; } = new ResourceDictionary();
  }

  public static class ThemeManager {
    /// <summary>
    ///   Акцент по имени цвета, например "Blue"
    /// </summary>
    public static Accent GetAccent(string name) {
      var accent = new Accent();
      accent.Resources["AccentColorBrush"] = new BrushConverter().ConvertFromString(name);
      return accent;
    }

    /// <summary>
    ///   Тема "BaseLight" (светлая) или "BaseDark" (тёмная)
    /// </summary>
    public static AppTheme GetAppTheme(string name) {
      bool dark = name == "BaseDark";
      var theme = new AppTheme();
      theme.Resources["WhiteBrush"] = dark ? Brushes.Black : Brushes.White;
      theme.Resources["BlackBrush"] = dark ? Brushes.White : Brushes.Black;
      return theme;
    }

    public static void ChangeAppStyle(Application app, Accent accent, AppTheme theme) {
      app.Resources.MergedDictionaries.Add(accent.Resources);
      app.Resources.MergedDictionaries.Add(theme.Resources);
    }
  }
}
