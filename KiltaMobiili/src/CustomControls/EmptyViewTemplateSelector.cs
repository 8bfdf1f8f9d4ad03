/*
 * Maps the object a list shows as its empty view to one of three templates, which are assigned
 * from XAML.
 */
using KiltaMobiili.AppComponents;
using Xamarin.Forms;

namespace KiltaMobiili.CustomControls
{
    /// <summary>
    /// Picks a list's empty view from its EmptyViewTemplateState: loading, error, or nothing found.
    /// </summary>
    public class EmptyViewTemplateSelector : DataTemplateSelector
    {
        public DataTemplate EmptyTemplate { get; set; }
        public DataTemplate ErrorTemplate { get; set; }
        public DataTemplate LoadingTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Any other value, including null or an object of another type, falls to the default
            // branch and gets EmptyTemplate.
            switch (item)
            {
                // If LoadingTemplate was never assigned, this returns null.
                case EmptyViewTemplateState.Loading:
                    return LoadingTemplate;
                case EmptyViewTemplateState.Error:
                    return ErrorTemplate;
                default:
                    return EmptyTemplate;
            }
        }
    }
}
