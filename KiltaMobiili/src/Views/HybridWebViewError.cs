using System;
using Xamarin.Forms;

namespace KiltaMobiili.Views
{
    /// <summary>
    /// Sisältöä ei löydy error page
    /// </summary>
    public class HybridWebViewError : ContentPage
    {
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Fire-and-forget async void call, so OnAppearing returns before the alert is
            // dismissed.
            ShowMessage();
        }
        /// <summary>
        /// Metodi näyttää virhettä ja pakottaa käyttäjän takaisin etusivulle
        /// </summary>
        private async void ShowMessage()
        {
            await DisplayAlert("Virhe", "Tämä sisältö ei ole juuri nyt käytettävissä.", "Palaa takaisin");
            // Awaiting the alert first means the pop to the root page happens only after the user
            // dismisses the message.
            await Navigation.PopToRootAsync();
        }
    }
}
