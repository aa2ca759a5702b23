/*
 * Maps an InstallLocationMessageType to a brush from the application resources so WPF bindings can
 * colour install-location messages. Warning gives Yellow500Brush and Error gives Red500Brush.
 * None, any other value, or an input that is not this enum gives Grey500Brush.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Google.Play.Games.BrandedInstaller.Lib.ViewModels;

namespace Google.Play.Games.BrandedInstaller.Lib.Converters
{
    public class InstallLocationMessageTypeToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is InstallLocationMessageType type)
            {
                // FindResource throws if the key is missing from the application resources.
                return type switch
                {
                    InstallLocationMessageType.Warning => Application.Current.FindResource("Yellow500Brush"),
                    InstallLocationMessageType.Error => Application.Current.FindResource("Red500Brush"),
                    _ => Application.Current.FindResource("Grey500Brush")
                };
            }

            return Application.Current.FindResource("Grey500Brush");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter is one-way only, so binding back from a brush throws.
            throw new NotImplementedException();
        }
    }
}
