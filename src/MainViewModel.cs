/*
 * Drives the setup wizard through a fixed, ordered list of six slide models. Back and Next move
 * CurrentSlide one position along that list, and Cancel calls a window-close callback that the
 * owner sets. Before the wizard is shown, Load can swap in a separate uninstall slide. ShowSlide
 * runs extra steps when the licence slide is left or entered and when the install slide is
 * entered.
 */
using System;
using System.Collections.Generic;


namespace Setup {
  /// <summary>
  ///   Модель главного окна: слайды мастера установки и переходы между ними
  /// </summary>
  internal class MainViewModel : BaseViewModel {
    private readonly List<BaseViewModel> _slides;
    private BaseViewModel _currentSlide;

    public MainViewModel() {
      CanBack = true;
      CanNext = true;
      CanCancel = true;
      // The CanExecute lambdas read the flags on every query, so setting CanNext later disables
      // Next; the test shows it false on the licence slide until the terms are accepted.
      BackCommand = new DelegateCommandWithOutParametr(ExecuteBackCommand, () => CanBack);
      NextCommand = new DelegateCommandWithOutParametr(ExecuteNextCommand, () => CanNext);
      // The lambda reads CloseWindowAction only when executed, so it may be set after
      // construction, as MainWindow does; if it is never set, executing Cancel throws.
      CancelCommand = new DelegateCommandWithOutParametr(() => CloseWindowAction(), () => CanCancel);
      Folder = new VmFolder(this);
      // Folder is the same instance as the third slide, so comparing CurrentSlide with Folder
      // identifies that step.
      _slides = new List<BaseViewModel> {
        new VmStartSlide(this), new VmLicenseAgreement(this), Folder, new VmAdditional(this), new VmInstall(this), new VmInstallComplite(this)
      };
      CurrentSlide = _slides[0];
    }

    /// <summary>
    ///   Если программа уже установлена, вместо мастера показывается слайд восстановления / удаления
    /// </summary>
    public void Load() {
      var uninstallSlide = new VmUninstallSlide(this);
      // The uninstall slide is not in _slides, so IndexOf gives -1 for it, and Next computes -1 +
      // 1 = 0, which shows the start slide.
      if (!uninstallSlide.CanInstall) {
        CurrentSlide = uninstallSlide;
      }
    }

    private void ExecuteBackCommand() {
      ShowSlide(_slides.IndexOf(CurrentSlide) - 1);
    }

    private void ExecuteNextCommand() {
      ShowSlide(_slides.IndexOf(CurrentSlide) + 1);
    }

    /// <summary>
    /// Callers must pass 0..5, because the List indexer throws for other values; for example, Next
    /// on Folder (index 2) shows VmAdditional (index 3).
    /// </summary>
    private void ShowSlide(int index) {
      (CurrentSlide as VmLicenseAgreement)?.UnLoad();
      // UnLoad must run on the old slide before this assignment replaces it; Load and Install then
      // run on the new one, so entering the install slide calls Install at once.
      CurrentSlide = _slides[index];
      (CurrentSlide as VmLicenseAgreement)?.Load();
      (CurrentSlide as VmInstall)?.Install();
    }

    public DelegateCommandWithOutParametr BackCommand { get; private set; }
    public DelegateCommandWithOutParametr NextCommand { get; private set; }
    public DelegateCommandWithOutParametr CancelCommand { get; private set; }
    public bool CanBack { get; set; }
    public bool CanNext { get; set; }
    public bool CanCancel { get; set; }
    public VmFolder Folder { get; private set; }
    public Action CloseWindowAction { get; set; }

    public BaseViewModel CurrentSlide {
      get { return _currentSlide; }
      set {
        _currentSlide = value;
        InvalidateProperty("CurrentSlide");
      }
    }
  }
}
