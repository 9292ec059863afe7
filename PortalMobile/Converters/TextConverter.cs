using System;
using System.Globalization;
using Xamarin.Forms;

namespace PortalMobile.Converters
{
    /// <summary>
    /// Rotation of a second-level menu arrow (">"): down while its list is open, right while closed.
    /// </summary>
    public class TextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isOpen && isOpen ? 90d : 0d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
