/*
 * View models for browsing materials as a drill-down list: each level shows MateriaaliViewModel
 * rows that carry a name, an optional size and the underlying object in Root. The parameterless
 * constructor is the top level and fills its list from the server in LataaMateriaalit. The other
 * two constructors build a level directly from given subcategories or materials, with the caller's
 * title.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using KiltaMobiili.Asetukset;
using KiltaMobiili.BLL;
using KiltaMobiili.Language;
using KiltaMobiili.ViewModels;
using KiltaMobiili.WebApi;

namespace Ixrovel.ViewModels
{
    /// <summary>
    /// Root holds the Materiaalilaji, Materiaalialilaji or Materiaali the row was built from; Koko
    /// is null for both category levels.
    /// </summary>
    public class MateriaaliViewModel
    {
        public MateriaaliViewModel(string nimi, string koko, object root)
        {
            Nimi = nimi;
            Root = root;
            Koko = koko;
        }

        public object Root { get; set; }
        public string Nimi { get; set; }
        public string Koko { get; set; }
    }

    /// <summary>
    /// Named collection type for the rows; it adds nothing to ObservableCollection.
    /// </summary>
    public class MateriaalilistaViewModel : ObservableCollection<MateriaaliViewModel>
    {
    }

    public class MateriaalitViewModelIxrovel : ViewModelBase
    {
        private ObservableCollection<Materiaalilaji> materiaalilajit;

        private MateriaalilistaViewModel naytettavaMateriaalit;

        public MateriaalilistaViewModel NaytettavaMateriaalit
        {
            get => naytettavaMateriaalit;
            set
            {
                naytettavaMateriaalit = value;
                OnPropertyChanged("NaytettavaMateriaalit");
            }
        }
        private string title { get; set; }

        public string Title
        {
            get => title;
            set
            {
                title = value;
                OnPropertyChanged("Title");
            }
        }

        public MateriaalitViewModelIxrovel()
        {
            Title = Ixrovel.Language.LanguageManagerIxrovel.CustomContent.Materiaalit;
        }

        public MateriaalitViewModelIxrovel(ICollection<Materiaalialilaji> materiaalialilajit, string title)
        {
            // materiaalialilajit must not be null, since it is enumerated directly.
            NaytettavaMateriaalit = new MateriaalilistaViewModel();
            foreach (Materiaalialilaji mal in materiaalialilajit)
            {
                NaytettavaMateriaalit.Add(new MateriaaliViewModel(mal.Nimi, null, mal));
            }

            Title = title;
        }

        public MateriaalitViewModelIxrovel(ICollection<Materiaali> materiaalit, string title)
        {
            NaytettavaMateriaalit = new MateriaalilistaViewModel();
            foreach (Materiaali mate in materiaalit)
            {
                NaytettavaMateriaalit.Add(new MateriaaliViewModel(mate.Nimi, mate.Koko, mate));
            }

            Title = title;
        }

        public async void LataaMateriaalit()
        {
            IsBusy = true;

            // Fetches only while the list is null, so levels built from passed-in items never call
            // the server, and a failed fetch is tried again on the next call.
            if (naytettavaMateriaalit == null)
            {
                var res = await new MateriaalitWebRepository(Asetukset.WebApiUrl, KiltaAppContext.KiltaAuthenticationManager.AuthenticationToken).GetAll();
                if (res.StatusOk)
                {
                    materiaalilajit = new ObservableCollection<Materiaalilaji>(res.Result);
                    NaytettavaMateriaalit = new MateriaalilistaViewModel();
                    foreach (Materiaalilaji ml in materiaalilajit)
                    {
                        NaytettavaMateriaalit.Add(new MateriaaliViewModel(ml.Nimi, null, ml));
                    }
                }
                else
                {
                    // On failure the list stays null and only a general error alert is shown.
                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(LanguageManager.Labels.Huomio, LanguageManager.Messages.TapahtuiTuntematonVirhe, LanguageManager.Labels.Ok);
                }
            }

            IsBusy = false;
        }
    }
}
