/*
 * Shows an alert as soon as the page appears and, once the user dismisses it, pops this page off
 * the navigation stack.
 */
using System;
using Xamarin.Forms;

namespace KiltaMobiili.Views
{
    public class UnderConstruction : ContentPage
    {
        protected override void OnAppearing()
        {
            base.OnAppearing();
            ShowMessage();
        }

        private async void ShowMessage()
        {
            await DisplayAlert("Ilmoitus", "Tietoja ei saatavilla", "Palaa takaisin");
            await Navigation.PopAsync();
        }
    }
}
