/*
 * Drives the membership fee calculator. LoadData fetches the fee price list and builds up to three
 * explanation texts from it. CalculateMembershipFee sends the salary and membership dates to the
 * web API and keeps the returned reference data in the private maksutiedot field. The three
 * payment methods read that field to request payment parameters, so they depend on an earlier
 * successful calculation; before one, the field is null. TyhjennaMaksutiedot resets the shown
 * values but leaves maksutiedot as it was.
 */
using KiltaMobiili.AppComponents;
using KiltaMobiili.Asetukset;
using KiltaMobiili.BLL;
using KiltaMobiili.WebApi;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace KiltaMobiili.ViewModels.Jasenmaksut
{
    /// <summary>
    /// Näkymämalli jäsenmaksulaskurille
    /// </summary>
    public class JasenmaksulaskuriViewModel : ViewModelBase
    {
        #region JasenmaksulaskuriViewModel jasenmaksuhinnasta pääteltävät attribuutit

        /// <summary>
        /// Lasketun jäsenmaksun maksutiedot
        /// </summary>
        ItsemaksavanViitetieto maksutiedot;

        /// <summary>
        /// Jäsenmaksulaskurin selite
        /// </summary>
        private string selite;
        /// <summary>
        /// Hakee tai asettaa jäsenmaksulaskurin selitteen
        /// </summary>
        public string Selite
        {
            // LoadData sets this to the fixed fee-size sentence from the settings texts.
            get
            {
                return selite;
            }
            set
            {
                selite = value;
                OnPropertyChanged("Selite");
            }
        }

        /// <summary>
        /// Jäsenmaksulaskurin selite
        /// </summary>
        private string selite2;
        /// <summary>
        /// Hakee tai asettaa jäsenmaksulaskurin selitteen
        /// </summary>
        public string Selite2
        {
            // LoadData builds this from the percentage, then the optional lower and upper bound
            // clauses, then a closing period.
            get
            {
                return selite2;
            }
            set
            {
                selite2 = value;
                OnPropertyChanged("Selite2");
            }
        }

        /// <summary>
        /// Jäsenmaksulaskurin selite
        /// </summary>
        private string selite3;
        /// <summary>
        /// Hakee tai asettaa jäsenmaksulaskurin selitteen
        /// </summary>
        public string Selite3
        {
            // Null unless the price list has an entrepreneur monthly fee.
            get
            {
                return selite3;
            }
            set
            {
                selite3 = value;
                OnPropertyChanged("Selite3");
            }
        }
        #endregion


        #region JasenmaksulaskuriViewModel näkyvyyslogiikkaan liittyvät attribuutit

        /// <summary>
        /// Jäsenmaksuhinnasto puuttuu
        /// </summary>
        private bool feesNotAvailable;
        /// <summary>
        /// Jäsenmaksuhinnasto puuttuu
        /// </summary>
        public bool FeesNotAvailable
        {
            // True when the price list request failed; LoadData sets NaytaLaskuri to its inverse.
            get
            {
                return feesNotAvailable;
            }
            set
            {
                feesNotAvailable = value;
                OnPropertyChanged("FeesNotAvailable");
            }
        }

        /// <summary>
        /// Näytetäänkö laskuri
        /// </summary>
        private bool naytaLaskuri;
        /// <summary>
        /// Näytetäänkö laskuri
        /// </summary>
        public bool NaytaLaskuri
        {
            get
            {
                return naytaLaskuri;
            }
            set
            {
                naytaLaskuri = value;
                OnPropertyChanged("NaytaLaskuri");
            }
        }

        /// <summary>
        /// Näytetäänkö maksutiedot
        /// </summary>
        private bool naytaMaksutiedot;
        /// <summary>
        /// Näytetäänkö maksutiedot
        /// </summary>
        public bool NaytaMaksutiedot
        {
            // A successful calculation turns this on; a failed calculation or TyhjennaMaksutiedot
            // turns it off.
            get
            {
                return naytaMaksutiedot;
            }
            set
            {
                naytaMaksutiedot = value;
                OnPropertyChanged("NaytaMaksutiedot");
            }
        }

        #endregion


        #region JasenmaksulaskuriViewModel jäsenmaksulaskurin attribuutit

        /// <summary>
        /// Jäsenmaksu
        /// </summary>
        private string jasenmaksu;
        /// <summary>
        /// Jäsenmaksu
        /// </summary>
        public string Jasenmaksu
        {
            // Display text with decimal commas; "-" means no fee has been calculated yet.
            get
            {
                return jasenmaksu;
            }
            set
            {
                jasenmaksu = value;
                OnPropertyChanged("Jasenmaksu");
            }
        }

        /// <summary>
        /// Maksuviite
        /// </summary>
        private string maksuviite;
        /// <summary>
        /// Maksuviite
        /// </summary>
        public string Maksuviite
        {
            get
            {
                return maksuviite;
            }
            set
            {
                maksuviite = value;
                OnPropertyChanged("Maksuviite");
            }
        }

        /// <summary>
        /// Virtuaaliviivakoodi
        /// </summary>
        private string virtuaaliviivakoodi;
        /// <summary>
        /// Virtuaaliviivakoodi
        /// </summary>
        public string Virtuaaliviivakoodi
        {
            get
            {
                return virtuaaliviivakoodi;
            }
            set
            {
                virtuaaliviivakoodi = value;
                OnPropertyChanged("Virtuaaliviivakoodi");
            }
        }

        /// <summary>
        /// Tilinumero
        /// </summary>
        private string tilinumero;
        /// <summary>
        /// Tilinumero
        /// </summary>
        public string Tilinumero
        {
            get
            {
                return tilinumero;
            }
            set
            {
                tilinumero = value;
                OnPropertyChanged("Tilinumero");
            }
        }

        /// <summary>
        /// Näytetäänkö maksunappi
        /// </summary>
        private bool naytaMaksunappi;
        /// <summary>
        /// Näytetäänkö maksunappi
        /// </summary>
        public bool NaytaMaksunappi
        {
            // Only a successful calculation sets this to true. A failed calculation leaves it
            // unchanged, and only TyhjennaMaksutiedot sets it back to false.
            get
            {
                return naytaMaksunappi;
            }
            set
            {
                naytaMaksunappi = value;
                OnPropertyChanged("NaytaMaksunappi");
            }
        }

        #endregion


        /// <summary>
        /// Kiltautentikaation hallintaluokka
        /// </summary>
        private readonly KiltaAuthenticationManager _authManager;

        /// <summary>
        /// Onko verkkoyhteys saatavilla
        /// </summary>
        private readonly Boolean _isConnectionAvailable;

        /// <summary>
        /// Konstruktori
        /// </summary>
        /// <param name="authManager">Kiltautentikaation hallintaluokka</param>
        /// <param name="isConnectionAvailable">Onko verkkoyhteys saatavilla</param>
        public JasenmaksulaskuriViewModel(KiltaAuthenticationManager authManager, Boolean isConnectionAvailable)
        {
            // The connection flag is stored as given. The four "-" placeholders stay until a
            // calculation succeeds.
            _authManager = authManager;
            _isConnectionAvailable = isConnectionAvailable;

            Jasenmaksu = "-";
            Maksuviite = "-";
            Tilinumero = "-";
            Virtuaaliviivakoodi = "-";
            // DataLoaded starts false and becomes true only at the end of LoadData.
            DataLoaded = false;
        }

        /// <summary>
        /// Lataa data
        /// </summary>
        public async void LoadData()
        {
            // Because this method is async void, the caller cannot await it; completion shows only
            // through DataLoaded and IsBusy.
            IsBusy = true;
            ApiResult<JasenmaksuHinnasto> result = await new JasenmaksuHinnastoWebRepository(Asetukset.WebApiUrl, _authManager.AuthenticationToken)
                .HaeJasenmaksut(0);
            if (result.StatusOk)
            {
                FeesNotAvailable = false;
                JasenmaksuHinnasto hinnasto = result.Result;
                // string.Format with no arguments returns the settings text with any doubled
                // braces collapsed to single ones.
                Selite = string.Format(Asetukset.Tekstit.JasenmaksuLaskuriSeliteSuuruus);
                
                // Selite2 is built piece by piece. For example, a list with a 1 percent share, a
                // lower bound of 10 and no upper bound gives the base text formatted with 1, then
                // the lower-bound text formatted with 10, then a period.
                Selite2 = string.Format(Asetukset.Tekstit.JasenmaksuLaskuriSeliteJasenmaksu, hinnasto.ProsenttiPalkasta);
                // Cleared before the check below, so a reload without an entrepreneur fee drops
                // any earlier Selite3.
                Selite3 = null;
                // Each bound is nullable; a missing bound adds no clause.
                if (hinnasto.SummaVahintaan != null)
                {
                    Selite2 += string.Format(Asetukset.Tekstit.JasenmaksuLaskuriSeliteJasenmaksuAlaraja, hinnasto.SummaVahintaan);
                }
                if (hinnasto.SummaEnintaan != null)
                {
                    Selite2 += string.Format(Asetukset.Tekstit.JasenmaksuLaskuriSeliteJasenmaksuYlaraja, hinnasto.SummaEnintaan);
                }

                // The period comes after the optional clauses, so the sentence ends once whichever
                // clauses are present.
                Selite2 += ".";

                if (hinnasto.YrittajaKuukausimaksu != null)
                {
                    Selite3 = string.Format(Asetukset.Tekstit.JasenmaksuLaskuriSeliteYrittajaSuuruus, hinnasto.YrittajaKuukausimaksu);
                }
            }
            else
            {
                // On failure the three explanation texts keep whatever they held before.
                FeesNotAvailable = true;
            }
            // The calculator is shown only when the price list loaded.
            NaytaLaskuri = !FeesNotAvailable;
            DataLoaded = true;
            IsBusy = false;
        }

        /// <summary>
        /// Hae maksutiedot tilausta varten
        /// </summary>
        public async Task<ApiResult<string>> GetPaymentContentForCheckout()
        {
            // Reads the user's TahoId and token from the global KiltaAppContext, not from the
            // injected _authManager, and sends the maksutiedot stored by the last successful
            // calculation.
            var utilities = new PaymentUtilities();
            ApiResult<Dictionary<string, string>> maksuTiedots = await new ItsemaksavanMaksutiedotWebRepository(Asetukset.WebApiUrl, KiltaAppContext.KiltaAuthenticationManager.AuthenticationToken)
                .HaeMaksutiedot(maksutiedot, KiltaAppContext.KiltaAuthenticationManager.UserData.TahoId);
            // A success status and a non-null dictionary are both required. Any other outcome
            // becomes a bare WebApiError result, so the caller does not get the repository's own
            // status code.
            if (maksuTiedots.StatusOk && maksuTiedots.Result != null)
            {
                // PaymentUtilities turns the parameter dictionary into the string this method
                // returns.
                return await utilities.GetPaymentContent(maksuTiedots.Result);
            }
            else
            {
                return new ApiResult<string>
                {
                    StatusCode = ApiResultStatusCode.WebApiError
                };
            }
        }

        /// <summary>
        /// Hae maksutiedot Nordea Connect maksamista varten
        /// </summary>
        public async Task<ApiResult<string>> GetPaymentContentForNordeaConnect()
        {
            // Sends the same repository request and does the same conversion as
            // GetPaymentContentForCheckout, so both return the same kind of string.
            var utilities = new PaymentUtilities();
            ApiResult<Dictionary<string, string>> maksuTiedots = await new ItsemaksavanMaksutiedotWebRepository(Asetukset.WebApiUrl, KiltaAppContext.KiltaAuthenticationManager.AuthenticationToken).HaeMaksutiedot(maksutiedot, KiltaAppContext.KiltaAuthenticationManager.UserData.TahoId);
            if (maksuTiedots.StatusOk && maksuTiedots.Result != null)
            {
                return await utilities.GetPaymentContent(maksuTiedots.Result);
            }
            else
            {
                return new ApiResult<string>
                {
                    StatusCode = ApiResultStatusCode.WebApiError
                };
            }
        }

        /// <summary>
        /// Hae maksutiedot Paytrail maksamista varten
        /// </summary>
        public async Task<ApiResult<Dictionary<string, string>>> GetPaymentContentForPaytrail()
        {
            new PaymentUtilities();
            // Unlike the other two payment methods, this one returns the parameter dictionary
            // itself, not a converted string.
            var repository = new ItsemaksavanMaksutiedotWebRepository(Asetukset.WebApiUrl, KiltaAppContext.KiltaAuthenticationManager.AuthenticationToken);
            // The configuration id decides which of the two repository requests below is sent.
            var konfi = AsetuksetBase.Konfiguraatiotunniste;
            ApiResult<Dictionary<string, string>> maksuTiedots = null;
            // "Pro" and "Evdanor" configurations use a different payment request; matching is
            // exact and case-sensitive.
            if (konfi.Equals("Pro") || konfi.Equals("Evdanor"))
            {
                maksuTiedots = await repository.HaeMaksutiedotPaytrailUusi(maksutiedot, KiltaAppContext.KiltaAuthenticationManager.UserData.TahoId);
            }
            else
            {
                maksuTiedots = await repository.HaeMaksutiedot(maksutiedot, KiltaAppContext.KiltaAuthenticationManager.UserData.TahoId);
            }

            // On success the repository result is returned as it is, with its own status code.
            if (maksuTiedots.StatusOk && maksuTiedots.Result != null)
            {
                // The dictionary goes to the caller unconverted.
                return maksuTiedots;
            }
            else
            {
                return new ApiResult<Dictionary<string, string>>
                {
                    StatusCode = ApiResultStatusCode.WebApiError
                };
            }
        }

        /// <summary>
        /// Laske jäsenmaksu ja viitenumero
        /// </summary>
        /// <param name="palkkatieto">Palkkatieto</param>
        /// <param name="alku">Jäsenyyden alkamispäivämäärä</param>
        /// <param name="loppu">Jäsenyyden päättymispäivämäärä</param>
        public async Task<bool> CalculateMembershipFee(string palkkatieto, DateTime alku, DateTime loppu)
        {
            // palkkatieto is passed on as a string; it is not parsed or checked here.
            IsBusy = true;
            ApiResult<ItsemaksavanViitetieto> result = await new ItsemaksavanViitetietoWebRepository(Asetukset.WebApiUrl, _authManager.AuthenticationToken)
                .LaskeJasenmaksuJaViitenumero(_authManager.UserData.TahoId, palkkatieto, alku, loppu);

            // maksutiedot is replaced only on success. A failed calculation hides the shown
            // details but keeps the earlier data for the payment methods.
            if (result.StatusOk && result.Result != null)
            {
                maksutiedot = result.Result;
                NaytaMaksunappi = true;
                NaytaMaksutiedot = true;
                // For example, an API value of "25.50" is shown as "25,50"; every period in the
                // text is replaced, not only the first.
                Jasenmaksu = maksutiedot.Jasenmaksu.Replace(".", ","); // pilkuksi tulostukseen
                Maksuviite = maksutiedot.Maksuviite;
                Virtuaaliviivakoodi = maksutiedot.Virtuaaliviivakoodi;
                Tilinumero = maksutiedot.Tilinumero;
            }
            else
            {
                // Only the details are hidden here; the payment button keeps its earlier state.
                NaytaMaksutiedot = false;
            }
            IsBusy = false;
            // Returns the request status alone, so the result can be true while a null Result has
            // left the details hidden.
            return result.StatusOk;
        }

        /// <summary>
        /// Tyhjentää maksutiedot
        /// </summary>
        public void TyhjennaMaksutiedot()
        {
            // Restores the constructor's "-" placeholders and hides the details and the button.
            // The payment methods still use the last calculated maksutiedot.
            NaytaMaksunappi = false;
            NaytaMaksutiedot = false;
            Jasenmaksu = "-";
            Maksuviite = "-";
            Virtuaaliviivakoodi = "-";
            Tilinumero = "-";
        }
    }
}
