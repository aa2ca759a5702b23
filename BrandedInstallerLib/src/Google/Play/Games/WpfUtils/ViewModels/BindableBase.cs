using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Google.Play.Games.WpfUtils.ViewModels {
/// <summary>
/// Base of the view models: raises <see cref="PropertyChanged" /> when a property's value changes.
/// </summary>
public abstract class BindableBase : INotifyPropertyChanged {
  public event PropertyChangedEventHandler PropertyChanged;

  /// <summary>
  /// Stores <paramref name="value" /> and raises <see cref="PropertyChanged" /> for
  /// <paramref name="propertyName" />, unless the field already holds an equal value.
  /// </summary>
  /// <returns>Whether the value changed.</returns>
  protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null) {
    if (EqualityComparer<T>.Default.Equals(storage, value)) {
      return false;
    }
    storage = value;
    OnPropertyChanged(propertyName);
    return true;
  }

  protected void OnPropertyChanged([CallerMemberName] string propertyName = null) {
    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
  }
}
}
