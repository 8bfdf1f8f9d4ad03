using System.CodeDom.Compiler;
using global::Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace KiltaMobiili.Views
{
	public partial class Etusivu : global::KiltaMobiili.BasePages.BaseContentPage
	{
		[GeneratedCode ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0"), global::System.Diagnostics.DebuggerNonUserCode, global::System.Runtime.CompilerServices.CompilerGenerated]
		private void __InitComponentRuntime ()
		{
			 global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof (global::KiltaMobiili.Views.Etusivu));
			EtusivuPage = this.FindByName<global::KiltaMobiili.BasePages.BaseContentPage> ("EtusivuPage");
			Taustakuva = this.FindByName<global::Xamarin.Forms.Image> ("Taustakuva");
			mainLayout = this.FindByName<global::Xamarin.Forms.StackLayout> ("mainLayout");
			ylaosa = this.FindByName<global::Xamarin.Forms.Grid> ("ylaosa");
			jasenkorttiContainerEtu = this.FindByName<global::Xamarin.Forms.RelativeLayout> ("jasenkorttiContainerEtu");
			jasenkorttiImg = this.FindByName<global::Xamarin.Forms.Image> ("jasenkorttiImg");
			jasenkorttiContainerTaka = this.FindByName<global::Xamarin.Forms.RelativeLayout> ("jasenkorttiContainerTaka");
			jasenkorttiImgTaka = this.FindByName<global::Xamarin.Forms.Image> ("jasenkorttiImgTaka");
			qrCodePlaceholder = this.FindByName<global::Xamarin.Forms.Grid> ("qrCodePlaceholder");
			Viivakoodi = this.FindByName<global::Xamarin.Forms.StackLayout> ("Viivakoodi");
			viivakoodiPlaceholder = this.FindByName<global::KiltaMobiili.CustomControls.CustomLabel> ("viivakoodiPlaceholder");
			mainososa = this.FindByName<global::Xamarin.Forms.StackLayout> ("mainososa");
			MainoskuvaUrl = this.FindByName<global::Xamarin.Forms.Image> ("MainoskuvaUrl");
			kyselyosa = this.FindByName<global::Xamarin.Forms.StackLayout> ("kyselyosa");
			NewsContent = this.FindByName<global::Xamarin.Forms.StackLayout> ("NewsContent");
			newsLayout = this.FindByName<global::Xamarin.Forms.Grid> ("newsLayout");
			bottomLayout = this.FindByName<global::Xamarin.Forms.StackLayout> ("bottomLayout");
			lstPaavalikko = this.FindByName<global::KiltaMobiili.CustomControls.StackLayoutList> ("lstPaavalikko");
		}
	}
}
