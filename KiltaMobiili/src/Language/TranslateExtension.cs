using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Language
{
    /// <summary>
    /// Looks a text up by its key, e.g. {l:Translate Labels.Email} or
    /// {l:Translate Value=Messages.KokeileMyohemmin}. Keys are those LanguageManager holds:
    /// "Labels.X", "Messages.X" and the app's "CustomContent.X". Needs no service provider, so code
    /// can call ProvideValue(null).
    /// </summary>
    [ContentProperty("Value")]
    public class TranslateExtension : IMarkupExtension
    {
        public string Value { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return Value == null ? null : LanguageManager.GetValue(Value);
        }
    }
}
