/*
 * Wraps a non-null Action as a command that ignores its parameter and is always executable; a null
 * action fails in the constructor with ArgumentNullException.
 */
using System;


namespace Setup {
  /// <summary>
  ///   Простейшая команда "выполнить действие" без параметра
  /// </summary>
  internal class ActionCommandWithOutParametr : AbstractCommand {
    protected readonly Action _execute;

    public ActionCommandWithOutParametr(Action execute) {
      if (execute == null) throw new ArgumentNullException();

      _execute = execute;
    }

    public override void Execute(object parameter) {
      _execute();
    }

    public override bool CanExecute(object parameter) {
      return true;
    }
  }
}
