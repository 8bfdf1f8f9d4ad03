/*
 * Turns an ActionLink tap into opening a tel: address through Xamarin.Essentials. The LinkClicked
 * handler runs before ActionLink runs any bound Command, so both react to one tap.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace KiltaMobiili.CustomControls
{
    /// <summary>
    /// An ActionLink that opens the dialer for PhoneNumber.
    /// </summary>
    public class PhoneNumberLink : ActionLink
    {
        public static readonly BindableProperty PhoneNumberProperty = BindableProperty.Create(
            propertyName: "PhoneNumber",
            returnType: typeof(string),
            declaringType: typeof(PhoneNumberLink),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay
            );

        public PhoneNumberLink() : base()
        {
            // Spaces are left out of the tel: address, e.g. "040 123 4567" dials 0401234567.
            LinkClicked += async (sender, e) =>
            {
                // A null, empty or whitespace-only number opens nothing.
                if (!string.IsNullOrWhiteSpace(PhoneNumber))
                {
                    // Only spaces are removed. Dashes, brackets or a leading + stay in the tel:
                    // address exactly as typed.
                    await Launcher.OpenAsync(new Uri("tel:" + PhoneNumber.Replace(" ", "")));
                }
            };
        }

        public string PhoneNumber
        {
            get { return (string)GetValue(PhoneNumberProperty); }
            set { SetValue(PhoneNumberProperty, value); }
        }
    }
}
