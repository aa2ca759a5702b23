using System;
using System.Windows;
using System.Windows.Input;

namespace Google.Play.Games.WpfUtils.Views {
public static class WindowExtensions {
  /// <summary>
  /// Starts dragging <paramref name="window" /> when <paramref name="changedButton" /> is the left
  /// button. DragMove throws when the button is already up again (a quick click), which is
  /// ignored.
  /// </summary>
  public static void SafeDragMove(this Window window, MouseButton changedButton) {
    if (changedButton != MouseButton.Left) {
      return;
    }
    try {
      window.DragMove();
    } catch (InvalidOperationException) {
    }
  }
}
}
