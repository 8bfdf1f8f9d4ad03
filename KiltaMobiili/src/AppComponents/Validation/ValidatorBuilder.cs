using System;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace KiltaMobiili.AppComponents.Validation
{
    /// <summary>
    /// Checks the text of one entry. An invalid entry shows its text in red and its message in a
    /// label under it; a valid one gets its own colour back and the label is hidden.
    /// </summary>
    public class EntryValidator
    {
        private readonly Entry _entry;
        private readonly Func<string, string> _virhe;
        private readonly Color _tekstinVari;
        private Label _viesti;

        /// <param name="virhe">Gives the message for an invalid text, null for a valid one.</param>
        public EntryValidator(Entry entry, Func<string, string> virhe)
        {
            _entry = entry;
            _virhe = virhe;
            _tekstinVari = entry.TextColor;
        }

        public bool Validate()
        {
            string viesti = _virhe(_entry.Text?.Trim() ?? string.Empty);
            if (viesti != null && _viesti == null && _entry.Parent is Layout<View> layout)
            {
                _viesti = new Label { TextColor = Color.Red };
                layout.Children.Insert(layout.Children.IndexOf(_entry) + 1, _viesti);
            }
            if (_viesti != null)
            {
                _viesti.Text = viesti;
                _viesti.IsVisible = viesti != null;
            }
            _entry.TextColor = viesti == null ? _tekstinVari : Color.Red;
            return viesti == null;
        }
    }

    public static class ValidatorBuilder
    {
        private const string Pakollinen = "{0} on pakollinen tieto.";
        private static readonly Regex Sahkoposti = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        private static readonly Regex Puhelinnumero = new Regex(@"^\+?[0-9][0-9 \-]{3,}[0-9]$");

        /// <summary>
        /// An empty entry fails only when the field is required.
        /// </summary>
        public static EntryValidator GetRequiredEntryValidator(Entry entry, string fieldName, bool required, string messageFormat = null)
        {
            return new EntryValidator(entry, x => required && x.Length == 0 ? string.Format(messageFormat ?? Pakollinen, fieldName) : null);
        }

        public static EntryValidator GetEmailFormatEntryValidator(Entry entry, string fieldName, bool required)
        {
            return Muoto(entry, fieldName, required, Sahkoposti);
        }

        /// <summary>
        /// Digits with an optional leading + and spaces or dashes between, at least five
        /// characters, for example "+358 40 123 4567".
        /// </summary>
        public static EntryValidator GetPhoneNumberFormatEntryValidator(Entry entry, string fieldName, bool required)
        {
            return Muoto(entry, fieldName, required, Puhelinnumero);
        }

        private static EntryValidator Muoto(Entry entry, string fieldName, bool required, Regex muoto)
        {
            return new EntryValidator(entry, x =>
                x.Length == 0 ? (required ? string.Format(Pakollinen, fieldName) : null)
                : muoto.IsMatch(x) ? null : string.Format("{0} on virheellinen.", fieldName));
        }
    }
}
