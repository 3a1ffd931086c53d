/*
 * Groups history items under one date label for binding. Both setters use the base Set, so
 * replacing the label or the whole collection notifies views, while adding or removing items
 * raises the collection's own change events.
 */
namespace Zenterix.Person.LocalProtocal
{
    public class HistoryItemCard : BelvaTra.UI.ViewModelBase
    {
        private string _sDate = "";
        public string sDate
        {
            get { return _sDate; }
            set { Set(nameof(sDate), ref _sDate, value); }
        }

        private System.Collections.ObjectModel.ObservableCollection<NewHistoryItem> _vHistoryItems = new System.Collections.ObjectModel.ObservableCollection<NewHistoryItem>();
        public System.Collections.ObjectModel.ObservableCollection<NewHistoryItem> vHistoryItems
        {
            get { return _vHistoryItems; }
            set { Set(nameof(vHistoryItems), ref _vHistoryItems, value); }
        }
    }
}
