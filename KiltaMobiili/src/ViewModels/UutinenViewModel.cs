/*
 * Exposes one news item's fields for binding and opens its link in the device browser when
 * TapCommand runs. ShowSource is a plain flag that raises no notification.
 */
using System;
using KT.Utils.Mobile;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace KiltaMobiili.ViewModels
{
    public class UutinenViewModel
    {
        private readonly BLL.Uutinen _uutinen;
        public UutinenViewModel(BLL.Uutinen uutinen)
        {
            _uutinen = uutinen;
            TapCommand = new Command(NavigateToUri);
        }

        public string Source => _uutinen.Source;
        public bool ShowSource { get; set; }

        public string Otsikko => _uutinen.Otsikko;
        public DateTime? Pvm => _uutinen.Pvm;
        public string Linkki => _uutinen.Linkki;
        public string EnclosureUrl => _uutinen.Enclosure.Url;

        public Command TapCommand { get; }

        private void NavigateToUri()
        {
            // The link goes through WebUtils.FormatUrl before it is parsed into a Uri.
            Browser.OpenAsync(new Uri(WebUtils.FormatUrl(Linkki, false)));
        }
    }
}
