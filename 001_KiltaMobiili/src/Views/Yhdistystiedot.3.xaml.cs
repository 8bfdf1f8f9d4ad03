using KiltaMobiili.Models.YhdistysDTO;
using KiltaMobiili.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using KiltaMobiili.BLL;
using KiltaMobiili.Util;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using KiltaMobiili.WebApi.Model;
using KiltaMobiili.BasePages;
using Plugin.Calendars.Abstractions;
using IXTADOR.Utils.Mobile;

namespace KiltaMobiili.Views
{
    [XamlFilePath("Views/Yhdistystiedot.xaml")]
    public partial class Yhdistystiedot : BaseContentPage
    {
    }
}
