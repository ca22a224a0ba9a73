/*
 * Base for all view models; it raises PropertyChanged for a given name. Subclass setters pass the
 * name as a string literal, which must match the bound property exactly.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using Setup.Properties;


namespace Setup {
  internal class BaseViewModel : INotifyPropertyChanged {
    [NotifyPropertyChangedInvocator]
    protected virtual void InvalidateProperty(string propertyName) {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public event PropertyChangedEventHandler PropertyChanged;
  }
}
