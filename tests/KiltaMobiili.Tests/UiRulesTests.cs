using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Ixrovel.Asetukset;
using Ixrovel.Language;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Asetukset;
using KiltaMobiili.Language;
using KiltaMobiili.Views.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace KiltaMobiili.Tests
{
    [Collection("AppState")]
    public class UiRulesTests
    {
        private static readonly CultureInfo Fi = new CultureInfo("fi-FI");

        [Fact]
        public void InvertBooleanTurnsTrueToFalse()
        {
            Assert.Equal(false, new InvertBooleanConverter().Convert(true, typeof(bool), null, Fi));
            Assert.Equal(true, new InvertBooleanConverter().Convert(false, typeof(bool), null, Fi));
        }

        [Fact]
        public void NullOrBlankValueIsHidden()
        {
            var converter = new NullToVisibilityConverter();
            Assert.Equal(false, converter.Convert(null, typeof(bool), null, Fi));
            Assert.Equal(false, converter.Convert(" ", typeof(bool), "True", Fi));
            Assert.Equal(true, converter.Convert("https://127.0.0.1/lasku.pdf", typeof(bool), null, Fi));
        }

        [Fact]
        public void PassiveRowIsDimmedToParameter()
        {
            var converter = new BooleanToOpacityConverter();
            Assert.Equal(0.3, converter.Convert(true, typeof(double), "0.3", Fi));
            Assert.Equal(1.0, converter.Convert(false, typeof(double), "0.3", Fi));
        }

        [Fact]
        public void MissingPhoneShowsDash()
        {
            Assert.Equal("-", new PhoneToDashConverter().Convert(null, typeof(string), null, Fi));
            Assert.Equal("040 123", new PhoneToDashConverter().Convert("040 123", typeof(string), null, Fi));
        }

        [Fact]
        public void TranslateLooksUpLabelsAndAppTexts()
        {
            LanguageManager.SelectedLanguage = Kieli.Suomi;
            LanguageManager.LoadResources();
            LanguageManager.AddResourcesToDictionary(LanguageManagerIxrovel.CustomContent);

            Assert.Equal("Kirjaudu ulos", new TranslateExtension { Value = "Labels.KirjauduUlos" }.ProvideValue(null));
            Assert.Equal("office@members.example", new TranslateExtension { Value = "CustomContent.JasenpalvelutEmail" }.ProvideValue(null));
        }

        [Fact]
        public async Task OptionsMenuListsEntriesTheSettingsTurnOnAndSignOut()
        {
            FieldInfo asetuksetInstance = typeof(AsetuksetBase).GetField("_asetuksetInstance", BindingFlags.NonPublic | BindingFlags.Static);
            object aiemmatAsetukset = asetuksetInstance.GetValue(null);
            string aiempiTunniste = AsetuksetBase.Konfiguraatiotunniste;
            Application aiempiApp = Application.Current;
            string[] valinnat = null;
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) =>
            {
                valinnat = args.Buttons.ToArray();
                args.SetResult(args.Cancel);
            });
            try
            {
                // Settings are looked up in the assembly of the running app; its constructor would need a phone.
                Application.Current = (Application)RuntimeHelpers.GetUninitializedObject(typeof(TestiApp));
                AsetuksetBase.Konfiguraatiotunniste = "UiTesti";
                asetuksetInstance.SetValue(null, null);
                LanguageManager.SelectedLanguage = Kieli.Suomi;

                await UiUtils.NaytaToimintovalikko(new ContentPage { IsPlatformEnabled = true }, null);
            }
            finally
            {
                MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
                asetuksetInstance.SetValue(null, aiemmatAsetukset);
                AsetuksetBase.Konfiguraatiotunniste = aiempiTunniste;
                Application.Current = aiempiApp;
            }

            Assert.Equal(new[] { "Omat tietoni", "Tietosuojaseloste", "Kirjaudu ulos" }, valinnat);
        }

        private class TestiApp : Application
        {
        }

        // Ixrovel's settings with the member details and the privacy statement put in the menu.
        [Konfiguraatioversio("UiTesti")]
        public class UiTestiAsetukset : AsetuksetIxrovel
        {
            public override bool JasenTiedotToimintoValikossa => true;
            public override string TietosuojaselosteLinkki => "http://127.0.0.1/tietosuoja";
        }
    }
}
