/*
 * Represents one playback line (a CDN route) in the live view, holding the line's CDN type, index,
 * display label and its collection of selectable bit-rate streams. Every property except LineIndex
 * raises a change notification through the base class Set, so LineIndex changes are not seen by
 * bindings.
 */
using BelvaTra.UI;
using System.Collections.ObjectModel;
using System.Windows;

namespace NORVETOR.TeamPlayComponent.Module.Video.Model
{
    public class LineItem : ViewModelBase
    {
        private string _sCdnType;
        public string sCdnType
        {
            get { return _sCdnType; }
            set { Set("sCdnType", ref _sCdnType, value); }
        }

        public int LineIndex { get; set; }

        private string _lineName;
        public string LineName
        {
            get { return _lineName; }
            set { Set("LineName", ref _lineName, value); }
        }

        private ObservableCollection<StreamItem> _vStreamItems = new ObservableCollection<StreamItem>();
        public ObservableCollection<StreamItem> vStreamItems
        {
            get { return _vStreamItems; }
            set { Set("vStreamItems", ref _vStreamItems, value); }
        }
    }
}
