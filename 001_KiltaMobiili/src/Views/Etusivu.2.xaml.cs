using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using KiltaMobiili.Views;
using System.Net.Http;

using KiltaMobiili.BasePages;
using KiltaMobiili.Views.Helpers;
using KiltaMobiili.BLL.ViewModel;
using KiltaMobiili.BLL.Enums;
using KiltaMobiili.BLL.Entiteetit;
using KiltaMobiili.BLL.Constants;
using KiltaMobiili.Views.Settings;
using Microsoft.AppCenter.Analytics;

namespace KiltaMobiili.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Etusivu : BaseContentPage
    {
    }
}
