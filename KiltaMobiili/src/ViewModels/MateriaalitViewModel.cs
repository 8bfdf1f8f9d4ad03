/*
 * Shows one level of the material hierarchy as a flat list: the top-level Materiaalilaji entries,
 * the Materiaalialilaji entries of one category, or the Materiaali items themselves. Each row is a
 * MateriaaliViewModel that keeps its source object in Root, so the page can read the underlying
 * item. The constructors that take a collection fill the list up front. The parameterless one
 * leaves it null, so LataaMateriaalit fetches the top level from the web API. LataaMateriaalit
 * then flags an error when the fetch fails or the list is empty.
 */
using KiltaMobiili.BLL;
using System;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Language;
using KiltaMobiili.WebApi;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using KiltaMobiili.Asetukset;

namespace KiltaMobiili.ViewModels
{
    public class MateriaaliViewModel : ViewModelBase
    {
        /// <summary>
        /// Koko is the secondary text: null for categories, and for materials either the size or
        /// the host of the link.
        /// </summary>
        public MateriaaliViewModel(string nimi, string koko, object root, string icon)
        {
            Nimi = nimi;
            Root = root;
            Koko = koko;
            Icon = icon;
        }

        /// <summary>
        /// The underlying Materiaalilaji, Materiaalialilaji or Materiaali the row was built from.
        /// </summary>
        public object Root { get; set; }

        public string Nimi { get; set; }

        public string Koko { get; set; }

        public string Icon { get; set; }
    }

    /// <summary>
    /// Observable list type for the rows, so items added later show up in a bound list.
    /// </summary>
    public class MateriaalilistaViewModel : ObservableCollection<MateriaaliViewModel>
    {
        public MateriaalilistaViewModel()
        {

        }
    }

    public class MateriaalitViewModel : ViewModelBase
    {
        private ObservableCollection<Materiaalilaji> materiaalilajit;

        private MateriaalilistaViewModel naytettavaMateriaalit;

        protected string virheviesti;

        protected bool isError;

        private string title;

        public MateriaalilistaViewModel NaytettavaMateriaalit
        {
            get { return naytettavaMateriaalit; }
            set
            {
                naytettavaMateriaalit = value;
                OnPropertyChanged("NaytettavaMateriaalit");
            }
        }

        public string Virheviesti
        {
            get { return virheviesti; }
            set
            {
                virheviesti = value;
                OnPropertyChanged("Virheviesti");
            }
        }

        public bool IsError
        {
            get { return isError; }
            set
            {
                isError = value;
                OnPropertyChanged("IsError");
            }
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                OnPropertyChanged("Title");
            }
        }

        /// <summary>
        /// Leaves NaytettavaMateriaalit null, which is what makes LataaMateriaalit fetch the
        /// top-level categories.
        /// </summary>
        public MateriaalitViewModel()
        {
            Title = LanguageManager.Labels.Materiaalit;
        }

        /// <summary>
        /// Lists subcategories with the category icon and no secondary text; because the list is
        /// then non-null, LataaMateriaalit does not fetch.
        /// </summary>
        public MateriaalitViewModel(ICollection<Materiaalialilaji> materiaalialilajit, string title)
        {
            NaytettavaMateriaalit = new MateriaalilistaViewModel();

            foreach (var item in materiaalialilajit)
            {
                NaytettavaMateriaalit.Add(new MateriaaliViewModel(item.Nimi, null, item, Asetukset.Tekstit.IconMateriaalitLaji));
            }

            Title = title;
        }

        public MateriaalitViewModel(ICollection<Materiaali> materiaalit, string title)
        {
            NaytettavaMateriaalit = new MateriaalilistaViewModel();

            foreach (var item in materiaalit)
            {
                var host = item.Linkki == null ? item.Koko : Uri.TryCreate(item.Linkki, UriKind.Absolute, out Uri linkki) ? linkki.Host : null;

                NaytettavaMateriaalit.Add(new MateriaaliViewModel(item.Nimi, host, item, Asetukset.Tekstit.IconMateriaalitMateriaali));
            }

            Title = title;
        }

        /// <summary>
        /// async void, so callers cannot await it; progress and outcome reach the page only through
        /// IsBusy, IsError and Virheviesti.
        /// </summary>
        public async void LataaMateriaalit()
        {
            IsBusy = true;
            IsError = false;

            if (NaytettavaMateriaalit == null)
            {
                var authToken = KiltaAppContext.KiltaAuthenticationManager.AuthenticationToken;

                var haeMateriaalitResult = await new MateriaalitWebRepository(Asetukset.WebApiUrl, authToken).GetAll();

                if (haeMateriaalitResult.StatusOk)
                {
                    NaytettavaMateriaalit = new MateriaalilistaViewModel();

                    materiaalilajit = new ObservableCollection<Materiaalilaji>(haeMateriaalitResult.Result);

                    if (materiaalilajit.Any())
                    {
                        foreach (var item in materiaalilajit)
                        {
                            NaytettavaMateriaalit.Add(new MateriaaliViewModel(item.Nimi, null, item, Asetukset.Tekstit.IconMateriaalitLaji));
                        }
                    }
                }
                else
                {
                    IsError = true;
                    Virheviesti = LanguageManager.Messages.TapahtuiTuntematonVirhe;
                }
            }

            // Runs for fetched and prefilled lists alike. An empty list sets the not-found text. A
            // null list, left by a failed fetch, keeps the unknown-error text, because null ==
            // false is false.
            if (NaytettavaMateriaalit?.Any() == false)
            {
                IsError = true;
                Virheviesti = LanguageManager.Messages.MateriaalejaEiLoytynyt;
            }

            IsBusy = false;
        }
    }
}
