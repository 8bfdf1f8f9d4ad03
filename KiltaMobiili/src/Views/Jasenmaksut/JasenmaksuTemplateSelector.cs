/*
 * Chooses the template for a fee row. A JasenmaksuViewModel whose Jasenmaksu has Tyyppi Vapautus
 * gets MaksuvapautusTemplate; any other item, including null or a row with no Jasenmaksu, gets
 * JasenmaksuTemplate.
 */
using KiltaMobiili.BLL;
using KiltaMobiili.ViewModels.Jasenmaksut;
using Xamarin.Forms;

namespace KiltaMobiili.Views.Jasenmaksut
{
    /// <summary>
    /// Shows a fee exemption with MaksuvapautusTemplate and every other fee with JasenmaksuTemplate.
    /// </summary>
    public class JasenmaksuTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Both are set by whoever creates the selector; one left unset is returned as null.
        /// </summary>
        public DataTemplate JasenmaksuTemplate { get; set; }
        public DataTemplate MaksuvapautusTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var jasenmaksu = (item as JasenmaksuViewModel)?.Jasenmaksu;
            return jasenmaksu != null && jasenmaksu.Tyyppi == JasenmaksuTyyppi.Vapautus ? MaksuvapautusTemplate : JasenmaksuTemplate;
        }
    }
}
