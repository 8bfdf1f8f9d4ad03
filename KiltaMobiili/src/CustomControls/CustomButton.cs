using Xamarin.Forms;

namespace KiltaMobiili.CustomControls
{
    /// <summary>
    /// A Button of its own type, so styles and renderers can target it.
    /// </summary>
    public class CustomButton : Button
    {
    }
}
