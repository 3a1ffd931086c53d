using System.Collections.Generic;
using GalaSoft.MvvmLight;
using ZENTERIX;

namespace Zenterix.ReplayBar.Model
{
    /// <summary>
    /// A point on the replay bar: the server's MatchPlaybackPoint placed on the timeline.
    /// </summary>
    public class ReplayPointInfo
    {
        public long lTimeTick { get; set; }
        public long lIdentify { get; set; }
        public int iPointType { get; set; }
        public string sBackground { get; set; } = "";
        public string sBarIcon { get; set; } = "";
        public List<MatchPlaybackEventInfo> vEvent { get; set; }
    }

    /// <summary>
    /// One element of a kill panel row. ReplayVM updates the shown items in place, so each notifies its view.
    /// </summary>
    public class ReplayKillInfo : ObservableObject
    {
        private string _sElementIcon = "";
        public string sElementIcon
        {
            get { return _sElementIcon; }
            set { Set(ref _sElementIcon, value); }
        }

        private int _iIsDead;
        public int iIsDead
        {
            get { return _iIsDead; }
            set { Set(ref _iIsDead, value); }
        }

        private bool _bIsBlue;
        public bool bIsBlue
        {
            get { return _bIsBlue; }
            set { Set(ref _bIsBlue, value); }
        }
    }
}
