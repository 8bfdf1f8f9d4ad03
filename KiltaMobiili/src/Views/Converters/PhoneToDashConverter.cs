using System;
using System.Globalization;
using Xamarin.Forms;

namespace KiltaMobiili.Views.Converters
{
    /// <summary>
    /// Shows a phone number as it is, or "-" when there is none.
    /// </summary>
    public class PhoneToDashConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var puhelin = value as string;
            return string.IsNullOrWhiteSpace(puhelin) ? "-" : puhelin;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
