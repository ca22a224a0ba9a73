/*
 * Base for the wizard's commands. Subclasses supply Execute and CanExecute. The CanExecuteChanged
 * event passes each subscriber both to a private delegate and to CommandManager.RequerySuggested,
 * so WPF re-queries CanExecute on its own. RaiseCanExecuteChanged can also fire the private
 * delegate on demand from any thread by marshalling to the UI dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;


namespace Setup {
  /// <summary>
  ///   Команда-класс, реализующий BaseViewModel
  /// Не паттерн команда!
  /// </summary>
  internal abstract class AbstractCommand : BaseViewModel, ICommand {
    public abstract void Execute(object parameter);
    public abstract bool CanExecute(object parameter);
    public event EventHandler CanExecuteChanged {
      add {
        _internalCanExecuteChanged += value;
        CommandManager.RequerySuggested += value;
      }
      remove {
        _internalCanExecuteChanged -= value;
        CommandManager.RequerySuggested -= value;
      }
    }

    private EventHandler _internalCanExecuteChanged;

    protected AbstractCommand() {
    }

    /// <summary>
    ///   Имитация события
    /// Но не event
    /// можно использовать в других классах как функция.
    /// Требуется в командах.
    /// </summary>
    public void RaiseCanExecuteChanged() {
      // With no running Application or dispatcher, such as outside a WPF app, the notification is
      // dropped instead of throwing.
      if (Application.Current == null || Application.Current.Dispatcher == null) {
        return;
      }

      if (Application.Current.Dispatcher.CheckAccess()) {
        OnCanExecuteChanged();
      } else {
        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(OnCanExecuteChanged));
      }
    }

    protected virtual void OnCanExecuteChanged() {
      // Copying the delegate to a local first means a handler removed after the null check cannot
      // cause a null call.
      EventHandler e = _internalCanExecuteChanged;

      if (e != null) {
        e(this, EventArgs.Empty);
      }
    }
  }
}
