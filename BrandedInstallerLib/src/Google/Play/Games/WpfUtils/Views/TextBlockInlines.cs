using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Google.Play.Games.WpfUtils.Views {
/// <summary>
/// Lets XAML bind a list of inlines (text runs and hyperlinks a view model builds) into a
/// TextBlock, whose own Inlines cannot be bound: <c>views:TextBlockInlines.Source="{Binding ...}"</c>.
/// </summary>
public static class TextBlockInlines {
  public static readonly DependencyProperty SourceProperty = DependencyProperty.RegisterAttached(
      "Source", typeof(IEnumerable<Inline>), typeof(TextBlockInlines),
      new PropertyMetadata(null, OnSourceChanged));

  public static IEnumerable<Inline> GetSource(TextBlock textBlock) =>
      (IEnumerable<Inline>)textBlock.GetValue(SourceProperty);

  public static void SetSource(TextBlock textBlock, IEnumerable<Inline> value) =>
      textBlock.SetValue(SourceProperty, value);

  /// <summary>
  /// Replaces the text block's inlines with the new list; a null list leaves it empty.
  /// </summary>
  private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
    if (d is not TextBlock textBlock) {
      return;
    }
    textBlock.Inlines.Clear();
    if (e.NewValue is IEnumerable<Inline> inlines) {
      textBlock.Inlines.AddRange(inlines);
    }
  }
}
}
