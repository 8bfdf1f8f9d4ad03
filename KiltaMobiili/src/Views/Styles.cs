/*
 * Builds Xamarin.Forms Style objects from a Tyyliasetukset settings object, registers them in a
 * ResourceDictionary, and serves them back by key. AddStyleResources first stores the settings in
 * a static field that the font helpers read. It then calls one private builder per entry and adds
 * the result either under a StyleKeys name or, with no key, as an implicit style for the target
 * type. Font sizes are computed once, when a style is built, from the platform's named size scaled
 * by the settings' font factor. Fonts fall back to the system font when no custom font name is
 * configured. The GetStyle overloads and the read-only properties read
 * Application.Current.Resources, so they find entries only after AddStyleResources has filled that
 * dictionary.
 */
using KiltaMobiili.BasePages;
using KiltaMobiili.Asetukset;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views
{
    public class Styles
    {
        /// <summary>
        /// Cached Type objects passed to new Style(...). A style added without a key becomes an
        /// implicit style for exactly its target type, because none of these builders sets
        /// ApplyToDerivedTypes. That is why CustomLabel needs its own implicit style besides the
        /// one for Label.
        /// </summary>
        private static readonly Type LabelType = typeof(Label);
        private static readonly Type EntryType = typeof(Entry);
        private static readonly Type CustomEntryType = typeof(CustomControls.CustomEntry);
        private static readonly Type EditorType = typeof(Editor);
        private static readonly Type LayoutType = typeof(Layout);
        private static readonly Type CustomLabelType = typeof(CustomControls.CustomLabel);
        private static readonly Type ContentBaseType = typeof(BaseContentPage);
        private static readonly Type TabbedBaseType = typeof(BaseTabbedPage);
        private static readonly Type ContentPageType = typeof(ContentPage);
        private static readonly Type ButtonType = typeof(Button);
        private static readonly Type WebLinkType = typeof(CustomControls.WebLink);
        private static readonly Type Navtype = typeof(NavigationPage);
        private static readonly Type ImageType = typeof(Image);
        private static readonly Type PickerType = typeof(Picker);
        private static readonly Type TimePickerType = typeof(TimePicker);
        private static readonly Type DatePickerType = typeof(DatePicker);
        /// <summary>
        /// Settings captured by AddStyleResources and read by GetFontSize, GetSystemFont and
        /// GetBoldSystemFont. The field stays null until AddStyleResources runs, and a call to
        /// those helpers before then throws NullReferenceException.
        /// </summary>
        private static Tyyliasetukset _tyyliasetukset;

        /// <summary>
        /// Member names double as resource keys. Registration and GetStyle(StyleKeys) both call
        /// ToString(), so renaming a member changes the key on both sides at once. Any lookup
        /// through GetStyle(string) must then use the new name.
        /// </summary>
        public enum StyleKeys
        {
            BasicIcon,
            BrandIcon,
            BigListHeader,
            BigListItem,
            Link,
            WebLink,
            ListSubheader,
            MainLayout,
            InnerLayout,
            PageHeader,
            PageSubHeader,
            SmallListHeader,
            BoldSmallListHeader,
            BoldMainMenuListHeader,
            BoldMainMenuHuomioHeader,
            SpecialIcon,
            Label,
            BasicText,
            BigBasicText,
            BoldBasicText,
            LoginLink,
            Yhdistyslogo,
            MediumListHeader,
            ListCell,
            MainMenuNotification,
            ErrorText,
            CardPadding,
            CardOuter,
            CardMain,
            Entry,
            InvalidEntry,
            LoginEntry,
            Editor,
            InvalidEditor,
            Picker,
            InvalidPicker,
            TimePicker,
            InvalidTimePicker,
            DatePicker,
            InvalidDatePicker,
            MainMenuItem,
            MainMenuItemThickness,
            NewsMenuItem,
            NewsMenuIcon,
            OrderButton,
            ColorButton,
        }

        /// <summary>
        /// Fills the given dictionary with every style in one pass. Each Add creates a new entry,
        /// so the method is meant to run once per dictionary; a second run would try to add every
        /// key again. Keyed entries use the StyleKeys name. The one-argument Add calls register
        /// implicit styles, keyed by target type, which then apply to every control of that type
        /// that sets no Style of its own.
        /// </summary>
        public static void AddStyleResources(ResourceDictionary appResources, Tyyliasetukset tyyliasetukset)
        {
            // Assigned before any builder runs, because the font helpers called inside the
            // builders read this field rather than the parameter.
            _tyyliasetukset = tyyliasetukset;
            appResources.Add(StyleKeys.MainLayout.ToString(), GetMainLayoutStyle());
            appResources.Add(StyleKeys.InnerLayout.ToString(), GetInnerLayoutStyle());
            appResources.Add(StyleKeys.PageHeader.ToString(), GetPageHeaderStyle());
            appResources.Add(StyleKeys.PageSubHeader.ToString(), GetPageSubHeaderStyle());
            // The main menu notification text takes the attention color from the settings; the
            // builder also centers the text vertically.
            appResources.Add(StyleKeys.MainMenuNotification.ToString(), GetMainMenuNotificationStyle(tyyliasetukset.HuomioVari));
            // LoginLink is built without the settings argument, so it carries only a text color
            // and no font setter.
            appResources.Add(StyleKeys.LoginLink.ToString(), GetLabelTextColorStyle(tyyliasetukset.LoginLinkkiVari, LabelType));
            appResources.Add(StyleKeys.Yhdistyslogo.ToString(), GetYhdistyslogoStyle());

            appResources.Add(StyleKeys.ListCell.ToString(), GetListCellStyle());
            appResources.Add(StyleKeys.CardPadding.ToString(), GetCardPaddingStyle());
            appResources.Add(StyleKeys.CardOuter.ToString(), GetCardOuterStyle());
            appResources.Add(StyleKeys.CardMain.ToString(), GetCardMainStyle());

            // BasicIcon and SpecialIcon are built from identical arguments but are separate Style
            // instances. Changing the arguments of one does not affect the other.
            appResources.Add(StyleKeys.BasicIcon.ToString(), GetIconStyle(tyyliasetukset.IkoniVari, tyyliasetukset.IconFont));
            // Brand icons differ from basic icons only in the font family, which comes from
            // IconBrandFont instead of IconFont.
            appResources.Add(StyleKeys.BrandIcon.ToString(), GetBrandIconStyle(tyyliasetukset.IkoniVari, tyyliasetukset.IconBrandFont));
            appResources.Add(StyleKeys.SpecialIcon.ToString(), GetIconStyle(tyyliasetukset.IkoniVari, tyyliasetukset.IconFont));
            appResources.Add(StyleKeys.NewsMenuIcon.ToString(), GetIconStyle(tyyliasetukset.NewsMenuIkoniVari, tyyliasetukset.IconFont));

            // One list header color feeds the small, bold small, medium and big headers.
            // ListSubheader reuses the small header builder with the subheader color.
            appResources.Add(StyleKeys.SmallListHeader.ToString(), GetSmallListHeaderStyle(tyyliasetukset.ListaOtsikkovari));
            appResources.Add(StyleKeys.BoldSmallListHeader.ToString(), GetBoldSmallListHeaderStyle(tyyliasetukset.ListaOtsikkovari));
            // Both main menu header keys share one builder and differ only in the text color
            // passed in.
            appResources.Add(StyleKeys.BoldMainMenuListHeader.ToString(), GetBoldMainMenuListHeaderStyle(tyyliasetukset.MainMenuHeaderTekstivari));
            appResources.Add(StyleKeys.BoldMainMenuHuomioHeader.ToString(), GetBoldMainMenuListHeaderStyle(tyyliasetukset.MainMenuHuomioHeaderTekstivari));
            appResources.Add(StyleKeys.MediumListHeader.ToString(), GetMediumListHeaderStyle(tyyliasetukset.ListaOtsikkovari));
            appResources.Add(StyleKeys.BigListHeader.ToString(), GetBigListHeaderStyle(tyyliasetukset.ListaOtsikkovari));
            appResources.Add(StyleKeys.ListSubheader.ToString(), GetSmallListHeaderStyle(tyyliasetukset.ListaAliotsikkovari));
            appResources.Add(StyleKeys.BigListItem.ToString(), GetBigListItemStyle());

            // The three calls without a key create implicit styles. Passing the settings adds a
            // font setter, but only when OletusFontti is set. For example, with OletusFontti set,
            // the implicit Label style gets color plus font, while the CustomLabel style from the
            // next-but-one call gets color only.
            appResources.Add(GetLabelTextColorStyle(tyyliasetukset.TekstiVari, ContentBaseType, tyyliasetukset));
            appResources.Add(GetLabelTextColorStyle(tyyliasetukset.TekstiVari, LabelType, tyyliasetukset));
            appResources.Add(GetLabelTextColorStyle(tyyliasetukset.TekstiVari, CustomLabelType));
            // BasicText is built without settings, so it sets color only. A label assigned an
            // explicit style does not also receive the implicit Label style, so such a label loses
            // the custom default font that the implicit style may carry.
            appResources.Add(StyleKeys.BasicText.ToString(), GetLabelTextColorStyle(tyyliasetukset.TekstiVari, LabelType));
            appResources.Add(StyleKeys.BigBasicText.ToString(), GetBigBasicTextColorStyle(tyyliasetukset.TekstiVari, LabelType));
            // BoldBasicText uses the card header text color rather than the general text color,
            // with a bold small font.
            appResources.Add(StyleKeys.BoldBasicText.ToString(), GetBoldBasicTextColorStyle(tyyliasetukset.KorttiOtsikkoTekstiVari, LabelType));
            appResources.Add(StyleKeys.ErrorText.ToString(), GetErrorTextStyle(tyyliasetukset.VirhetilanneVari));
            // The opacity value becomes the layout's Opacity, which fades the whole element
            // including its children, not only the background color.
            appResources.Add(StyleKeys.MainMenuItem.ToString(), GetMainMenuItemStyle(tyyliasetukset.MainMenuTaustavari, tyyliasetukset.MainMenuTaustavariLapinakyvyys));
            appResources.Add(StyleKeys.MainMenuItemThickness.ToString(), GetMainMenuItemThicknessStyle(tyyliasetukset.MainMenuThickness));
            appResources.Add(StyleKeys.NewsMenuItem.ToString(), GetNewsMenuItemStyle(tyyliasetukset.NewsMenuTaustavari, tyyliasetukset.NewsMenuTaustavariLapinakyvyys));
            appResources.Add(StyleKeys.Link.ToString(), GetLinkStyle(tyyliasetukset.LinkkiVari));
            // WebLink gets both an implicit style and a keyed one with the same color. Every
            // WebLink is colored by default, and the keyed copy lets code assign the look
            // explicitly.
            appResources.Add(GetLabelTextColorStyle(tyyliasetukset.UrlLinkkiVari, WebLinkType));
            appResources.Add(StyleKeys.WebLink.ToString(), GetLabelTextColorStyle(tyyliasetukset.UrlLinkkiVari, WebLinkType));
            appResources.Add(StyleKeys.ColorButton.ToString(), GetColorButton(tyyliasetukset));
            // OrderButton and the implicit Button style come from the same two colors. Neither
            // call passes the settings, so neither gets a font setter.
            appResources.Add(StyleKeys.OrderButton.ToString(), GetButtonStyle(tyyliasetukset.PainikeTekstivari, tyyliasetukset.PainikeTaustavari));
            appResources.Add(GetButtonStyle(tyyliasetukset.PainikeTekstivari, tyyliasetukset.PainikeTaustavari));

            // The implicit and keyed Entry styles are separate instances with identical setters.
            // Only plain Entry controls, not subclasses, pick up the implicit one.
            appResources.Add(GetEntryStyle(tyyliasetukset));
            appResources.Add(StyleKeys.Entry.ToString(), GetEntryStyle(tyyliasetukset));
            // Each Invalid style sets only the background. When a control's Style is swapped from
            // the normal to the invalid variant, the normal style's text color is removed rather
            // than kept, and swapping back reapplies it.
            appResources.Add(StyleKeys.InvalidEntry.ToString(), GetInvalidEntryStyle());
            // LoginEntry targets the custom entry type, so it can set the border properties that
            // plain Entry lacks.
            appResources.Add(StyleKeys.LoginEntry.ToString(), GetLoginEntryStyle(tyyliasetukset));
            appResources.Add(StyleKeys.Picker.ToString(), GetPickerStyle(tyyliasetukset));
            appResources.Add(StyleKeys.InvalidPicker.ToString(), GetInvalidPickerStyle());
            appResources.Add(StyleKeys.TimePicker.ToString(), GetTimePickerStyle(tyyliasetukset));
            appResources.Add(StyleKeys.InvalidTimePicker.ToString(), GetInvalidTimePickerStyle());
            appResources.Add(StyleKeys.DatePicker.ToString(), GetDatePickerStyle(tyyliasetukset));
            appResources.Add(StyleKeys.InvalidDatePicker.ToString(), GetInvalidDatePickerStyle());
            // The implicit and keyed Editor styles are likewise two instances of the same setters.
            appResources.Add(GetEditorStyle(tyyliasetukset));
            appResources.Add(StyleKeys.Editor.ToString(), GetEditorStyle(tyyliasetukset));
            appResources.Add(StyleKeys.InvalidEditor.ToString(), GetInvalidEditorStyle());
        }
        /// <summary>
        /// Looks up the application-level dictionary, not the one passed to AddStyleResources.
        /// Results are found only when that dictionary is Application.Current.Resources. The direct
        /// cast throws InvalidCastException if the key holds something other than a Style.
        /// </summary>
        public static Style GetStyle(string key)
        {
            return (Style)Application.Current.Resources[key];
        }

        /// <summary>
        /// Same lookup keyed by the enum member's name, so it matches the key written by
        /// AddStyleResources for that member.
        /// </summary>
        public static Style GetStyle(StyleKeys key)
        {
            return (Style)Application.Current.Resources[key.ToString()];
        }

        /// <summary>
        /// Scales the platform's named size by the settings' factor. For example, a named size of
        /// 14 with a factor of 1.2 gives 16.8. The value is baked into the Setter when the style is
        /// built, so later changes to the factor do not resize existing styles.
        /// </summary>
        private static double GetFontSize(NamedSize namedSize, Type targetType)
        {
            return Device.GetNamedSize(namedSize, targetType) * _tyyliasetukset.FontinKokokerroin;
        }

        /// <summary>
        /// Each property repeats the dictionary lookup on every access and returns the shared Style
        /// instance stored there. Modifying the returned style affects every control that uses it.
        /// </summary>
        public static Style BigListHeaderStyle => GetStyle(StyleKeys.BigListHeader);
        public static Style MediumListHeaderStyle => GetStyle(StyleKeys.MediumListHeader);
        public static Style BigListItemStyle => GetStyle(StyleKeys.BigListItem);
        public static Style LinkStyle => GetStyle(StyleKeys.Link);
        public static Style WebLinkStyle => GetStyle(StyleKeys.WebLink);
        public static Style ListCellStyle => GetStyle(StyleKeys.ListCell);
        public static Style ListSubheader => GetStyle(StyleKeys.ListSubheader);
        public static Style MainLayoutStyle => GetStyle(StyleKeys.MainLayout);
        public static Style InnerLayoutStyle => GetStyle(StyleKeys.InnerLayout);
        public static Style PageHeaderStyle => GetStyle(StyleKeys.PageHeader);
        public static Style PageSubHeaderStyle => GetStyle(StyleKeys.PageSubHeader);
        public static Style SmallListHeaderStyle => GetStyle(StyleKeys.SmallListHeader);
        public static Style BoldSmallListHeaderStyle => GetStyle(StyleKeys.BoldSmallListHeader);
        public static Style BoldMainMenuListHeaderStyle => GetStyle(StyleKeys.BoldMainMenuListHeader);
        public static Style BoldMainMenuHuomioHeaderStyle => GetStyle(StyleKeys.BoldMainMenuHuomioHeader);
        public static Style IconStyle => GetStyle(StyleKeys.BasicIcon);
        public static Style BrandIconStyle => GetStyle(StyleKeys.BrandIcon);
        public static Style NewsMenuIconStyle => GetStyle(StyleKeys.NewsMenuIcon);
        public static Style BasicTextStyle => GetStyle(StyleKeys.BasicText);
        public static Style BigBasicTextStyle => GetStyle(StyleKeys.BigBasicText);
        public static Style BoldBasicTextStyle => GetStyle(StyleKeys.BoldBasicText);
        public static Style LoginLinkStyle => GetStyle(StyleKeys.LoginLink);
        public static Style YhdistysLogoStyle => GetStyle(StyleKeys.Yhdistyslogo);
        public static Style MainMenuNotificationStyle => GetStyle(StyleKeys.MainMenuNotification);
        public static Style ErrorTextStyle => GetStyle(StyleKeys.ErrorText);
        public static Style CardPaddingStyle => GetStyle(StyleKeys.CardPadding);
        public static Style CardOuterStyle => GetStyle(StyleKeys.CardOuter);
        public static Style CardMainStyle => GetStyle(StyleKeys.CardMain);

        public static Style EntryStyle => GetStyle(StyleKeys.Entry);
        public static Style InvalidEntryStyle => GetStyle(StyleKeys.InvalidEntry);
        public static Style LoginEntryStyle => GetStyle(StyleKeys.LoginEntry);
        public static Style PickerStyle => GetStyle(StyleKeys.Picker);
        public static Style InvalidPickerStyle => GetStyle(StyleKeys.InvalidPicker);
        public static Style TimePickerStyle => GetStyle(StyleKeys.TimePicker);
        public static Style InvalidTimePickerStyle => GetStyle(StyleKeys.InvalidTimePicker);
        public static Style DatePickerStyle => GetStyle(StyleKeys.DatePicker);
        public static Style InvalidDatePickerStyle => GetStyle(StyleKeys.InvalidDatePicker);
        public static Style ColorButtonStyle => GetStyle(StyleKeys.ColorButton);

        /// <summary>
        /// Zero padding on all sides, for layouts that should sit flush with their parent.
        /// </summary>
        private static Style GetMainLayoutStyle()
        {
            return new Style(LayoutType)
            {
                Setters =
                {
                    new Setter{Property = Layout.PaddingProperty, Value = new Thickness(0,0,0,0)},
                }
            };
        }

        /// <summary>
        /// Thickness with four equal arguments is left, top, right and bottom, so inner layouts get
        /// a uniform ten-unit inset.
        /// </summary>
        private static Style GetInnerLayoutStyle()
        {
            return new Style(LayoutType)
            {
                Setters =
                {
                    new Setter{Property = Layout.PaddingProperty, Value = new Thickness(10,10,10,10)},
                }
            };
        }

        /// <summary>
        /// List cells get a uniform five-unit inset.
        /// </summary>
        private static Style GetListCellStyle()
        {
            return new Style(LayoutType)
            {
                Setters =
                {
                    new Setter{Property = Layout.PaddingProperty, Value = new Thickness(5,5,5,5)},
                }
            };
        }

        /// <summary>
        /// Background color and opacity for main menu items. Both values come from the settings, so
        /// the menu's look can change without touching this builder.
        /// </summary>
        private static Style GetMainMenuItemStyle(Color mainMenuTaustavari, double mainMenuTaustavariLapinakyvyys)
        {
            return new Style(LayoutType)
            {
                Setters =
                {
                    new Setter{Property = Layout.BackgroundColorProperty, Value = mainMenuTaustavari},
                    new Setter{Property = Layout.OpacityProperty, Value = mainMenuTaustavariLapinakyvyys},
                }
            };
        }

        /// <summary>
        /// Main menu padding comes whole from the settings as a Thickness, so per-side values are
        /// decided there.
        /// </summary>
        private static Style GetMainMenuItemThicknessStyle(Thickness mainMenuThickness)
        {
            return new Style(LayoutType)
            {
                Setters =
                {
                    new Setter{Property = Layout.PaddingProperty, Value = mainMenuThickness},
                }
            };
        }

        /// <summary>
        /// Same shape as the main menu item style, fed from the news menu color and opacity
        /// settings.
        /// </summary>
        private static Style GetNewsMenuItemStyle(Color newsMenuTaustavari, double newsMenuTaustavariLapinakyvyys)
        {
            return new Style(LayoutType)
            {
                Setters =
                {
                    new Setter{Property = Layout.BackgroundColorProperty, Value = newsMenuTaustavari},
                    new Setter{Property = Layout.OpacityProperty, Value = newsMenuTaustavariLapinakyvyys},
                }
            };
        }

        private static Style GetNewsMenuItemThicknessStyle(Thickness newsMenuThickness)
        {
            return new Style(LayoutType)
            {
                Setters =
                {
                    new Setter{Property = Layout.PaddingProperty, Value = newsMenuThickness},
                }
            };
        }

        /// <summary>
        /// Left, top and right padding of four with zero bottom padding, so content sits flush with
        /// the bottom edge while keeping a margin on the other sides.
        /// </summary>
        private static Style GetCardPaddingStyle()
        {
            return new Style(LayoutType)
            {
                Setters =
                {
                    new Setter{Property = Layout.PaddingProperty, Value = new Thickness(4,4,4,0)},
                }
            };
        }
        /// <summary>
        /// The one-unit padding leaves a one-unit strip of this background visible around any child
        /// that fills the layout. With a white child, as CardMain provides, the strip reads as a
        /// thin border in the card frame color.
        /// </summary>
        private static Style GetCardOuterStyle()
        {
            return new Style(LayoutType)
            {
                Setters =
                {
                    new Setter{Property = Layout.PaddingProperty, Value = new Thickness(1,1,1,1)},
                    new Setter{Property = Layout.BackgroundColorProperty, Value = Asetukset.Tyyliasetukset.colKorttinakymaReunus},
                }
            };
        }

        /// <summary>
        /// The card body fills and expands in both directions with a white background and ten-unit
        /// padding. Placed inside a CardOuter layout, it covers everything except the outer
        /// one-unit strip.
        /// </summary>
        private static Style GetCardMainStyle()
        {
            return new Style(LayoutType)
            {
                Setters =
                {
                    new Setter{Property = Layout.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand},
                    new Setter{Property = Layout.VerticalOptionsProperty, Value = LayoutOptions.FillAndExpand},
                    new Setter{Property = Layout.PaddingProperty, Value = new Thickness(10)},
                    new Setter{Property = Layout.BackgroundColorProperty, Value = Color.White},
                }
            };
        }

        /// <summary>
        /// Icon labels take their glyphs from the given font family at a fixed size of 30 with a
        /// minimum width request of 150. The size is not scaled by the settings' font factor.
        /// Unlike the private builders, this one does not read the static settings, so it can be
        /// called before AddStyleResources.
        /// </summary>
        public static Style GetIconStyle(Color iconColor, string font)
        {
            return new Style(LabelType)
            {
                Setters =
                {
                    new Setter{ Property = Label.FontFamilyProperty, Value = font},
                    new Setter{ Property = Label.FontSizeProperty, Value = 30},
                    new Setter{ Property = Label.MinimumWidthRequestProperty, Value = 150},
                    new Setter{ Property = Label.TextColorProperty, Value = iconColor}
                }
            };
        }
        /// <summary>
        /// Same setters as GetIconStyle. Brand icons differ only by the font passed in by the
        /// caller.
        /// </summary>
        public static Style GetBrandIconStyle(Color iconColor, string font)
        {
            return new Style(LabelType)
            {
                Setters =
                {
                    new Setter{ Property = Label.FontFamilyProperty, Value = font},
                    new Setter{ Property = Label.FontSizeProperty, Value = 30},
                    new Setter{ Property = Label.MinimumWidthRequestProperty, Value = 150},
                    new Setter{ Property = Label.TextColorProperty, Value = iconColor},
                }
            };
        }

        /// <summary>
        /// Aligns the logo image to the start of its parent horizontally. It reads no settings.
        /// </summary>
        public static Style GetYhdistyslogoStyle()
        {
            return new Style(ImageType)
            {
                Setters =
                {
                    new Setter{ Property = Image.HorizontalOptionsProperty, Value = LayoutOptions.Start }
                }
            };
        }

        /// <summary>
        /// Picks the configured default font when a name is set, otherwise the platform system
        /// font, at the given size.
        /// </summary>
        private static Font GetSystemFont(double size)
        {
            if(_tyyliasetukset.OletusFontti == null)
            {
                return Font.SystemFontOfSize(size);
            }
            return Font.OfSize(_tyyliasetukset.OletusFontti, size);
        }

        /// <summary>
        /// Falls back to the system font with the Bold attribute when no bold font name is
        /// configured. With a name, no Bold attribute is added, so the weight comes from that named
        /// font.
        /// </summary>
        private static Font GetBoldSystemFont(double size)
        {
            if (_tyyliasetukset.OletusFonttiBold == null)
            {
                return Font.SystemFontOfSize(size, FontAttributes.Bold);
            }
            return Font.OfSize(_tyyliasetukset.OletusFonttiBold, size);
        }

        /// <summary>
        /// On iOS the big list item uses the Medium named size, elsewhere Large, so the rendered
        /// size differs by platform before the font factor is applied.
        /// </summary>
        private static Style GetBigListItemStyle()
        {
            return new Style(LabelType)
            {
                Setters =
                {
                    new Setter
                    {
                        // The size always comes from GetFontSize, so list items follow the
                        // settings' font factor.
                        Property = Label.FontProperty,
                        Value = GetSystemFont(GetFontSize(AsetuksetBase.PlatformiOS ? NamedSize.Medium : NamedSize.Large, LabelType))
                    }
                }
            };
        }

        /// <summary>
        /// Big list headers use the Medium named size plus the given header color.
        /// </summary>
        private static Style GetBigListHeaderStyle(Color c)
        {
            return new Style(LabelType)
            {
                Setters =
                {
                    new Setter
                    {
                        // GetSystemFont decides between the configured and the system font at this
                        // point, based on the stored settings.
                        Property = Label.FontProperty,
                        Value = GetSystemFont(GetFontSize(NamedSize.Medium, LabelType))
                    },
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = c
                    }
                }
            };
        }

        /// <summary>
        /// Medium list headers share the Medium named size with big headers; both take their color
        /// from the caller.
        /// </summary>
        private static Style GetMediumListHeaderStyle(Color c)
        {
            return new Style(LabelType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.FontProperty,
                        Value = GetSystemFont(GetFontSize(NamedSize.Medium, LabelType))
                    },
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = c
                    }
                }
            };
        }

        /// <summary>
        /// Page headers use the Large named size and center their text horizontally. They set no
        /// color, so an explicitly assigned header shows the label's default color.
        /// </summary>
        private static Style GetPageHeaderStyle()
        {
            return new Style(LabelType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.FontProperty,
                        Value = GetSystemFont(GetFontSize(NamedSize.Large, LabelType))
                    },
                    new Setter
                    {
                        Property = Label.HorizontalTextAlignmentProperty,
                        Value = TextAlignment.Center
                    }
                }
            };
        }

        /// <summary>
        /// Sub headers differ from page headers only in using the Medium named size.
        /// </summary>
        private static Style GetPageSubHeaderStyle()
        {
            return new Style(LabelType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.FontProperty,
                        Value = GetSystemFont(GetFontSize(NamedSize.Medium, LabelType))
                    },
                    new Setter
                    {
                        Property = Label.HorizontalTextAlignmentProperty,
                        Value = TextAlignment.Center
                    }
                }
            };
        }
        /// <summary>
        /// Small list headers combine the Small named size with a caller-supplied color, so the
        /// same builder serves both ListaOtsikkovari and ListaAliotsikkovari.
        /// </summary>
        private static Style GetSmallListHeaderStyle(Color textColor)
        {
            return new Style(LabelType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.FontProperty,
                        Value = GetSystemFont(GetFontSize(NamedSize.Small, LabelType))
                    },
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = textColor
                    }
                }
            };
        }

        /// <summary>
        /// Bold variant of the small header. GetBoldSystemFont picks the configured bold font or
        /// the bold system font.
        /// </summary>
        private static Style GetBoldSmallListHeaderStyle(Color textColor)
        {
            return new Style(LabelType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.FontProperty,
                        Value = GetBoldSystemFont(GetFontSize(NamedSize.Small, LabelType))
                    },
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = textColor
                    }
                }
            };
        }

        /// <summary>
        /// Identical setters to the bold small header. The two main menu header keys differ only in
        /// the color each call passes.
        /// </summary>
        private static Style GetBoldMainMenuListHeaderStyle(Color textColor)
        {
            return new Style(LabelType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.FontProperty,
                        Value = GetBoldSystemFont(GetFontSize(NamedSize.Small, LabelType))
                    },
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = textColor
                    }
                }
            };
        }

        /// <summary>
        /// Always sets the text color. The font setter is added only when settings are passed and
        /// OletusFontti is not null. For example, BasicText, called without settings, gets color
        /// only. The font size is computed for Label whatever targetType is.
        /// </summary>
        private static Style GetLabelTextColorStyle(Color c, Type targetType, Asetukset.Tyyliasetukset tyyliasetukset = null)
        {
            var returnStyle = new Style(targetType);

            returnStyle.Setters.Add(new Setter
            {
                Property = Label.TextColorProperty,
                Value = c
            });

            // Checks the parameter rather than the static field, so callers opt in to the font by
            // passing settings.
            if (tyyliasetukset != null && tyyliasetukset.OletusFontti != null)
            {
                returnStyle.Setters.Add(new Setter
                {
                    Property = Label.FontProperty,
                    Value = GetSystemFont(GetFontSize(NamedSize.Default, LabelType))
                });
            }

            return returnStyle;
        }

        /// <summary>
        /// Big basic text pairs the given color with the Medium size on iOS and the Large size
        /// elsewhere, like the big list item.
        /// </summary>
        private static Style GetBigBasicTextColorStyle(Color c, Type targetType)
        {
            return new Style(targetType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = c
                    },
                    new Setter
                    {
                        Property = Label.FontProperty,
                        Value = GetSystemFont(GetFontSize(AsetuksetBase.PlatformiOS ? NamedSize.Medium : NamedSize.Large, LabelType))
                    }
                }
            };
        }

        /// <summary>
        /// Bold basic text uses the Small named size with the bold font choice from
        /// GetBoldSystemFont.
        /// </summary>
        private static Style GetBoldBasicTextColorStyle(Color c, Type targetType)
        {
            return new Style(targetType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = c
                    },
                    new Setter
                    {
                        Property = Label.FontProperty,
                        Value = GetBoldSystemFont(GetFontSize(NamedSize.Small, LabelType))
                    }
                }
            };
        }

        private static Style GetTabbedPageBg(Color c)
        {
            var returnStyle = new Style(TabbedBaseType);
            returnStyle.Setters.Add(new Setter
            {
                Property = VisualElement.BackgroundColorProperty,
                Value = c
            });

            return returnStyle;
        }

        private static Style GetNavColorStyle(Color c, Type targetType)
        {
            var returnStyle = new Style(targetType);
            returnStyle.Setters.Add(new Setter
            {
                Property = NavigationPage.BarBackgroundColorProperty,
                Value = c
            });

            return returnStyle;
        }

        /// <summary>
        /// Notification labels use the Small named size, the attention color passed in, and
        /// vertical centering within their height.
        /// </summary>
        private static Style GetMainMenuNotificationStyle(Color textColor)
        {
            return new Style(LabelType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.FontProperty,
                        Value = GetSystemFont(GetFontSize(NamedSize.Small, LabelType))
                    },
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = textColor
                    },
                    new Setter
                    {
                        Property = Label.VerticalTextAlignmentProperty,
                        Value = TextAlignment.Center
                    }
                }
            };
        }

        /// <summary>
        /// Error text sets color only, so it keeps the label's default font and size.
        /// </summary>
        private static Style GetErrorTextStyle(Color textColor)
        {
            var style = new Style(LabelType);

            style.Setters.Add(new Setter
            {
                Property = Label.TextColorProperty,
                Value = textColor
            });

            return style;
        }

        private static Style GetLabelFontStyle(string fontName)
        {
            var style = new Style(LabelType);

            style.Setters.Add(new Setter
            {
                Property = Label.FontProperty,
                Value = Font.OfSize(fontName, 12)
            });

            return style;
        }

        /// <summary>
        /// Link labels use the Default named size scaled by the font factor, with the link color
        /// passed in.
        /// </summary>
        private static Style GetLinkStyle(Color textColor)
        {
            return new Style(LabelType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.FontProperty,
                        Value = GetSystemFont(GetFontSize(NamedSize.Default, LabelType))
                    },
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = textColor
                    }
                }
            };
        }

        /// <summary>
        /// The colored button takes its background from ColorButtonVari and sets white text, a
        /// corner radius of 20 and a font from OletusFontti at the Default named size. Unlike
        /// GetButtonStyle, it has no null check before using OletusFontti.
        /// </summary>
        private static Style GetColorButton(Asetukset.Tyyliasetukset tyyliasetukset)
        {
            return new Style(ButtonType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = tyyliasetukset.ColorButtonVari
                    },
                    new Setter
                    {
                        Property = Button.TextColorProperty,
                        Value = Color.White
                    },
                    new Setter
                    {
                        Property = Button.CornerRadiusProperty,
                        Value = 20
                    },
                    new Setter
                    {
                        Property = Button.FontProperty,
                        Value = Font.OfSize(tyyliasetukset.OletusFontti,NamedSize.Default)
                    }
                }
            };
        }

        /// <summary>
        /// Sets background and text colors. The font setters are added only when settings with an
        /// OletusFontti are passed, and both calls in AddStyleResources omit the settings.
        /// </summary>
        private static Style GetButtonStyle(Color tekstivari, Color painikevari, Tyyliasetukset tyyliasetukset = null)
        {
            var style = new Style(ButtonType);
            style.Setters.Add(new Setter
            {
                Property = VisualElement.BackgroundColorProperty,
                Value = painikevari
            });
            style.Setters.Add(new Setter
            {
                Property = Button.TextColorProperty,
                Value = tekstivari
            });

            if (tyyliasetukset != null && tyyliasetukset.OletusFontti != null)
            {
                style.Setters.Add(new Setter
                {
                    Property = Button.FontFamilyProperty,
                    Value = Font.OfSize(tyyliasetukset.OletusFontti, NamedSize.Default)
                });
                style.Setters.Add(new Setter
                {
                    Property = Button.FontAttributesProperty,
                    Value = FontAttributes.Bold
                });
            }

            return style;
        }

        private static Style GetButtonFontStyle(string fontName)
        {
            var style = new Style(ButtonType);

            style.Setters.Add(new Setter
            {
                Property = Button.FontFamilyProperty,
                Value = Font.OfSize(fontName, 12)
            });

            return style;
        }

        /// <summary>
        /// Entry background comes from SyottokenttaTaustavariEntry, a separate setting from the
        /// SyottokenttaTaustavari used by the editor and picker styles. Entries and the other input
        /// fields can therefore differ in background.
        /// </summary>
        private static Style GetEntryStyle(Tyyliasetukset tyyli)
        {
            return new Style(EntryType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Entry.TextColorProperty,
                        Value = tyyli.SyottokenttaTekstiVari
                    },
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = tyyli.SyottokenttaTaustavariEntry
                    }
                }
            };
        }

        /// <summary>
        /// The invalid background is a static member of Tyyliasetukset, not a value of the settings
        /// instance, so it is the same whatever settings were passed in.
        /// </summary>
        private static Style GetInvalidEntryStyle()
        {
            return new Style(EntryType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = Tyyliasetukset.colInvalidFieldBackground
                    }
                }
            };
        }

        /// <summary>
        /// Login fields combine a border color and width, a background, a text color, a font size
        /// of 17, and size requests of 40 high by 100 wide. These are requests, so the surrounding
        /// layout can still stretch or shrink the control.
        /// </summary>
        private static Style GetLoginEntryStyle(Tyyliasetukset tyyli)
        {
            return new Style(CustomEntryType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = CustomControls.CustomEntry.BorderColorProperty,
                        Value = tyyli.LoginEntryBorderColor
                    },
                    new Setter
                    {
                        Property = CustomControls.CustomEntry.BorderWidthProperty,
                        Value = tyyli.LoginBorderWidth
                    },
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = tyyli.LoginSyottokenttaTaustavari
                    },
                    new Setter
                    {
                        Property = Entry.TextColorProperty,
                        Value = tyyli.LoginTekstivariEntry
                    },
                    new Setter
                    {
                         Property = Entry.FontSizeProperty,
                         Value = 17
                    },
                    new Setter
                    {
                        Property = VisualElement.HeightRequestProperty,
                        Value = 40,
                    },
                    new Setter
                    {
                        Property = VisualElement.WidthRequestProperty,
                        Value = 100,
                    }
                }
            };
        }

        /// <summary>
        /// Editors share the text color of entries but use SyottokenttaTaustavari for the
        /// background.
        /// </summary>
        private static Style GetEditorStyle(Tyyliasetukset tyyli)
        {
            return new Style(EditorType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Entry.TextColorProperty,
                        Value = tyyli.SyottokenttaTekstiVari
                    },
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = tyyli.SyottokenttaTaustavari
                    }
                }
            };
        }

        /// <summary>
        /// Like the other invalid styles, this sets only the shared invalid background.
        /// </summary>
        private static Style GetInvalidEditorStyle()
        {
            return new Style(EditorType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = Tyyliasetukset.colInvalidFieldBackground
                    }
                }
            };
        }

        /// <summary>
        /// Pickers use the same input text color and background as editors.
        /// </summary>
        private static Style GetPickerStyle(Tyyliasetukset tyyli)
        {
            return new Style(PickerType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Editor.TextColorProperty,
                        Value = tyyli.SyottokenttaTekstiVari
                    },
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = tyyli.SyottokenttaTaustavari
                    }
                }
            };
        }

        /// <summary>
        /// Invalid picker background only; switching to it removes the normal picker text color.
        /// </summary>
        private static Style GetInvalidPickerStyle() {
            return new Style(PickerType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = Tyyliasetukset.colInvalidFieldBackground
                    }
                }
            };
        }

        /// <summary>
        /// Time pickers reuse the input field text color and background.
        /// </summary>
        private static Style GetTimePickerStyle(Tyyliasetukset tyyli)
        {
            return new Style(TimePickerType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Editor.TextColorProperty,
                        Value = tyyli.SyottokenttaTekstiVari
                    },
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = tyyli.SyottokenttaTaustavari
                    }
                }
            };
        }

        /// <summary>
        /// Invalid time picker background only, from the same static color as the other invalid
        /// styles.
        /// </summary>
        private static Style GetInvalidTimePickerStyle()
        {
            return new Style(TimePickerType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = Tyyliasetukset.colInvalidFieldBackground
                    }
                }
            };
        }

        /// <summary>
        /// Date pickers reuse the input field text color and background.
        /// </summary>
        private static Style GetDatePickerStyle(Tyyliasetukset tyyli)
        {
            return new Style(DatePickerType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Editor.TextColorProperty,
                        Value = tyyli.SyottokenttaTekstiVari
                    },
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = tyyli.SyottokenttaTaustavari
                    }
                }
            };
        }

        /// <summary>
        /// Invalid date picker background only. Switching back to the DatePicker style restores the
        /// text color.
        /// </summary>
        private static Style GetInvalidDatePickerStyle()
        {
            return new Style(DatePickerType)
            {
                Setters =
                {
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = Tyyliasetukset.colInvalidFieldBackground
                    }
                }
            };
        }
    }
}
