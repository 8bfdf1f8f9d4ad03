namespace KiltaMobiili.ViewModels
{
    /// <summary>
    /// A page that shows one web address.
    /// </summary>
    public class WebViewPageViewModel : ViewModelBase
    {
        public WebViewPageViewModel(string title, string uri)
        {
            Title = title;
            Url = uri;
        }

        public string Title { get; }

        public string Url { get; }
    }
}
