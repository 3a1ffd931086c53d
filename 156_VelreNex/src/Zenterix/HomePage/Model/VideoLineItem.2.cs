/*
 * View model for one playback line: its index, name, CDN type and the streams offered on it.
 * sCdnType, LineName and vStreamItems write through Set; LineIndex is a plain property.
 */
using BelvaTra.UI;
using System.Collections.ObjectModel;

namespace Zenterix.HomePage.Model
{
    public class VideoLineItem : ViewModelBase
    {
        private string _sCdnType;
        public string sCdnType
        {
            get
            {
                return _sCdnType;
            }
            set
            {
                Set(()=>sCdnType, ref _sCdnType, value);
            }
        }
        public int LineIndex { get; set; }
        private string _lineName;
        public string LineName
        {
            get
            {
                return _lineName;
            }
            set
            {
                Set(() => LineName, ref _lineName, value);
            }
        }
        /// <summary>
        /// Starts null until a collection is assigned. Replacing it goes through Set, while adding
        /// items relies on the collection's own change events.
        /// </summary>
        private ObservableCollection<VideoStreamItem> _vStreamItems;
        public ObservableCollection<VideoStreamItem> vStreamItems
        {
            get
            {
                return _vStreamItems;
            }
            set
            {
                Set(() => vStreamItems, ref _vStreamItems, value);
            }
        }
    }
}
