/*
 * A bindable list entry with a selection flag, a title and a URL. Each setter raises
 * PropertyChanged with its own property name so WPF bindings refresh.
 */
using System.ComponentModel;

namespace Zenterix.PlayerModel.Model
{
    public class VodListModel : INotifyPropertyChanged
    {
        private bool _isSelected;
        private string _matchTitle;
        private string _matchUrl;

        /// <summary>
        /// Setters do not compare against the old value, so assigning the same value still raises
        /// PropertyChanged.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this._isSelected;
            }
            set
            {
                this._isSelected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }

        public string MatchTitle
        {
            get
            {
                return this._matchTitle;
            }
            set
            {
                this._matchTitle = value;
                this.RaisePropertyChanged("MatchTitle");
            }
        }

        public string MatchUrl
        {
            get
            {
                return this._matchUrl;
            }
            set
            {
                this._matchUrl = value;
                this.RaisePropertyChanged("MatchUrl");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check skips raising the event when no handler is subscribed. The names passed
        /// in are literals and must match the property names exactly, or bindings will not update.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
