using KiltaMobiili.BLL;
using KiltaMobiili.WebApi;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using KiltaMobiili.Asetukset;
using KiltaMobiili.AppComponents;
using KiltaMobiili.Language;

namespace KiltaMobiili.ViewModels
{
    public class EdutJaAlennuksetValintaViewModel : ViewModelBase
    {
        public ObservableCollection<EtuKategoria> ErilaisetEtuKategoriat { get; set; }


        public EdutJaAlennuksetValintaViewModel()
        {
            // The names are copied from the labels when the constructor runs, so a later change of
            // language does not rename these entries.
            ErilaisetEtuKategoriat = new ObservableCollection<EtuKategoria>
            {
                new EtuKategoria
                {
                    Nimi = LanguageManager.Labels.ValtakunnallisetEdut,
                    Id = EtuKategoriat.Valtakunnalliset
                }, 
                new EtuKategoria
                {
                    Nimi = LanguageManager.Labels.YhdistyskohtaisetEdut,
                    Id = EtuKategoriat.Yhdistyskohtaiset
                }, 
                new EtuKategoria
                {
                    Nimi = LanguageManager.Labels.AlueellisetEdut,
                    Id = EtuKategoriat.Alueelliset
                }
            };
        }
    }

    public class EtuKategoria
    {
        public string Nimi { get; set; }
        public EtuKategoriat Id { get; set; }
        public JasenetukategoriaViewModel Edut;

        /// <summary>
        /// Async void, so callers cannot await it. Edut is a plain field with no change
        /// notification, and it is filled only when the load finishes.
        /// </summary>
        public async void LataaEdut()
        {
            // Each handled branch loads its own benefits and keeps the first category, if any.
            // Regional has no branch, so Edut stays unset.
            if (Id == EtuKategoriat.Valtakunnalliset)
            {
                var edutJaAlennuksetVM = new EdutJaAlennuksetViewModel();
                // No access token is passed, so these flags take the HaeLiitonJasenetukategoriat
                // branch of LoadData.
                await edutJaAlennuksetVM.LoadData(true, false);
                // A failed load or one with no categories leaves Edut unset.
                Edut = edutJaAlennuksetVM.Kategoriat?.FirstOrDefault();
            }
            else if (Id == EtuKategoriat.Yhdistyskohtaiset)
            {
                var edutJaAlennuksetVM = new EdutJaAlennuksetViewModel();
                // The reverse flags take the HaeYhdistystenJasenetukategoriat branch, which first
                // fetches the user's memberships.
                await edutJaAlennuksetVM.LoadData(false, true);
                Edut = edutJaAlennuksetVM.Kategoriat?.FirstOrDefault();
            }
        }
    }
}
