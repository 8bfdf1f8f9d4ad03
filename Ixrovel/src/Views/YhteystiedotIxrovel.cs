/*
 * Fills the contact page with its child pages the first time it appears: a unit list for
 * organisation types 1 and 3, two contact lists and the links page.
 */
using KiltaMobiili.Language;
using KiltaMobiili.Views;
using Ixrovel.Language;
using Ixrovel.ViewModels;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Ixrovel.Views
{
    public class YhteystiedotIxrovel : Yhteystiedot
    {
        protected override void OnAppearing()
        {
            // ContentCreated stops later appearances from adding the same children again.
            if (!ContentCreated)
            {
                Children.Add(new YhteystietoListaOsastot(LanguageManagerIxrovel.CustomContent.LiittoJaYhdistykset, new List<int>() { 1, 3 }));
                Children.Add(new YhteystietoLista(LanguageManagerIxrovel.CustomContent.Luottamushenkilot, true));
                Children.Add(new YhteystietoLista(LanguageManagerIxrovel.CustomContent.TekstiMuut, false));
                Children.Add(Asetukset.PageManager.GetLinkitPage());
                ContentCreated = true;
            }
        }
    }
}
