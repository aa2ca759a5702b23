using System;
using System.Windows.Input;

namespace Google.Play.Games.WpfUtils.ViewModels {
/// <summary>
/// Command that runs an action, enabled while its optional condition holds.
/// </summary>
public class RelayCommand : ICommand {
  private readonly Action _execute;
  private readonly Func<bool> _canExecute;

  public RelayCommand(Action execute, Func<bool> canExecute = null) {
    _execute = execute ?? throw new ArgumentNullException(nameof(execute));
    _canExecute = canExecute;
  }

  public event EventHandler CanExecuteChanged;

  public bool CanExecute(object parameter) => _canExecute?.Invoke() ?? true;

  public void Execute(object parameter) {
    if (CanExecute(parameter)) {
      _execute();
    }
  }

  /// <summary>
  /// Tells the bound controls to ask <see cref="CanExecute" /> again.
  /// </summary>
  public void RaiseCanExecuteChanged() {
    CanExecuteChanged?.Invoke(this, EventArgs.Empty);
  }
}
}
