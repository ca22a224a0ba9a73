/*
 * Gives the welcome slide the main view model's Next and Cancel commands; it has no Back command.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;


namespace Setup {
  internal class VmStartSlide : BaseViewModel {
    public VmStartSlide(MainViewModel mainView) {
      NextCommand = mainView.NextCommand;
      CancelCommand = mainView.CancelCommand;
    }

    public ICommand NextCommand { get; private set; }
    public ICommand CancelCommand { get; private set; }
  }
}
