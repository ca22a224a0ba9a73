/*
 * Hands the main view model's Back, Next and Cancel commands to the additional-options slide,
 * copied once at construction.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;


namespace Setup {
  internal class VmAdditional : BaseViewModel {
    public VmAdditional(MainViewModel mainView) {
      BackCommand = mainView.BackCommand;
      NextCommand = mainView.NextCommand;
      CancelCommand = mainView.CancelCommand;
    }

    public ICommand BackCommand { get; private set; }
    public ICommand NextCommand { get; private set; }
    public ICommand CancelCommand { get; private set; }
  }
}
