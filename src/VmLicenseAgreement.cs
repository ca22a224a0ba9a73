/*
 * Ties the Next button to the license checkbox. Each UserAcceptTerms change copies its value into
 * the main view model's CanNext. Load reapplies the value when the slide is shown, and UnLoad
 * re-enables Next when leaving, so other slides are not blocked.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;


namespace Setup {
  internal class VmLicenseAgreement : BaseViewModel {
    private bool _userAcceptTerms;

    private MainViewModel Root { get; set; }

    public bool UserAcceptTerms {
      get { return _userAcceptTerms; }
      set {
        _userAcceptTerms = value;
        Root.CanNext = UserAcceptTerms;
        InvalidateProperty("UserAcceptTerms");
      }
    }

    public VmLicenseAgreement(MainViewModel mainView) {
      Root = mainView;
      BackCommand = mainView.BackCommand;
      NextCommand = mainView.NextCommand;
      CancelCommand = mainView.CancelCommand;
      // Set through the field so that construction does not touch CanNext; Load applies the value
      // when the slide appears.
      _userAcceptTerms = false;
    }

    public void Load() {
      Root.CanNext = UserAcceptTerms;
    }

    public void UnLoad() {
      Root.CanNext = true;
    }

    public ICommand BackCommand { get; private set; }
    public ICommand NextCommand { get; private set; }
    public ICommand CancelCommand { get; private set; }
  }
}
