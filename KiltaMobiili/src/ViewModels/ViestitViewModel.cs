using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using KiltaMobiili.AppComponents;
using KiltaMobiili.BLL;
using KiltaMobiili.Settings;
using KiltaMobiili.WebApi;

namespace KiltaMobiili.ViewModels
{
    /// <summary>
    /// The member's messages. Messages fetched once are kept on the device, and each fetch asks
    /// only for the ones after the last fetch: after the last message id, or after the last
    /// request time when the settings fetch messages by date.
    /// </summary>
    public class ViestitViewModel : ViewModelBase
    {
        private readonly KiltaAuthenticationManager _authManager;
        private ObservableCollection<MobiiliviestiViewModel> _viestit = new ObservableCollection<MobiiliviestiViewModel>();
        private bool _informationNotAvailable;

        public ViestitViewModel(KiltaAuthenticationManager authManager)
        {
            _authManager = authManager;
        }

        public ObservableCollection<MobiiliviestiViewModel> Viestit
        {
            get { return _viestit; }
            set
            {
                _viestit = value;
                OnPropertyChanged("Viestit");
            }
        }

        public bool InformationNotAvailable
        {
            get { return _informationNotAvailable; }
            set
            {
                _informationNotAvailable = value;
                OnPropertyChanged("InformationNotAvailable");
            }
        }

        private MobiiliviestiWebRepository Repository()
        {
            return new MobiiliviestiWebRepository(Asetukset.WebApiUrl, _authManager.AuthenticationToken);
        }

        /// <summary>
        /// Fetches the messages after the last saved message id and saves them. Returns how many
        /// came, or null when the fetch failed.
        /// </summary>
        public async Task<int?> LoadNewMessages()
        {
            ApiResult<IEnumerable<Mobiiliviesti>> result = await Repository().GetNew(_authManager.UserData.TahoId, PersistentSettings.LastMessageId);
            return Tallenna(result);
        }

        /// <summary>
        /// Fetches the messages sent after the last request time (UTC) and saves them. The time is
        /// taken before the request, so a message sent during it comes again rather than never.
        /// </summary>
        public async Task<int?> LoadNewMessagesByDate()
        {
            DateTime pyyntoaika = DateTime.UtcNow;
            ApiResult<IEnumerable<Mobiiliviesti>> result = await Repository().GetByDate(_authManager.UserData.TahoId, PersistentSettings.LastMessagesRequestTime);
            int? lkm = Tallenna(result);
            if (lkm != null)
            {
                PersistentSettings.LastMessagesRequestTime = pyyntoaika;
            }
            return lkm;
        }

        public async Task LoadMessagesByDate()
        {
            IsBusy = true;
            await LoadNewMessagesByDate();
            NaytaJaMerkitseLuetuiksi();
            IsBusy = false;
        }

        public async Task LoadNewMessagesAndMarkThemAsRead()
        {
            IsBusy = true;
            await LoadNewMessages();
            NaytaJaMerkitseLuetuiksi();
            IsBusy = false;
        }

        /// <summary>
        /// Adds the fetched messages to the saved ones, skipping ids already saved.
        /// </summary>
        private int? Tallenna(ApiResult<IEnumerable<Mobiiliviesti>> result)
        {
            if (!result.StatusOk)
            {
                return null;
            }
            List<Mobiiliviesti> tallennetut = PersistentSettings.SavedMessages;
            List<Mobiiliviesti> uudet = result.Result.Where(x => tallennetut.All(t => t.Id != x.Id)).ToList();
            if (uudet.Any())
            {
                tallennetut.AddRange(uudet);
                PersistentSettings.SavedMessages = tallennetut;
                PersistentSettings.LastMessageId = tallennetut.Max(x => x.Id);
            }
            return uudet.Count;
        }

        /// <summary>
        /// Shows the saved messages, newest first, and marks them read, since the member now sees
        /// them.
        /// </summary>
        private void NaytaJaMerkitseLuetuiksi()
        {
            List<Mobiiliviesti> tallennetut = PersistentSettings.SavedMessages;
            Viestit = new ObservableCollection<MobiiliviestiViewModel>(tallennetut.OrderByDescending(x => x.Luotu).Select(x => new MobiiliviestiViewModel(x)));
            InformationNotAvailable = tallennetut.Count == 0;
            tallennetut.ForEach(x => x.Luettu = true);
            PersistentSettings.SavedMessages = tallennetut;
        }
    }
}
