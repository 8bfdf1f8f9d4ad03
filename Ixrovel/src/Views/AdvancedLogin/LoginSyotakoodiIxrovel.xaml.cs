/*
 * Shows a Xamarin.Forms login page that wraps the given login details in a view model, makes it
 * the binding context, and forwards button taps: login goes to the view model, and back pops the
 * page off the navigation stack.
 */
using Ixrovel.ViewModels;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.WebApi;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using KiltaMobiili.BasePages;

namespace Ixrovel.Views.AdvancedLogin
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginSyotakoodiIxrovel : BaseContentPage
    {
        LoginSyotaKoodiViewModelIxrovel viewModel;
        KiltaAuthenticationManager _kiltaAuthenticationManager;


        public LoginSyotakoodiIxrovel(Kirjautumistiedot kirjautumistiedot) : base("LoginSyotakoodiIxrovel")
        {
            _kiltaAuthenticationManager = KiltaAuthenticationManager.GetInstance();
            InitializeComponent();
            // The view model owns the credentials and the login logic, so the page only relays
            // events.
            viewModel = new LoginSyotaKoodiViewModelIxrovel(kirjautumistiedot);
            BindingContext = viewModel;

        }



        /// <summary>
        /// Event handlers must return void, so the tap returns before the login finishes.
        /// </summary>
        async void Handle_Login_Clicked(object sender, EventArgs e)
        {
            await viewModel.LoginWithCredentials();
        }

        async void Handle_GoBack_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

    }
}
