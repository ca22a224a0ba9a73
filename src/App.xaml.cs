/*
 * At startup the app applies the MahApps Blue/BaseLight style and then checks for the
 * Administrator role. An elevated process unpacks the embedded MSI to a fresh temp folder and
 * stores its path in MsiFile, where the view models read it. A non-elevated process relaunches
 * itself with the runas verb and its own arguments, then exits.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Windows;
using MahApps.Metro;


namespace Setup {
  /// <summary>
  /// Interaction logic for App.xaml
  /// </summary>
  public partial class App : Application {
    private void App_OnStartup(object sender, StartupEventArgs e) {
      ThemeManager.ChangeAppStyle(Application.Current, ThemeManager.GetAccent("Blue"), ThemeManager.GetAppTheme("BaseLight"));
      WindowsPrincipal wp = new WindowsPrincipal(WindowsIdentity.GetCurrent());
      bool IsRunAsAdmin = wp.IsInRole(WindowsBuiltInRole.Administrator);
      if (IsRunAsAdmin) {
        using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Setup.Resources.setup1.msi")) {
          if (stream == null) {
            throw new ArgumentException();
          }
          // A random folder name keeps the fixed file name unique, so FileMode.CreateNew does not
          // fail on a leftover file.
          string tmpDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
          Directory.CreateDirectory(tmpDir);
          string tmpPath = Path.Combine(tmpDir, "Caltabex-Leader2.msi");
          using (var file = new FileStream(tmpPath, FileMode.CreateNew, FileAccess.Write, FileShare.None)) {
            stream.CopyTo(file);
          }
          
          MsiFile = tmpPath;
        }
      }
      else {
        string[] args = Environment.GetCommandLineArgs();
        ProcessStartInfo startInfo = new ProcessStartInfo();
        startInfo.Verb = "runas";
        startInfo.FileName = args[0];
        if (args.Length > 1) {
          startInfo.Arguments = string.Join(" ", args, 1, args.Length - 1);
        }
        try {
          // Process.Start throws Win32Exception when the elevated launch is refused or fails, and
          // the user is then told that administrator rights are needed.
          Process.Start(startInfo);
        }
        catch (Win32Exception) {
          MessageBox.Show("Для установки программы требуются права администартора!");
        }
        // Exits in both cases, so the non-elevated instance never shows its window and never sets
        // MsiFile.
        Environment.Exit(0);
      }
    }

    public static string MsiFile { get; set; }
  }
}
