using System.Globalization;

namespace Google.Play.Games.WpfUtils.Localization {
/// <summary>
/// The UI culture the views are laid out for, set once the installer has chosen it at start-up.
/// It holds no WPF type, so code that sets it also runs where WPF is absent.
/// </summary>
public static class Layout {
  public static CultureInfo Culture { get; set; } = CultureInfo.CurrentUICulture;
}
}
