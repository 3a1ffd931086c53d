/*
 * Bindable view model for one stream line: its sCdnType, its display name and the stream items
 * offered on it. The three properties written through Set raise PropertyChanged only when the
 * value changes, while LineIndex is a plain property whose changes notify nothing.
 */
using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;
namespace Zenterix.WatchFrame.VideoStream
{
    public class LineItem : ViewModelBase
    {
        private string _sCdnType;
        private string _lineName;
        private ObservableCollection<StreamItem> _vStreamItems;
        public string sCdnType
        {
            get
            {
                return _sCdnType;
            }
            set
            {
                base.Set("sCdnType", ref _sCdnType, value);
            }
        }
        public int LineIndex { get; set; }
        public string LineName
        {
            get
            {
                return _lineName;
            }
            set
            {
                base.Set("LineName", ref _lineName, value);
            }
        }
        public ObservableCollection<StreamItem> vStreamItems
        {
            get
            {
                return _vStreamItems;
            }
            set
            {
                base.Set("vStreamItems", ref _vStreamItems, value);
            }
        }   
    }
}
