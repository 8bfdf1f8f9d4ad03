/*
 * Builds a contacts tabbed page and a list cell that draws one contact as a card. The page adds
 * its tabs once, on its first appearance: an association contact list when the setting enables it,
 * a maintenance contact list, and a links list. Each card cell creates its labels and links once
 * and binds them by property name to whatever item the list assigns as its context. The cell lays
 * these out as details above a row of call, email and save actions. Tapping the address runs the
 * item's map command, and the save action runs a command bound through the cell's own bindable
 * property.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using KiltaMobiili.BasePages;
using KiltaMobiili.CustomControls;
using KiltaMobiili.Language;

namespace KiltaMobiili.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Yhteystiedot : BaseTabbedPage
    {
        public Yhteystiedot()
        {  
            InitializeComponent();
        }


        /// <summary>
        /// OnAppearing runs every time the page is shown, so ContentCreated stops the tabs from
        /// being added again on each return. Tabs appear in the order they are added, so the
        /// association tab comes first when it is enabled.
        /// </summary>
        protected override async void OnAppearing()
        {
            if (!ContentCreated)
            {
                if (Asetukset.NaytaYhdistyksenHenkilotYhteystiedoissa)
                    this.Children.Add(new YhteystietoLista(Asetukset.Tekstit.JasenyhdistyksetOtsikko, true, null, false));
                this.Children.Add(new YhteystietoLista(Asetukset.Tekstit.YhteystiedotYllapitoTab, false, null, false));
                this.Children.Add(new LinkitLista());
                ContentCreated = true;
            }
        }
    }


    public class YhteystietokorttiViewCell : ViewCell
    {
        public YhteystietokorttiViewCell()
        {
            // The controls must exist before the layouts are built, because CreateMainContent and
            // CreateToolsLayout place the fields that LuoKontrollit assigns.
            LuoKontrollit();
            View = new StackLayout()
            {
                Style = Styles.CardPaddingStyle,
                Children =
                {
                    CreateOuterLayout()
                }
            };
            // https://forums.xamarin.com/discussion/60042/hit-test-visibility-in-a-listview-viewcell
            TapGestureRecognizer mapLinkRecognizer = new TapGestureRecognizer();
            // The command is looked up by name on the address label's binding context, which it
            // inherits from the card. Only the address text carries this recognizer.
            mapLinkRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, "MapLinkTapCommand");
            lblOsoite.GestureRecognizers.Add(mapLinkRecognizer);
        }


        StackLayout CreateOuterLayout()
        {
            return new StackLayout()
            {
                Style = Styles.CardOuterStyle,
                Spacing = 1,
                Children =
                {
                    CreateMainContent(),
                    CreateToolsLayout()
                }
            };
        }


        StackLayout CreateMainContent()
        {
            return new StackLayout()
            {
                Style = Styles.CardMainStyle,
                Children =
                {
                    lblOtsikko,
                    new StackLayout()
                    {
                        Children =
                        {
                            lblLisanimi,
                            lblPuhelin,
                            lblOsoite,
                            lblEmail,
                            lWww,
                            lblLisatiedot
                        }
                    }
                }
            };
        }


        /// <summary>
        /// Each link is hidden when its data flag is false, and a hidden child takes no space, so
        /// the centred row holds only the actions that apply.
        /// </summary>
        StackLayout CreateToolsLayout()
        {
            return new StackLayout()
            {
                BackgroundColor = Color.White,
                Padding = new Thickness(5, 10, 5, 10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    new StackLayout()
                    {
                        Orientation = StackOrientation.Horizontal,
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        Spacing = 20,
                        Children =
                        {
                            lnkSoita,
                            lnkSahkoposti,
                            lnkTallenna
                        }
                    }
                }
            };
        }


        void LuoKontrollit()
        {
            Labels labels = LanguageManager.Labels;

            lblOtsikko = new Label()
            {
                Style = Styles.BigListHeaderStyle
            };
            lblOtsikko.SetBinding(Label.TextProperty, "Nimi");

            lblLisanimi = new Label();
            lblLisanimi.SetBinding(Label.TextProperty, "Lisanimi");
            lblLisanimi.SetBinding(Label.IsVisibleProperty, "LisanimiLoytyy");

            lblPuhelin = new Label();
            // The label shows PuhelinOtsikko while the call link dials Puhelin, so the text shown
            // and the number dialled come from different properties.
            lblPuhelin.SetBinding(Label.TextProperty, "PuhelinOtsikko");
            lblPuhelin.SetBinding(Label.IsVisibleProperty, "PuhelinLoytyy");

            lblEmail = new Label();
            lblEmail.SetBinding(Label.TextProperty, "Email");
            lblEmail.SetBinding(Label.IsVisibleProperty, "EmailLoytyy");

            lblOsoite = new Label();
            lblOsoite.SetBinding(Label.TextProperty, "Osoite");
            lblOsoite.SetBinding(Label.IsVisibleProperty, "OsoiteLoytyy");
            // The address is the only detail styled as a link, which matches the tap recognizer
            // added in the constructor.
            lblOsoite.Style = Styles.LinkStyle;

            lblLisatiedot = new Label();
            lblLisatiedot.SetBinding(Label.TextProperty, "Lisatiedot");
            lblLisatiedot.SetBinding(Label.IsVisibleProperty, "LisatiedotLoytyy");

            lnkSoita = new PhoneNumberLink()
            {
                Text = labels.Soita.ToUpper()
            };
            lnkSoita.SetBinding(PhoneNumberLink.PhoneNumberProperty, "Puhelin");
            lnkSoita.SetBinding(Label.IsVisibleProperty, "PuhelinLoytyy");

            lnkSahkoposti = new EmailLink()
            {
                Text = labels.Email.ToUpper()
            };
            lnkSahkoposti.SetBinding(EmailLink.EmailAddressProperty, "Email");
            lnkSahkoposti.SetBinding(Label.IsVisibleProperty, "EmailLoytyy");

            lnkTallenna = new ActionLink()
            {
                Text = labels.Tallenna.ToUpper()
            };
            // The save link has no command of its own. Its click handler forwards to
            // SaveContactCommand, and the binding below fills that from the item's property of the
            // same name.
            lnkTallenna.LinkClicked += lnkTallenna_LinkClicked;
            this.SetBinding(SaveContactCommandProperty, nameof(SaveContactCommand));

            lWww = new WebLink();
            lWww.SetBinding(Label.TextProperty, "Www");
            // A single Www value supplies both the shown text and the navigation target.
            lWww.SetBinding(WebLink.NavigateUrlProperty, "Www");
            lWww.SetBinding(Label.IsVisibleProperty, "WwwLoytyy");
        }


        public ICommand SaveContactCommand
        {
            get => (ICommand)GetValue(SaveContactCommandProperty);
            set => SetValue(SaveContactCommandProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            // The cell's context is copied to the root view before base handling, so every child
            // binding resolves against the row item given to this cell.
            View.BindingContext = BindingContext;
            base.OnBindingContextChanged();
        }
        /// <summary>
        /// When no command is bound, a click does nothing. The command receives null as its
        /// parameter.
        /// </summary>
        private void lnkTallenna_LinkClicked(object sender, EventArgs e)
        {
            if (SaveContactCommand != null)
                SaveContactCommand.Execute(null);
        }


        private Label lblOtsikko, lblLisanimi, lblPuhelin, lblOsoite, lblEmail, lblLisatiedot;
        private PhoneNumberLink lnkSoita;
        private EmailLink lnkSahkoposti;
        private ActionLink lnkTallenna;
        private WebLink lWww;
        /// <summary>
        /// The default is null and the binding is one-way, so saving stays inactive until the item
        /// supplies a command.
        /// </summary>
        public static readonly BindableProperty SaveContactCommandProperty =
            BindableProperty.Create(nameof(SaveContactCommand), typeof(ICommand), typeof(YhteystietokorttiViewCell), null, BindingMode.OneWay);
    }
}
