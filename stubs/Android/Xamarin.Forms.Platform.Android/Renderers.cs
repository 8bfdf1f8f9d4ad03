// Stands in for Xamarin.Forms' Android renderers (Xamarin.Forms.Platform.Android): the base classes that
// the app's exported renderers derive from. The phone creates a renderer for each shown element whose
// type has one exported, and gives it its element; the renderer makes its native view.
using System;
using System.ComponentModel;
using Android.Content;
using AColor = Android.Graphics.Color;

namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer
    {
        void SetElement(VisualElement element);
    }

    /// <summary>
    /// Only the new element is carried here; Xamarin.Forms' event args also give the OldElement.
    /// </summary>
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement newElement) => NewElement = newElement;

        public TElement NewElement { get; }
    }

    public abstract class VisualElementRenderer<TElement> : global::Android.Views.View, IVisualElementRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context) { }

        public TElement Element { get; private set; }

        // The phone gives each renderer its element once.
        public void SetElement(VisualElement element)
        {
            // A second call leaves the earlier element's handler attached, whereas Xamarin.Forms
            // detaches it first.
            Element = (TElement)element;
            Element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TElement>(Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context) { }

        public TNativeView Control { get; private set; }

        /// <summary>
        /// Only stores the control, whereas Xamarin.Forms also adds it as a child of the renderer's
        /// view.
        /// </summary>
        protected void SetNativeControl(TNativeView control) => Control = control;
    }

    public class ButtonRenderer : ViewRenderer<Button, global::Android.Widget.Button>
    {
        public ButtonRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e) => SetNativeControl(new global::Android.Widget.Button(Context));
    }

    public class LabelRenderer : ViewRenderer<Label, global::Android.Widget.TextView>
    {
        public LabelRenderer(Context context) : base(context) { }

        /// <summary>
        /// The label's text and style are not copied to the TextView here, unlike Xamarin.Forms.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e) => SetNativeControl(new global::Android.Widget.TextView(Context));
    }

    public class WebViewRenderer : ViewRenderer<WebView, global::Android.Webkit.WebView>
    {
        public WebViewRenderer(Context context) : base(context) { }

        internal IWebViewController ElementController => Element;

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            SetNativeControl(new global::Android.Webkit.WebView(Context));
            Control.SetWebViewClient(new FormsWebViewClient(this));
            // The source is loaded only once here; Xamarin.Forms also reloads the page when Source
            // later changes.
            if (Element.Source is UrlWebViewSource url)
                Control.LoadUrl(url.Url);
            else if (Element.Source is HtmlWebViewSource html)
                Control.LoadDataWithBaseURL(html.BaseUrl, html.Html, "text/html", "UTF-8", null);
        }
    }

    // Tells the Forms WebView of each page its native view starts and finishes; a cancelled start stops it.
    public class FormsWebViewClient : global::Android.Webkit.WebViewClient
    {
        readonly WebViewRenderer renderer;

        public FormsWebViewClient(WebViewRenderer renderer) => this.renderer = renderer;

        public override void OnPageStarted(global::Android.Webkit.WebView view, string url, global::Android.Graphics.Bitmap favicon)
        {
            var args = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
            renderer.ElementController.SendNavigating(args);
            if (args.Cancel)
                view.StopLoading();
        }

        public override void OnPageFinished(global::Android.Webkit.WebView view, string url) =>
            renderer.ElementController.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url, WebNavigationResult.Success));
    }

    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color color) =>
            new AColor(Byte(color.R), Byte(color.G), Byte(color.B), Byte(color.A));

        static byte Byte(double component) => (byte)Math.Round(Math.Clamp(component, 0, 1) * 255);
    }
}
