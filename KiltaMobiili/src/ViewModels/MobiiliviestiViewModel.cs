/*
 * Exposes one message entity to the view: the text fields pass through, the flags ending in Loytyy
 * decide what is shown, and the command opens the message's link.
 */
using System;
using Xamarin.Forms;
using KiltaMobiili.BLL;
using System.Runtime.CompilerServices;
using KiltaMobiili.AppComponents;

namespace KiltaMobiili.ViewModels
{
    public class MobiiliviestiViewModel : ViewModelBase
    {
        private Command _avaaLinkkiCommand;

        public Mobiiliviesti Entity { get; }

        public MobiiliviestiViewModel(Mobiiliviesti viesti)
        {
            Entity = viesti;
        }

        public string Viesti { get { return Entity.Viesti; } }
        public string Otsikko { get { return Entity.Otsikko; } }
        public DateTime? Luotu { get { return Entity.Luotu; } }
        /// <summary>
        /// These flags use IsNullOrEmpty, so a title or sender made only of whitespace still counts
        /// as present.
        /// </summary>
        public bool OtsikkoLoytyy { get { return !string.IsNullOrEmpty(Entity.Otsikko); } }
        public bool LahettajaLoytyy { get { return !string.IsNullOrEmpty(Entity.Lahettaja); } }
        public string Linkkiteksti
        {
            get {
                // The label comes from the configured texts, not from the message.
                return Asetukset.Tekstit.ViestitAvaaViesti;
            }
        }
        public bool UrlLoytyy { get { return !string.IsNullOrEmpty(Entity.Url); } }
        public string ViestinAllekirjoitus { get { return Entity.ViestinAllekirjoitus; } }

        public Command AvaaLinkkiCommand
        {
            // Created once on first read. Its handler repeats the UrlLoytyy test, so running it
            // without a URL does nothing.
            get { return _avaaLinkkiCommand ?? (_avaaLinkkiCommand = new Command(HandleLinkTapped)); }
        }

        private async void HandleLinkTapped()
        {
            if (!string.IsNullOrEmpty(Entity.Url))
            {
                await UiUtils.OpenUriAsync(Entity.Url);
            }
        }
    }
}
