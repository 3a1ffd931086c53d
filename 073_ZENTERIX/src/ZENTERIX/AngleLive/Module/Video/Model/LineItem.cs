/*
 * Observable model of one line entry, holding a name, a CDN type string, an index and a collection
 * of StreamItem entries. sCdnType, LineName and vStreamItems raise change notifications through
 * ViewModelBase.Set. sCheckTag and LineIndex are plain auto-properties and do not notify.
 */
using System.Collections.ObjectModel;

namespace Zenterix.AngleLive.Module.Video.Model
{
    public class LineItem : BelvaTra.UI.ViewModelBase
    {
        public string sCheckTag { get; set; }

        private string _sCdnType;
        public string sCdnType
        {
            get { return _sCdnType; }
            set { Set(() => sCdnType, ref _sCdnType, value); }
        }

        public int LineIndex { get; set; }

        private string _lineName;
        public string LineName
        {
            get { return _lineName; }
            set { Set(() => LineName, ref _lineName, value); }
        }

        /// <summary>
        /// The collection starts empty, so bindings see an empty list rather than null until the
        /// setter assigns another value.
        /// </summary>
        ObservableCollection<StreamItem> _vStreamItems = new ObservableCollection<StreamItem>();
        public ObservableCollection<StreamItem> vStreamItems
        {
            get { return _vStreamItems; }
            set { Set(() => vStreamItems, ref _vStreamItems, value); }
        }
    }
}
