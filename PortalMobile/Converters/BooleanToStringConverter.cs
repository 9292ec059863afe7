using System;
using System.Globalization;
using Xamarin.Forms;

namespace PortalMobile.Converters
{
    /// <summary>
    /// Turns a bool into an icon text; ConverterParameter 0 gives the bookmark icon, filled when true.
    /// </summary>
    public class BooleanToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isBookmarked && isBookmarked ? "★" : "☆";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
