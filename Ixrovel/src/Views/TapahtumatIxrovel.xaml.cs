/*
 * Tabbed page that lists events in three tabs, one per organisation level. Each time it appears,
 * it adds the tabs once, then loads events through the view model and passes the same result to
 * every tab.
 */
using System;
using Ixrovel.ViewModels;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.BasePages;
using Ixrovel.Language;
using Ixrovel.Asetukset;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrovel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TapahtumatIxrovel : BaseTabbedPage
    {
        readonly TapahtumatViewModelSeniorit _viewModel;

        public TapahtumatIxrovel()
        {
            _viewModel = new TapahtumatViewModelSeniorit(KiltaAuthenticationManager, null);
            Title = LanguageManager.Labels.Tapahtumat;
            BackgroundColor = TyyliasetuksetIxrovel.IxrovelHarmaa;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // ContentCreated keeps repeat appearances from adding the three tabs again.
            if (!ContentCreated) {
                Children.Add(new Tapahtumalista(LanguageManagerIxrovel.CustomContent.Liitto, Organisaatiotyyppi.Valtakunnallinen));
                Children.Add(new Tapahtumalista(LanguageManagerIxrovel.CustomContent.Piiri, Organisaatiotyyppi.Piiri));
                Children.Add(new Tapahtumalista(LanguageManagerIxrovel.CustomContent.Paikallisyhdistykset, Organisaatiotyyppi.Paikallisyhdistys));

                ContentCreated = true;
            }
            // Not awaited, so OnAppearing returns before loading finishes, and events reload on
            // every appearance.
            LataaTapahtumat();
        }

        protected async void LataaTapahtumat()
        {
            await _viewModel.LoadData();
            // The foreach casts each child to Tapahtumalista, so adding any other page type to
            // Children would throw InvalidCastException here.
            foreach (Tapahtumalista item in Children) {
                item.SetTapahtumat(_viewModel.Tapahtumat);
            }
        }
    }
}
