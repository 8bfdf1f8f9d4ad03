using System;
using System.Globalization;
using Xamarin.Forms;

namespace KiltaMobiili.Views.Converters
{
    /// <summary>
    /// Shows an amount as money in the current culture, e.g. 12.5 gives "12,50 €" in Finnish.
    /// </summary>
    public class CurrencyFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? null : string.Format(culture, "{0:C}", value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
