/*
 * Holds the install folder and the NeedInstallGuardant flag for the folder slide, alongside the
 * shared navigation commands. FullPath starts under Program Files and can be replaced through a
 * folder dialog; VmInstall reads both values when installing.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Ookii.Dialogs.Wpf;


namespace Setup {
  internal class VmFolder : BaseViewModel {
    private string _fullPath;
    private bool _needInstallGuardant;

    public VmFolder(MainViewModel mainView) {
      this.BackCommand = mainView.BackCommand;
      this.NextCommand = mainView.NextCommand;
      this.CancelCommand = mainView.CancelCommand;
      this.FindFolderCommand = new DelegateCommandWithOutParametr(this.ExecuteFindFolderCommand);
      // A fixed subfolder name is appended, so INSTALLDIR points to a new folder under Program
      // Files rather than to Program Files itself.
      FullPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Caltabex-Leader 2.0 demo";
    }

    private void ExecuteFindFolderCommand() {
      var fd = new VistaFolderBrowserDialog();
      fd.RootFolder = Environment.SpecialFolder.MyComputer;
      fd.ShowNewFolderButton = true;
      fd.Description = "Выбор папки установки";
      fd.UseDescriptionForTitle = true;
      // ShowDialog returns a nullable bool, and only true (an OK click) replaces the path. The
      // same subfolder name is appended to the chosen folder.
      if (fd.ShowDialog() == true) {
        this.FullPath = fd.SelectedPath + "\\Caltabex-Leader 2.0 demo";
      }
    }

    public ICommand BackCommand { get; private set; }
    public ICommand NextCommand { get; private set; }
    public ICommand CancelCommand { get; private set; }
    public ICommand FindFolderCommand { get; private set; }

    public string FullPath {
      get { return _fullPath; }
      set {
        _fullPath = value;
        InvalidateProperty("FullPath");
      }
    }

    public bool NeedInstallGuardant {
      get { return _needInstallGuardant; }
      set {
        _needInstallGuardant = value;
        InvalidateProperty("NeedInstallGuardant");
      }
    }
  }
}
