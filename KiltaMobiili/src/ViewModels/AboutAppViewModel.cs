using System;
using KiltaMobiili.Asetukset;

namespace KiltaMobiili.ViewModels
{
    public class AboutAppViewModel : ViewModelBase
    {
        public string AppName
        {
            get
            {
                return Asetukset.Sovellusnimi;
            }
        }

        public string Otsikko
        {
            get
            {
                return Language.LanguageManager.Labels.TietoaSovelluksesta;
            }
        }

        public string Copyright
        {
            get
            {
                // The year is read from the device clock on every get, so the line follows the
                // current year.
                return $"© {DateTime.Now.Year} Torvoro Oy";
            }
        }

        public string Version
        {
            get
            {
                return $"{Language.LanguageManager.Labels.Versionumero} {App.AppVersion}";
            }
        }
    }
}
