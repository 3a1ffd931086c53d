/*
 * View-model types for a player's line and stream choices. LineItem groups StreamItem entries
 * under a line with a name and a CDN type string. StreamItem carries one stream's display name,
 * its stream info objects and a checked flag. Setters that call RaisePropertyChanged notify bound
 * UI. Plain auto-properties such as LineIndex, sCheckTag and LiveRate do not notify, so a bound
 * view will not refresh when they change.
 */
using ZENTERIX;
using BelvaTra.UILibrary.Helper;
using System.Collections.ObjectModel;

namespace Zenterix.PlayerModel.Model
{
    public class LineItem : ViewModelBase
    {
        public string sCdnType
        {
            set { _sCdnType = value; RaisePropertyChanged("sCdnType");}
            get { return _sCdnType; }
        }
        public int LineIndex { set; get; }
        public string LineName
        {
            set { _lineName = value; RaisePropertyChanged("LineName"); }
            get { return _lineName; }
        }

        /// <summary>
        /// Replacing the whole collection raises a change for this property, while adding or
        /// removing items is reported by the ObservableCollection itself; handlers attached to the
        /// old instance stop seeing changes after a replacement.
        /// </summary>
        public ObservableCollection<StreamItem> vStreamItems 
        {
            set { _vStreamItems = value; RaisePropertyChanged("vStreamItems");}
            get { return _vStreamItems; }
        }

        string _sCdnType;
        string _lineName;
        /// <summary>
        /// Starts as an empty collection, so readers do not get null unless a caller assigns null
        /// through the setter.
        /// </summary>
        ObservableCollection<StreamItem> _vStreamItems = new ObservableCollection<StreamItem>();
    }

    public partial class StreamItem: ViewModelBase
    {
        #region DataMembers

        public string sCheckTag { get; set; }

        public int  LineIndex {get;set;}

        public int LiveRate { set; get; }

        public string sDisplayName
        {
            set { _sDisplayName = value; RaisePropertyChanged("sDisplayName"); }
            get { return _sDisplayName; }
        }

        public MultiStreamInfo MultiStreamInfo
        {
            set { _multiStreamInfo = value; RaisePropertyChanged("MultiStreamInfo"); }
            get { return _multiStreamInfo; }
        }

        public StreamInfo StreamInfo
        {
            set { _streamInfo = value; RaisePropertyChanged("StreamInfo"); }
            get { return _streamInfo; }
        }

        public bool bItemChecked
        {
            set { _bItemChecked = value; RaisePropertyChanged("bItemChecked"); }
            get { return _bItemChecked; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so bound text shows blank before a name is
        /// set.
        /// </summary>
        string _sDisplayName = "";
        MultiStreamInfo _multiStreamInfo;
        StreamInfo _streamInfo;
        bool _bItemChecked;

        #endregion
    }
}
