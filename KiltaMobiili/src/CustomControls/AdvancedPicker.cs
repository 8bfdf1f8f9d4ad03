using Xamarin.Forms;

namespace KiltaMobiili.CustomControls
{
    /// <summary>
    /// A Picker over objects that shows the property named by ItemTitleProperty of each item, for
    /// example "Nimi", and has a border drawn by the platform renderer.
    /// </summary>
    public class AdvancedPicker : Picker
    {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(
            nameof(BorderColor), typeof(Color), typeof(AdvancedPicker), Color.Default);

        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(
            nameof(BorderWidth), typeof(int), typeof(AdvancedPicker), 0);

        private string itemTitleProperty;

        public string ItemTitleProperty
        {
            get { return itemTitleProperty; }
            set
            {
                itemTitleProperty = value;
                ItemDisplayBinding = string.IsNullOrEmpty(value) ? null : new Binding(value);
            }
        }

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
