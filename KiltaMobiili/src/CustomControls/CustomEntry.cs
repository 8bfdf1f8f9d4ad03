/*
 * Adds the same two bindable border properties to an Entry. The class only stores them, and the
 * platform renderer reads them to draw the border, so XAML styles can set them like any other
 * property.
 */
using Xamarin.Forms;

namespace KiltaMobiili.CustomControls
{
    /// <summary>
    /// An Entry with a border, drawn by the platform renderer from BorderColor and BorderWidth.
    /// </summary>
    public class CustomEntry : Entry
    {
        /// <summary>
        /// The default is Color.Default, the Xamarin.Forms value for no explicit color.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(
            nameof(BorderColor), typeof(Color), typeof(CustomEntry), Color.Default);

        /// <summary>
        /// The default is 0, so an entry that never sets a width asks for no border thickness.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(
            nameof(BorderWidth), typeof(int), typeof(CustomEntry), 0);

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        public int BorderWidth
        {
            get { return (int)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }
    }
}
