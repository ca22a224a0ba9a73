/*
 * The final slide's Next command closes the wizard window through the main view model's
 * CloseWindowAction.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;


namespace Setup {
  internal class VmInstallComplite : BaseViewModel {
    public VmInstallComplite(MainViewModel mainView) {
      NextCommand = new DelegateCommandWithOutParametr(() => {
        mainView.CloseWindowAction();
      });
    }

    public ICommand NextCommand { get; private set; }
  }
}
