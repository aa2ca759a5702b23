using System.Windows.Controls;
using System.Windows.Navigation;
using Google.Play.Games.DIUtils;
using Google.Play.Games.WpfUtils.ViewModels;

namespace Google.Play.Games.WpfUtils.Navigation {
/// <summary>
/// Navigates the frame's <see cref="NavigationService" /> and tells the view models of the pages
/// (<see cref="NavigationAwareBindableBase" />) that they were navigated from and to.
/// </summary>
public class NavigationController : INavigationController {
  private readonly IResolvable<NavigationService> _navigationServiceResolvable;
  private NavigationService _navigationService;
  private Page _currentPage;

  /// <summary>
  /// The navigation service is resolved on first use: the window provides it only once its frame
  /// exists.
  /// </summary>
  public NavigationController(IResolvable<NavigationService> navigationService) {
    _navigationServiceResolvable = navigationService;
  }

  public void NavigateTo(Page page) {
    if (_navigationService == null) {
      _navigationService = _navigationServiceResolvable.Resolve();
      // Pages are never gone back to (the frame would do so on the mouse's back button): each
      // finished navigation drops the journal.
      _navigationService.Navigated += (_, _) => {
        while (_navigationService.RemoveBackEntry() != null) {
        }
      };
    }
    (_currentPage?.DataContext as NavigationAwareBindableBase)?.OnNavigatedFrom();
    _currentPage = page;
    _navigationService.Navigate(page);
    (page.DataContext as NavigationAwareBindableBase)?.OnNavigatedTo(null);
  }
}
}
