using Xamarin.Forms;

namespace KiltaMobiili.CustomControls
{
    /// <summary>
    /// A Label of its own type, so an implicit style and a renderer (icon and barcode fonts) can target it.
    /// </summary>
    public class CustomLabel : Label
    {
    }
}
