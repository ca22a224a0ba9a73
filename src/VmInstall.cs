/*
 * Runs the install behind the progress slide. Install disables navigation and starts WixSharp's
 * GenericSetup with the folder from VmFolder, and each progress event refreshes CurrentActionName.
 * On completion the folder's access rights are widened, and an optional driver MSI is unpacked and
 * installed the same way. Finally Next is re-enabled and executed.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Input;
using Process = System.Diagnostics.Process;


namespace Setup {
  internal class VmInstall : BaseViewModel {
    public VmInstall(MainViewModel mainView) {
      MainViewModel = mainView;
      BackCommand = mainView.BackCommand;
      NextCommand = mainView.NextCommand;
      CancelCommand = mainView.CancelCommand;
    }

    private MainViewModel MainViewModel { get; }
    public ICommand BackCommand { get; private set; }
    public ICommand NextCommand { get; private set; }
    public ICommand CancelCommand { get; private set; }
    private WixSharp.UI.GenericSetup Setup { get; set; }
    private WixSharp.UI.GenericSetup SetupGuardant { get; set; }

    public string CurrentActionName {
      get {
        if (Setup != null) {
          // Keeps the part of the action text before the first "Файл" or "Раздел" marker. A text
          // starting with a marker yields the part after it, for example "Файл: a.dll" gives ":
          // a.dll". A text made only of markers gives an empty array, so the full text is
          // returned.
          string[] ss = Setup.CurrentActionName.Split(new[] {
            "Файл", "Раздел"
          }, StringSplitOptions.RemoveEmptyEntries);
          if (ss.Length > 0) {
            return ss[0];
          }
          return Setup.CurrentActionName;
        }
        return string.Empty;
      }
    }

    public void Install() {
      // Back and Next stay disabled for the whole install; only the completion handlers turn Next
      // back on.
      MainViewModel.CanBack = false;
      MainViewModel.CanNext = false;
      Setup = new WixSharp.UI.GenericSetup(App.MsiFile, false);
      Setup.ProgressChanged += SetupOnProgressChanged;
      string folder = MainViewModel.Folder.FullPath;
      Setup.SetupComplete += SetupOnSetupComplete;
      // The folder and CUSTOM_UI=true go in as MSI public properties. The folder is quoted so
      // paths with spaces stay one value.
      Setup.StartInstall($"INSTALLDIR=\"{folder}\" CUSTOM_UI=true");
    }

    private void SetupOnSetupComplete() {
      // Grants the current user full control of the install folder before any driver install.
      // Errors are ignored inside SetFullAccess, so a failed change does not stop the wizard.
      SetFullAccess(MainViewModel.Folder.FullPath);
      if (MainViewModel.Folder.NeedInstallGuardant) {
        string guardantSetup = "GrdDriversRUx64.msi";
        if (!Environment.Is64BitOperatingSystem) {
          guardantSetup = "GrdDriversRUx86.msi";
        }

        using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Setup.Resources." + guardantSetup)) {
          if (stream == null) {
            throw new ArgumentException(guardantSetup);
          }
          string tmpDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
          Directory.CreateDirectory(tmpDir);
          string tmpPath = Path.Combine(tmpDir, guardantSetup);
          using (var file = new FileStream(tmpPath, FileMode.CreateNew, FileAccess.Write, FileShare.None)) {
            stream.CopyTo(file);
          }
          SetupGuardant = new WixSharp.UI.GenericSetup(tmpPath, false);
          // When the driver package reports it cannot be installed, the completion path runs
          // directly so the wizard still advances.
          if (SetupGuardant.CanInstall) {
            SetupGuardant.ProgressChanged += SetupOnProgressChanged;
            SetupGuardant.SetupComplete += SetupGuardantOnSetupComplete;
            SetupGuardant.StartInstall("CUSTOM_UI=true");
          } else {
            SetupGuardantOnSetupComplete();
          }
        }
      } else {
        MainViewModel.CanNext = true;
        MainViewModel.CanCancel = false;
        // Same ending as SetupGuardantOnSetupComplete: Next is re-enabled, Cancel is disabled and
        // the wizard moves to the next slide.
        NextCommand.Execute(null);
      }
    }

    private void SetupGuardantOnSetupComplete() {
      MainViewModel.CanNext = true;
      MainViewModel.CanCancel = false;
      NextCommand.Execute(null);
    }

    private void SetupOnProgressChanged(object sender, EventArgs eventArgs) {
      // This only raises a change notification; the binding then reads CurrentActionName, which
      // parses the setup's current action.
      InvalidateProperty("CurrentActionName");
    }

    private static void SetFullAccess(string path) {
      try {
        var dInfo = new DirectoryInfo(path);
        DirectorySecurity dSecurity = dInfo.GetAccessControl();

        // The rule targets the current user's SID with ObjectInherit and ContainerInherit, so
        // files and subfolders created later inherit full control.
        dSecurity.AddAccessRule(new FileSystemAccessRule(WindowsIdentity.GetCurrent().User,
          FileSystemRights.FullControl,
          InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit,
          PropagationFlags.None,
          AccessControlType.Allow));

        dInfo.SetAccessControl(dSecurity);
      } catch (Exception) {
      }
    }

    private static bool IsWinVistaOrHigher() {
      var OsVersion = Environment.OSVersion;
      return OsVersion.Platform == PlatformID.Win32NT && OsVersion.Version.Major >= 6;
    }

    /// <summary>
    /// Uses netsh to delete and then re-add an inbound allow rule for the executable under bin in
    /// the install folder. Vista and newer use advfirewall rules; older systems use the
    /// allowedprogram list. Deleting first avoids duplicate rules on a rerun. Each call is awaited,
    /// and failures are ignored.
    /// </summary>
    private static void FireWall(string path) {
      string appPath = path + @"\bin\postgres.exe";
      string appName = "CALTABEX-LEADER PortableServer";
      if (IsWinVistaOrHigher()) {
        try {
          var process = new Process();
          process.StartInfo.Arguments = "advfirewall firewall delete rule name=\"" + appName + "\" program=\"" + appPath + "\"";
          process.StartInfo.FileName = @"C:\Windows\System32\netsh.exe";
          process.StartInfo.CreateNoWindow = true;
          process.StartInfo.UseShellExecute = false;
          process.StartInfo.Verb = "runas";
          process.Start();
          process.WaitForExit();
        } catch (Exception) {
        }
        try {
          var process = new Process();
          process.StartInfo.Arguments = "advfirewall firewall add rule name=\"" + appName + "\" dir=in action=allow program=\"" + appPath +
                                        "\" enable=yes";
          process.StartInfo.FileName = @"C:\Windows\System32\netsh.exe";
          process.StartInfo.CreateNoWindow = true;
          process.StartInfo.UseShellExecute = false;
          process.StartInfo.Verb = "runas";
          process.Start();
          process.WaitForExit();
        } catch (Exception) {
        }
      } else {
        try {
          var process = new Process();
          process.StartInfo.Arguments = "firewall delete allowedprogram \"" + appPath + "\"";
          process.StartInfo.FileName = @"C:\Windows\System32\netsh.exe";
          process.StartInfo.CreateNoWindow = true;
          process.StartInfo.UseShellExecute = false;
          process.StartInfo.Verb = "runas";
          process.Start();
          process.WaitForExit();
        } catch (Exception) {
        }
        try {
          var process = new Process();
          process.StartInfo.Arguments = "firewall add allowedprogram \"" + appPath + "\" \"" + appName + "\" ENABLE";
          process.StartInfo.FileName = @"C:\Windows\System32\netsh.exe";
          process.StartInfo.CreateNoWindow = true;
          process.StartInfo.UseShellExecute = false;
          process.StartInfo.Verb = "runas";
          process.Start();
          process.WaitForExit();
        } catch (Exception) {
        }
      }
    }
  }
}
