using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace KiltaMobiili.ViewModels
{
    /// <summary>
    /// Wraps one member benefit for display, passing name and link reads and writes straight
    /// through to the wrapped Jasenetu.
    /// </summary>
    public class JasenetuViewModel
    {
        private readonly Jasenetu _jasenetu;
        private ImageSource _imageSource;

        public JasenetuViewModel(Jasenetu jasenetu)
        {
            _jasenetu = jasenetu;
        }

        public string Nimi
        {
            get => _jasenetu.Palvelu;
            set => _jasenetu.Palvelu = value;
        }

        public string Url
        {
            get => _jasenetu.Url;
            set => _jasenetu.Url = value;
        }

        public bool NaytaLinkki => !string.IsNullOrEmpty(Url);

        public ImageSource ImageSource
        {
            get
            {
                // Embedded image bytes win over KuvaUrl; once built from bytes the source is
                // cached, but a URL source is rebuilt on every read.
                if (_imageSource == null && _jasenetu.Kuva != null && _jasenetu.Kuva.Length > 0)
                {
                    _imageSource = new StreamImageSource
                    {
                        Stream = arg =>
                        {
                            // A fresh MemoryStream per call, because the image control may open
                            // the stream more than once and a consumed stream could not be
                            // re-read.
                            return Task.FromResult((Stream)new MemoryStream(_jasenetu.Kuva));
                        }
                    };
                }
                else if (_jasenetu.KuvaUrl != null)
                {
                    // Throws UriFormatException if KuvaUrl is not an absolute URI; an empty string
                    // also reaches this branch.
                    _imageSource = new UriImageSource
                    {
                        Uri = new System.Uri(_jasenetu.KuvaUrl),
                        CachingEnabled = Device.RuntimePlatform == Device.Android
                    };
                }

                return _imageSource;
            }
        }

        /// <summary>
        /// Whitespace-only KuvaUrl hides the image, while the getter above would still try to build
        /// a Uri from it.
        /// </summary>
        public bool ShowImage => !string.IsNullOrWhiteSpace(_jasenetu.KuvaUrl) || (_jasenetu.Kuva != null && _jasenetu.Kuva.Length > 0);

        public Command AvaaSelaimessaCommand => new Command(() =>
        {
            UiUtils.OpenUri(Url);
        });
    }
}
