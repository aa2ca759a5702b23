using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace Google.Play.Games.WpfUtils.ViewModels {
/// <summary>
/// View model of a page shown through <see cref="Navigation.INavigationController" />: it is told
/// when its page is navigated to and from, and reports validation errors per property to the
/// bindings (<see cref="INotifyDataErrorInfo" />).
/// </summary>
public abstract class NavigationAwareBindableBase : BindableBase, INotifyDataErrorInfo {
  private readonly Dictionary<string, string> _errors = new Dictionary<string, string>();
  private CancellationTokenSource _navigatedCancellationTokenSource = new CancellationTokenSource();

  /// <summary>
  /// Cancelled when the page is navigated away from; work started in
  /// <see cref="OnNavigatedTo" /> stops with it.
  /// </summary>
  protected CancellationToken NavigatedCancellationToken => _navigatedCancellationTokenSource.Token;

  public bool HasErrors => _errors.Count > 0;

  public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

  /// <summary>
  /// Called after the page has been navigated to. Each visit gets a new
  /// <see cref="NavigatedCancellationToken" />.
  /// </summary>
  public virtual void OnNavigatedTo(object data) {
    if (_navigatedCancellationTokenSource.IsCancellationRequested) {
      _navigatedCancellationTokenSource = new CancellationTokenSource();
    }
  }

  /// <summary>
  /// Called when another page replaces this one; cancels <see cref="NavigatedCancellationToken" />.
  /// </summary>
  public virtual void OnNavigatedFrom() {
    _navigatedCancellationTokenSource.Cancel();
  }

  /// <summary>
  /// Sets <paramref name="errorMessage" /> as the error of <paramref name="propertyName" /> when
  /// <paramref name="hasError" /> returns true, and clears it otherwise.
  /// </summary>
  protected void HandleError(Func<bool> hasError, string errorMessage, string propertyName) {
    bool changed;
    if (hasError()) {
      changed = !_errors.TryGetValue(propertyName, out var current) || current != errorMessage;
      _errors[propertyName] = errorMessage;
    } else {
      changed = _errors.Remove(propertyName);
    }
    if (changed) {
      ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
      OnPropertyChanged(nameof(HasErrors));
    }
  }

  public IEnumerable GetErrors(string propertyName) {
    if (string.IsNullOrEmpty(propertyName)) {
      return _errors.Values.ToList();
    }
    return _errors.TryGetValue(propertyName, out var error) ? new[] { error } : Array.Empty<string>();
  }
}
}
