using System.Windows.Controls;

namespace Google.Play.Games.WpfUtils.Navigation {
/// <summary>
/// Shows pages in the window's frame.
/// </summary>
public interface INavigationController {
  /// <summary>
  /// Replaces the page shown with <paramref name="page" />.
  /// </summary>
  void NavigateTo(Page page);
}
}
