/*
 * Gives view models property change notification, IsBusy and IsRefreshing flags that notify when
 * set, and a DataLoaded flag. It also gives bindings shortcuts to the settings and the app
 * context.
 */
using System.ComponentModel;
using KiltaMobiili.Asetukset;

namespace KiltaMobiili.ViewModels
{
    /// <summary>
    /// The base of the view models: change notification, the busy and loaded states, and the
    /// app's settings and context for bindings.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        private bool _isBusy;
        private bool _isRefreshing;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // The event is raised only when something has subscribed. The name passed must match
            // the property name that bindings use.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual bool IsBusy
        {
            get => _isBusy;
            // The setter raises the change even when the new value equals the old one.
            set
            {
                _isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        /// <summary>
        /// Unlike the flags around it, DataLoaded raises no change, so bindings do not see updates
        /// to it.
        /// </summary>
        public bool DataLoaded { get; set; }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                _isRefreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }

        /// <summary>
        /// HaeAsetukset is called on every read, and the view model keeps no copy.
        /// </summary>
        public AsetuksetBase Asetukset => AsetuksetBase.HaeAsetukset();

        public AppComponents.KiltaAppContext KiltaAppContext => AppComponents.KiltaAppContext.Current;
    }
}
