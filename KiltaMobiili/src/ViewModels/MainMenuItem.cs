/*
 * Holds the data for one main menu entry and picks its header style from its type. Otsikko, Kuvaus
 * and Notification raise change notifications, so their text can update after binding; the other
 * properties do not.
 */
using KiltaMobiili.Language;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Views;
using KiltaMobiili.WebApi;
using System;
using Xamarin.Forms;

namespace KiltaMobiili.ViewModels
{
    public class MainMenuItem : ViewModelBase
    {
        private string _otsikko;
        private string _kuvaus;

        public MainMenuItem()
        {
            // Defaults to Muu, so the regular header style applies unless a type is set.
            ItemType = MainMenuItemType.Muu;
        }
        
        public string Otsikko
        {
            get { return _otsikko; }
            set { _otsikko = value; OnPropertyChanged("Otsikko"); }
        }
        
        public string OtsikkoIcon { get; set; }

        public string Kuvaus
        {
            get { return _kuvaus; }
            set { _kuvaus = value; OnPropertyChanged("Kuvaus"); }
        }
        
        public string Kuvake { get; set; }
                      
        public string NavigateUrl { get; set; }

        public string ItemIdentifier { get; set; }

        public bool VaihtuvaTeksti { get; set; }

        public Func<Page> GetNavigationPageFunction { get; set; }

        public Action Action { get; set; }

        private string notification;

        public string Notification
        {
            get { return notification; }
            set
            {
                notification = value;
                OnPropertyChanged("Notification");
            }
        }

        public MainMenuItemType ItemType { get; set; }

        /// <summary>
        /// Huomio items get the Huomio header style and every other type the regular one. ItemType
        /// raises no change notification, so set it before the item is bound.
        /// </summary>
        public Style MainMenuItemStyle
        {
            get
            {
                if (ItemType == MainMenuItemType.Huomio)
                    return Views.Styles.BoldMainMenuHuomioHeaderStyle;

                return Views.Styles.BoldMainMenuListHeaderStyle;
            }
        }
    }
}
