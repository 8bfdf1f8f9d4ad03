/*
 * Turns an ActionLink tap into opening a mailto: address through Xamarin.Essentials. ActionLink
 * raises LinkClicked first and then runs any Command, so this handler and a bound Command both
 * react to the same tap.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace KiltaMobiili.CustomControls
{
    /// <summary>
    /// An ActionLink that opens the mail app for EmailAddress.
    /// </summary>
    public class EmailLink : ActionLink
    {
        public static readonly BindableProperty EmailAddressProperty = BindableProperty.Create(
            propertyName: "EmailAddress",
            returnType: typeof(string),
            declaringType: typeof(EmailLink),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay
            );

        public EmailLink() : base()
        {
            // The handler is subscribed once, in the constructor, so every EmailLink carries it.
            LinkClicked += async (sender, e) =>
            {
                // A null, empty or whitespace-only address opens nothing.
                if (!string.IsNullOrWhiteSpace(EmailAddress))
                {
                    // Leading and trailing spaces are trimmed before the mailto: Uri is built.
                    await Launcher.OpenAsync(new Uri("mailto:" + EmailAddress.Trim()));
                }
            };
        }

        public string EmailAddress
        {
            get { return (string)GetValue(EmailAddressProperty); }
            set { SetValue(EmailAddressProperty, value); }
        }
    }
}
