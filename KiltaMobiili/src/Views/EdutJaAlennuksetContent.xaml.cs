/*
 * A Xamarin.Forms page for one category view model, which supplies the page title and serves as
 * its binding context; callers set busy state and the no-data message on that view model.
 */
using KiltaMobiili.BasePages;
using KiltaMobiili.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace KiltaMobiili.Views {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EdutJaAlennuksetContent : BaseContentPage {
		private readonly JasenetukategoriaViewModel viewModel;

		public EdutJaAlennuksetContent(JasenetukategoriaViewModel kategoria) {
			this.viewModel = kategoria;
			Title = kategoria.Nimi;
			BindingContext = viewModel;
			InitializeComponent();
		}

		/// <summary>
		/// Both setters write to the view model passed into the constructor; the page keeps no
		/// state of its own.
		/// </summary>
		public void SetIsBusy(bool busy) { viewModel.IsBusy = busy; }

		public void SetNoDataMessage(string message) { viewModel.NoDataMessage = message; }
	}
}
