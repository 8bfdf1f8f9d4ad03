using Android.Content;
using KiltaMobiili.Droid.ExportRenderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace KiltaMobiili.Droid.ExportRenderers
{
    public class OwnLabelRenderer : LabelRenderer
    {
        public OwnLabelRenderer(Context context)
            : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            // An explicit FontFamily on the label always wins. Otherwise the default font from the
            // settings is used, with its bold variant when the label is Bold. A renderer that loses
            // its element has no label to set a font for.
            if (e.NewElement != null && (e.NewElement.FontFamily != null || Asetukset.AsetuksetBase.HaeAsetukset().Tyyli.OletusFontti != null))
            {
                string font;

                if (e.NewElement.FontFamily != null)
                {
                    font = e.NewElement.FontFamily;
                }
                else
                {
                    if (e.NewElement.FontAttributes == Xamarin.Forms.FontAttributes.Bold)
                    {
                        font = Asetukset.AsetuksetBase.HaeAsetukset().Tyyli.OletusFonttiBold;
                    }
                    else
                    {
                        font = Asetukset.AsetuksetBase.HaeAsetukset().Tyyli.OletusFontti;
                    }
                }

                // The chosen font is treated as a file path inside the app's assets.
                Control.Typeface = Android.Graphics.Typeface.CreateFromAsset(Forms.Context.Assets, font);
            }
        }
    }
}
