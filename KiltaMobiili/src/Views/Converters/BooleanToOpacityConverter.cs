using System;
using System.Globalization;
using Xamarin.Forms;

namespace KiltaMobiili.Views.Converters
{
    /// <summary>
    /// true dims the element to the opacity given as the parameter (e.g. 0.3); false keeps it
    /// fully opaque.
    /// </summary>
    public class BooleanToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool b && b)
            {
                return System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
            }
            return 1.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
