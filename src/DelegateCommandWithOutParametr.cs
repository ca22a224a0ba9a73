using System;


namespace Setup {
  /// <summary>
  ///   Simple command the wraps delegate without parameter
  ///   Простейшая команда "выполнить действие" без параметра
  /// добавляет делегат canExecute
  /// </summary>
  internal class DelegateCommandWithOutParametr : ActionCommandWithOutParametr {
    protected readonly Func<bool> _canExecute;

    public DelegateCommandWithOutParametr(Action execute, Func<bool> canExecute = null)
      : base(execute) {
      // A missing predicate is replaced by one returning true, so the command is enabled unless a
      // predicate is given.
      _canExecute = canExecute ?? CanExecute;
    }

    private static bool CanExecute() {
      return true;
    }

    /// <summary>
    ///   Can Execute only command is invoker return true for CanExecute
    /// Если не выполняется, то кнопка недоступна
    /// </summary>
    /// <param name="parameter"> Not use this parameter</param>
    public override bool CanExecute(object parameter) {
      // Evaluated on every requery. False disables the bound button.
      return _canExecute == null || _canExecute();
    }
  }
}
