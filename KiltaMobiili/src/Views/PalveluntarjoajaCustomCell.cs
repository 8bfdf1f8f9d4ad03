/*
 * Builds a list cell that shows a bound organisation card: an optional image, a title and a
 * description, plus a tappable strip with a localised link. The constructor first creates the
 * controls in luoKontrollit, then nests them in layers of card-styled stack layouts. Every binding
 * resolves against the cell's binding context, which OnBindingContextChanged passes on to the root
 * view.
 */
using KiltaMobiili.CustomControls;
using KiltaMobiili.Language;
using System;
using Xamarin.Forms;

namespace KiltaMobiili.Views
{
    public class PalveluntarjoajaCustomCell : ViewCell
    {
        Label lblTitle;
        Label lblDescription;
        public Image image;
        ActionLink lLinkki;

        /// <summary>
        /// The controls must exist before the layouts are built, since CreateMainContent and
        /// CreateToolsLayout add the fields directly and would otherwise get null children.
        /// </summary>
        public PalveluntarjoajaCustomCell()
        {
            luoKontrollit();
            StackLayout outerPadding = new StackLayout()
            {
                Style = Styles.CardPaddingStyle
            };

            outerPadding.Children.Add(CreateOuterLayout());
            View = outerPadding;
        }

        /// <summary>
        /// Spacing 1 leaves a thin gap between the main content and the tools strip.
        /// </summary>
        private StackLayout CreateOuterLayout()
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

        private StackLayout CreateMainContent()
        {
            var innerContentStack = new StackLayout();
            innerContentStack.Children.Add(CreateItem(image, lblTitle, lblDescription));
            
            return new StackLayout()
            {
                Style = Styles.CardMainStyle,
                Children =
                {
                    innerContentStack,
                }
            };
        }

        /// <summary>
        /// The tap recognizer is bound to the same command as the link, so a tap anywhere on the
        /// white strip runs it, not only a tap on the link text.
        /// </summary>
        private StackLayout CreateToolsLayout()
        {
            var actionLinkTapped = new TapGestureRecognizer();
            actionLinkTapped.SetBinding(TapGestureRecognizer.CommandProperty, "NaytaEdutCommand");

            var innerToolsLayout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 20,
                Children =
                {
                    lLinkki
                }
            };

            var outerToolsLayout = new StackLayout()
            {
                BackgroundColor = Color.White,
                Padding = new Thickness(5,10,5,10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    innerToolsLayout
                }
            };

            outerToolsLayout.GestureRecognizers.Add(actionLinkTapped);

            return outerToolsLayout;
        }

        /// <summary>
        /// Places image, title and description in rows 0, 1 and 2 of a single star-width column, so
        /// each fills the card's width. The bottom padding is 20 and the other sides 10.
        /// </summary>
        private View CreateItem(Image img, Label title, Label lblDescription)
        {
            var grid = new Grid() { Padding = new Thickness(10, 10, 10, 20) };
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });

            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            grid.Children.Add(img, 0, 0);
            grid.Children.Add(title, 0, 1);
            grid.Children.Add(lblDescription, 0, 2);

            return grid;
        }

        /// <summary>
        /// Only the link text is set once here, from the current language's labels in upper case.
        /// All other content comes from binding paths on the context object.
        /// </summary>
        public void luoKontrollit()
        {
            lblDescription = new Label();
            lblDescription.SetBinding(Label.TextProperty, "Kuvaus");

            lblTitle = new Label();
            lblTitle.SetBinding(Label.TextProperty, "OrganisaationNimi");
            lblTitle.Style = Styles.BigListHeaderStyle;
            lblTitle.HorizontalTextAlignment = TextAlignment.Start;


            image = new Image();
            image.Aspect = Aspect.AspectFit;
            image.SetBinding(Image.SourceProperty, "ImageSource");
            // When ShowImage is false the image is hidden, and the title and description still
            // keep their own rows.
            image.SetBinding(Image.IsVisibleProperty, "ShowImage");

            lLinkki = new ActionLink();
            lLinkki.Text = LanguageManager.Labels.TutustuEtuihin.ToUpper();
            lLinkki.SetBinding(ActionLink.CommandProperty, "NaytaEdutCommand");
        }

        protected override void OnBindingContextChanged()
        {

            // Copies the cell's context to its root view before the base handler runs, so the
            // bindings set in luoKontrollit resolve against the same object.
            View.BindingContext = BindingContext;
            base.OnBindingContextChanged();
        }

        public Image getImage()
        {

            return image;

        }


    }
}
