using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace KiltaMobiili.Views.Converters
{
    /// <summary>
    /// Turns the bytes of an association's picture into an ImageSource; no bytes give no image.
    /// </summary>
    public class YhdistyskuvaToImagesourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var kuva = value as byte[];
            if (kuva == null || kuva.Length == 0)
            {
                return null;
            }
            return ImageSource.FromStream(() => new MemoryStream(kuva));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
