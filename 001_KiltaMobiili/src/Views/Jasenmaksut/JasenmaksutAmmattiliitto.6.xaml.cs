using KiltaMobiili.BasePages;
using KiltaMobiili.BLL;
using KiltaMobiili.ViewModels;
using IXTADOR.Mobile.Utils.Activities.Payment;
using IXTADOR.Mobile.Utils.Common;
using IXTADOR.Mobile.Utils.Common.Extension;
using IXTADOR.Mobile.Utils.File;
using IXTADOR.Mobile.Utils.Logging;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static KiltaMobiili.BLL.Constants;

namespace KiltaMobiili.Views.Jasenmaksut
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JasenmaksutAmmattiliitto : BaseContentPage
    { }
}
