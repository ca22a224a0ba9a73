/*
 * Drives the repair-or-remove slide for an already installed product. Repair and Uninstall each
 * run GenericSetup on the unpacked MSI after clearing all three flags, which disables every
 * button. When setup completes, a message is shown and the window closes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;


namespace Setup {
  internal class VmUninstallSlide : BaseViewModel {
    

    public VmUninstallSlide(MainViewModel mainView) {
      CanRemove = true;
      CanRepair = true;
      CanCancel = true;
      Root = mainView;
      // The CanExecute lambdas read plain properties that raise no notification. Buttons pick up
      // new values when WPF re-queries through CommandManager.RequerySuggested, which
      // AbstractCommand hooks.
      CancelCommand = new DelegateCommandWithOutParametr(() => {
        Root.CloseWindowAction();
      }, () => CanCancel);
      UnInstallCommand = new DelegateCommandWithOutParametr(ExecuteUnInstallCommand, () => CanRemove);
      RepairCommand = new DelegateCommandWithOutParametr(ExecuteRepairCommand, () => CanRepair);
    }

    private bool CanRemove { get; set; }
    private bool CanRepair { get; set; }
    private bool CanCancel { get; set; }

    private void ExecuteRepairCommand() {
      this.CanRemove = false;
      this.CanRepair = false;
      this.CanCancel = false;
      WixSharp.UI.GenericSetup s = new WixSharp.UI.GenericSetup(App.MsiFile, false);
      s.SetupComplete += SetupOnSetupComplete;
      s.StartRepair("CUSTOM_UI=true");
    }

    private void SetupOnSetupComplete() {
      MessageBox.Show("Переустановка завершена");
      // Closing runs through the UI dispatcher at Background priority, so the window is closed on
      // the UI thread whichever thread raised SetupComplete.
      Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => {
        Root.CloseWindowAction();
      }));
    }

    private MainViewModel Root { get; }

    private void ExecuteUnInstallCommand() {
      var res = MessageBox.Show("Вы действительно хотите удалить программу с Вашего компьютера?","Внимание!",MessageBoxButton.YesNo);
      if (res == MessageBoxResult.Yes) {
        this.CanRemove = false;
        this.CanRepair = false;
        this.CanCancel = false;
        WixSharp.UI.GenericSetup s = new WixSharp.UI.GenericSetup(App.MsiFile, false);
        s.SetupComplete += UninstallOnSetupComplete;
        s.ExecuteUninstall(App.MsiFile, null);
      }
    }
    private void UninstallOnSetupComplete() {
      // Success is judged by CanInstall: if the package can be installed again after removal, the
      // product counts as removed.
      MessageBox.Show(CanInstall ? "Программа успешно удалена с Вашего компьютера" : "Не удалось удалить программу с Вашего компьютера");
      Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => {
        Root.CloseWindowAction();
      }));
    }

    public ICommand CancelCommand { get; private set; }
    public ICommand UnInstallCommand { get; }
    public ICommand RepairCommand { get; }

    public bool CanInstall {
      get {
        // Each read builds a new GenericSetup for App.MsiFile and returns its CanInstall.
        WixSharp.UI.GenericSetup s = new WixSharp.UI.GenericSetup(App.MsiFile, false);
        return s.CanInstall;
      }
    }
  }
}
