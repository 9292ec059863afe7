using System;
using System.Globalization;
using Xamarin.Forms;

namespace PortalMobile.Converters
{
    /// <summary>
    /// Rotation of a first-level menu arrow ("^"): up while its list is open, down while closed.
    /// </summary>
    public class RotationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isOpen && isOpen ? 0d : 180d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
