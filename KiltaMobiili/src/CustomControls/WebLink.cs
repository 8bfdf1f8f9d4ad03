/*
 * Link control that opens an address in a browser when the base ActionLink raises LinkClicked. The
 * constructor subscribes the click handler and applies an application-level style stored under the
 * control's full type name, if one exists. The address comes from NavigateUrl, which falls back to
 * the link's Text. OpenExternalBrowser chooses between external and system-preferred launch.
 * Failures to open are reported to App Center and not rethrown.
 */
using KiltaMobiili.Language;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace KiltaMobiili.CustomControls
{
    public class WebLink : ActionLink
    {
        public static readonly BindableProperty NavigateUrlProperty = BindableProperty.Create(
            propertyName: "NavigateUrl",
            returnType: typeof(string),
            declaringType: typeof(WebLink),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay
            );

        public WebLink() : base()
        {
            this.LinkClicked += WebLink_LinkClicked;

            // Applied only when the resource exists and is a Style; any other value leaves the
            // default style.
            var _WebLinkStyle = Application.Current.Resources.TryGetValue("KiltaMobiili.CustomControls.WebLink", out object webLinkStyle) ? webLinkStyle as Style : null;
            if (_WebLinkStyle != null)
            {
                base.Style = _WebLinkStyle;
            }
        }

        public string NavigateUrl
        {
            // When NavigateUrl is unset and Text holds an address, that Text is opened.
            get { return (string)GetValue(NavigateUrlProperty) ?? Text; }
            set { SetValue(NavigateUrlProperty, value); }
        }

        public bool OpenExternalBrowser { get; set; }

        private async void WebLink_LinkClicked(object sender, EventArgs e)
        {
            var url = ((WebLink)sender).NavigateUrl;

            // An address that the Uri constructor rejects, or a browser that fails to open, throws
            // here. The error is reported to App Center with the link text, URL and browser mode
            // instead of being rethrown.
            try
            {
                // OpenExternalBrowser is read at click time, so changing it after construction
                // still takes effect.
                await Browser.OpenAsync(new Uri(url), OpenExternalBrowser ? BrowserLaunchMode.External : BrowserLaunchMode.SystemPreferred);
            }
            catch (Exception ex)
            {
                var errorMessage = new Dictionary<string, string>()
                {
                    { "Linkin teksti", ((WebLink)sender).Text },
                    { "URL", url },
                    { "OpenExternalBrowser", OpenExternalBrowser.ToString() },
                };
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex, errorMessage);
            }
        }
    }
}
