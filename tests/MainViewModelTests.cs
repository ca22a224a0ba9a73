/*
 * Checks the wizard's navigation: Next is blocked on the licence slide until the terms are
 * accepted, and Back returns to that same instance. Also checks that three different close paths
 * each call CloseWindowAction.
 */
using Xunit;


namespace Setup.Tests {
  public class MainViewModelTests {
    [Fact]
    public void NextWaitsForTheTermsAndBackReturnsToTheLicence() {
      var main = new MainViewModel();
      main.NextCommand.Execute(null);
      var licence = Assert.IsType<VmLicenseAgreement>(main.CurrentSlide);
      Assert.False(main.NextCommand.CanExecute(null));

      licence.UserAcceptTerms = true;
      main.NextCommand.Execute(null);
      Assert.Same(main.Folder, main.CurrentSlide);

      main.BackCommand.Execute(null);
      Assert.Same(licence, main.CurrentSlide);
      Assert.True(main.NextCommand.CanExecute(null));

      // These two Nexts move from the licence slide at index 1 to Folder at index 2 and then to
      // VmAdditional at index 3.
      main.NextCommand.Execute(null);
      main.NextCommand.Execute(null);
      Assert.IsType<VmAdditional>(main.CurrentSlide);
    }

    [Fact]
    public void CancelAndFinishCloseTheWindow() {
      int closed = 0;
      var main = new MainViewModel { CloseWindowAction = () => closed++ };
      main.CancelCommand.Execute(null);
      new VmUninstallSlide(main).CancelCommand.Execute(null);
      new VmInstallComplite(main).NextCommand.Execute(null);
      // Expects exactly one close call from each of the three executed commands.
      Assert.Equal(3, closed);
    }
  }
}
