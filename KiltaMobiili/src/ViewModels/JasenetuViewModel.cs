/*
 * Wraps a Jasenetu entity for binding. Nimi reads and writes its Palvelu field, and Url passes
 * straight through. NaytaLinkki and AvaaSelaimessaCommand let the view show the link and open it
 * through UiUtils.OpenUri. ImageSource builds an image from the embedded Kuva bytes or from an
 * absolute KuvaUrl and caches it. The class raises no change notifications, so a view sees later
 * edits only when it rebinds.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace KiltaMobiili.ViewModels
{
    public class JasenetuViewModel
    {
        private readonly Jasenetu _jasenetu;
        /// <summary>
        /// Once this is set, later reads of ImageSource return it without checking Kuva or KuvaUrl
        /// again, so changes made to those afterwards are not reflected.
        /// </summary>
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
                // Embedded image bytes win over KuvaUrl; the source is built once and cached.
                if (_imageSource == null && _jasenetu.Kuva != null && _jasenetu.Kuva.Length > 0)
                {
                    // The delegate opens a new MemoryStream over the same byte array on each call,
                    // so the image can be loaded more than once.
                    _imageSource = new StreamImageSource
                    {
                        Stream = arg =>
                        {
                            return Task.FromResult((Stream)new MemoryStream(_jasenetu.Kuva));
                        }
                    };
                }
                else if (_imageSource == null && Uri.TryCreate(_jasenetu.KuvaUrl, UriKind.Absolute, out Uri kuvaUri))
                {
                    // A KuvaUrl that is not an absolute URI gives no image.
                    _imageSource = new UriImageSource
                    {
                        Uri = kuvaUri,
                        CachingEnabled = Device.RuntimePlatform == Device.Android
                    };
                }

                // Null when neither source applies; null is not cached, so the next read tries
                // again.
                return _imageSource;
            }
        }

        /// <summary>
        /// Whitespace-only KuvaUrl hides the image.
        /// </summary>
        public bool ShowImage => !string.IsNullOrWhiteSpace(_jasenetu.KuvaUrl) || (_jasenetu.Kuva != null && _jasenetu.Kuva.Length > 0);

        /// <summary>
        /// Each read of this property creates a new Command instance.
        /// </summary>
        public Command AvaaSelaimessaCommand => new Command(() =>
        {
            UiUtils.OpenUri(Url);
        });
    }
}
