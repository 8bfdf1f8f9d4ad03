using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using KiltaMobiili.Droid.ExportRenderers;
using System.ComponentModel;
using Android.Views;
using Android.Widget;
using Button = Xamarin.Forms.Button;

[assembly: ExportRenderer(typeof(Button), typeof(CustomButtonRenderer))]
namespace KiltaMobiili.Droid.ExportRenderers
{
    public class CustomButtonRenderer : ButtonRenderer
    {
        public CustomButtonRenderer(Context context)
            : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            // Colors are applied only once the native control exists.
            if (Control != null)
            {
                SetColors();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Colors are recalculated only when IsEnabled changes. A later change to TextColor or
            // BackgroundColor is not re-applied here.
            if (e.PropertyName == Button.IsEnabledProperty.PropertyName)
            {
                SetColors();
            }
        }

        /// <summary>
        /// A disabled button is shown by scaling the alpha of both colors to 40%. For example, an
        /// opaque color with alpha 1.0 becomes 0.4. A color left at its default keeps the native
        /// one.
        /// </summary>
        private void SetColors()
        {
            if (!Element.TextColor.IsDefault)
                (Control as TextView).SetTextColor(Element.IsEnabled ? Element.TextColor.ToAndroid() : Element.TextColor.MultiplyAlpha(0.4).ToAndroid());
            if (!Element.BackgroundColor.IsDefault)
                Control.SetBackgroundColor(Element.IsEnabled ? Element.BackgroundColor.ToAndroid() : Element.BackgroundColor.MultiplyAlpha(0.4).ToAndroid());
        }
    }
}
