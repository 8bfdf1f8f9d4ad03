using System;
using System.Globalization;
using Xamarin.Forms;

namespace KiltaMobiili.Views.Converters
{
    /// <summary>
    /// A date is visible when it is set: null and DateTime.MinValue give false.
    /// </summary>
    public class DateTimeToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime date && date != DateTime.MinValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
