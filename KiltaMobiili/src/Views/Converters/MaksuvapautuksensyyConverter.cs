/*
 * Shows a fee exemption reason as its Syy text. Any other value, null included, gives null through
 * the as-cast rather than an exception, and converting back is not supported.
 */
using System;
using System.Globalization;
using KiltaMobiili.BLL;
using Xamarin.Forms;

namespace KiltaMobiili.Views.Converters
{
    /// <summary>
    /// Shows a fee exemption reason by its text.
    /// </summary>
    public class MaksuvapautuksensyyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as JasenmaksuvapautuksenSyy)?.Syy;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
