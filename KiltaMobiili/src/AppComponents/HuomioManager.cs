/*
 * Fetches notices from the web API and merges them into the main menu's observable collection in
 * place, so bound views see the change. A news or election notice replaces the menu item of its
 * own type at the same index, or is inserted at the top when no such item exists. Notices of any
 * other type are skipped. Only items tagged with the Huomio section are considered, so other menu
 * entries are never touched.
 */
using KiltaMobiili.Asetukset;
using KiltaMobiili.BLL;
using KiltaMobiili.ViewModels;
using KiltaMobiili.WebApi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace KiltaMobiili.AppComponents
{
    public class HuomioManager
    {
        private readonly System.Collections.ObjectModel.ObservableCollection<MainMenuItem> _mainMenuItems;

        public HuomioManager(System.Collections.ObjectModel.ObservableCollection<MainMenuItem> mainMenuItems)
        {
            _mainMenuItems = mainMenuItems;
        }

        /// <summary>
        /// Reads the token from the shared app context, so a user must be signed in; on a failed
        /// API result the menu is left exactly as it was.
        /// </summary>
        public async Task HaeHuomiotVerkosta()
        {
            AsetuksetBase asetukset = AsetuksetBase.HaeAsetukset();

            // Snapshot taken before the await; each notice handled below takes the place of the
            // one it replaces, so a second notice of the same type replaces the first.
            List<MainMenuItem> nykyisetHuomiot = _mainMenuItems.Where(x => x.ItemIdentifier == AppSection.Huomio.ToString()).ToList();

            ApiResult<IEnumerable<Huomio>> huomiot = await new HuomioWebRepository(asetukset.WebApiUrl, KiltaAppContext.Current.KiltaAuthenticationManager.AuthenticationToken).GetAll();

            // Result is read only after the status check.
            if (!huomiot.StatusOk)
            {
                return;
            }

            foreach (Huomio huomio in huomiot.Result)
            {
                switch (huomio.Tyyppi)
                {
                    case HuomioTyyppi.Uutinen:
                        // News items get a link only when the notice has a URL; an empty one
                        // leaves NavigateUrl empty.
                        MainMenuItem uutinenItem = new MainMenuItem()
                        {
                            Otsikko = huomio.Otsikko,
                            Kuvaus = huomio.HuomioTeksti,
                            Kuvake = asetukset.Tekstit.IconEtusivuHuomio,
                            NavigateUrl = string.IsNullOrEmpty(huomio.Url) ? string.Empty : KT.Utils.Mobile.WebUtils.FormatUrl(huomio.Url),
                            ItemType = MainMenuItemType.Huomio,
                            ItemIdentifier = AppSection.Huomio.ToString()
                        };

                        // SingleOrDefault throws if the snapshot holds two items of this type,
                        // which the bookkeeping after the branch prevents by keeping one entry per
                        // type.
                        MainMenuItem uutinenVanha = nykyisetHuomiot.SingleOrDefault(x => x.ItemType == MainMenuItemType.Huomio);

                        if (uutinenVanha != null)
                        {
                            _mainMenuItems[_mainMenuItems.IndexOf(uutinenVanha)] = uutinenItem;
                        }
                        else
                        {
                            // Index 0 puts the notice first; if an election notice is inserted
                            // after this one, it lands above this item.
                            _mainMenuItems.Insert(0, uutinenItem);
                        }
                        // List.Remove returns false without error when the old item is null;
                        // adding the new item is what makes a later news notice in the same batch
                        // find it.
                        nykyisetHuomiot.Remove(uutinenVanha);
                        nykyisetHuomiot.Add(uutinenItem);

                        break;

                    case HuomioTyyppi.Vaali:
                        MainMenuItem vaaliItem = new MainMenuItem()
                        {
                            Otsikko = huomio.Otsikko,
                            Kuvaus = huomio.HuomioTeksti,
                            Kuvake = asetukset.Tekstit.IconEtusivuHuomio,
                            NavigateUrl = KT.Utils.Mobile.WebUtils.FormatUrl(string.Format("{0}?at={1}", huomio.Url, KiltaAppContext.Current.KiltaAuthenticationManager.AuthenticationToken), true),
                            ItemType = MainMenuItemType.VaaliHuomio,
                            ItemIdentifier = AppSection.Huomio.ToString()
                        };

                        MainMenuItem vaaliVanha = nykyisetHuomiot.SingleOrDefault(x => x.ItemType == MainMenuItemType.VaaliHuomio);

                        if (vaaliVanha != null)
                        {
                            _mainMenuItems[_mainMenuItems.IndexOf(vaaliVanha)] = vaaliItem;
                        }
                        else
                        {
                            _mainMenuItems.Insert(0, vaaliItem);
                        }
                        nykyisetHuomiot.Remove(vaaliVanha);
                        nykyisetHuomiot.Add(vaaliItem);

                        break;
                }
            }
        }
    }
}
