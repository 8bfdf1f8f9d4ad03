/*
 * Keeps the event record passed at construction in a private field for a details view.
 */
using KiltaMobiili.BLL;

namespace KiltaMobiili.ViewModels
{
    public class TapahtumatiedotViewModel
    {
        private readonly Tapahtuma _tapahtuma;

        public TapahtumatiedotViewModel(Tapahtuma tapahtuma)
        {
            _tapahtuma = tapahtuma;
        }
    }
}
