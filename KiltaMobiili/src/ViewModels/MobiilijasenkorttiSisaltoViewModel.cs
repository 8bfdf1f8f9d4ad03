/*
 * Wraps one membership-card content item for display: the name and description pass straight
 * through, the picture is built on first read, and a tap opens either a web page or a sub-page of
 * card content. NaytaLinkki tests the same two conditions that HandleTapCommand branches on, so
 * the link is shown exactly when a tap can navigate.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using KiltaMobiili.BLL;
using KT.Utils.Mobile;
using KiltaMobiili.Views;

namespace KiltaMobiili.ViewModels
{
    public class MobiilijasenkorttiSisaltoViewModel : ViewModelBase
    {
        private readonly MobiilijasenkorttiSisalto sisalto;
        private readonly bool showBusyIndicator;
        ImageSource _imageSource;
        Command _tapCommand;

        public MobiilijasenkorttiSisaltoViewModel(MobiilijasenkorttiSisalto sisalto, bool showBusyIndicator)
        {
            this.sisalto = sisalto;
            this.showBusyIndicator = showBusyIndicator;
        }

        public string Nimi { get { return sisalto.Nimi; } }
        public string Kuvaus { get { return sisalto.Kuvaus; } }

        public ImageSource ImageSource {
            get
            {
                // Built lazily and then kept. KuvaUrl must be an absolute URI, or the Uri
                // constructor throws from this getter. A blank KuvaUrl leaves the source null, so
                // every later read checks again.
                if (_imageSource == null && !string.IsNullOrWhiteSpace(sisalto.KuvaUrl))
                {
                    _imageSource = new UriImageSource {
                        Uri = new Uri(sisalto.KuvaUrl),
                        CachingEnabled = true
                    };
                }

                return _imageSource;
            }

            set {
                _imageSource = value;
                OnPropertyChanged(nameof(ImageSource));
            }
        }

        public bool NaytaLinkki { get { return (sisalto.KategoriaId > 0 || !string.IsNullOrWhiteSpace(sisalto.NavigateUrl)); } }

        public string Linkkiteksti { get { return "Lue lisää"; } }

        /// <summary>
        /// Created on first read and reused after that.
        /// </summary>
        public Command TapCommand { get { return _tapCommand ?? (_tapCommand = new Command(HandleTapCommand)); } }

        private async void HandleTapCommand()
        {
            // NavigateUrl takes priority over KategoriaId when both are set. With neither set, the
            // tap does nothing.
            if (!string.IsNullOrWhiteSpace(sisalto.NavigateUrl))
            {
                await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new WebViewPage(Nimi, sisalto.NavigateUrl.FormatUrl(), false, showBusyIndicator));
            }
            else if (sisalto.KategoriaId > 0)
            {
                await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new MobiilijasenkorttiSisaltosivu(new MobiilijasenkorttiSisaltosivuViewModel(0, sisalto.Id, true) { Otsikko = sisalto.Nimi}));
            }
        }
    }
}
