/*
 * Exposes the user's notification permission from the statically imported KayttajanAsetukset as a
 * bindable property. Setting it writes through and raises a change notification. Otsikko is a
 * plain title and raises none.
 */
using KiltaMobiili.AppComponents;
using static KiltaMobiili.AppComponents.UserSettings;

namespace KiltaMobiili.ViewModels
{
    public class KayttajanAsetuksetViewModel : ViewModelBase
    {
        public bool NotifikaatiotSallittu
        {
            get { return KayttajanAsetukset.NotifikaatiotSallittu; }
            set
            {
                KayttajanAsetukset.NotifikaatiotSallittu = value;
                
                OnPropertyChanged("NotifikaatiotSallittu");
            }
        }

        public string Otsikko { get; set; }
    }
}
