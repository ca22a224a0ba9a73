using System;


namespace Setup.Properties {
  /// <summary>
  ///   Отмечает метод, который сообщает об изменении свойства (INotifyPropertyChanged)
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  internal sealed class NotifyPropertyChangedInvocatorAttribute : Attribute {
  }
}
