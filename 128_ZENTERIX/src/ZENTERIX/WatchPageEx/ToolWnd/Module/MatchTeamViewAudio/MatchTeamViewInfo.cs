/*
 * One team view entry in the audio popup. Plain fields hold its ids, stream names and
 * official-view flag. sShowName, bSelected and imgTeamIcon go through ViewModelBase.Set so bound
 * controls refresh.
 */
using BelvaTra.UI;
using System.Windows.Media.Imaging;


namespace Zenterix.WatchPageEx.ToolWnd.Module.MatchTeamViewAudio
{
    public class MatchTeamViewInfo : ViewModelBase
    {
        /// <summary>
        /// The popup compares this id to find the clicked entry and to skip re-selecting the
        /// current one.
        /// </summary>
        public string sLocalTeamId = "";
        public string sMainSteamName = "";
        public string sAudioStreamName = "";
        public string sAudioTeamName = "";
        /// <summary>
        /// True selects normal audio in the popup, and false selects team audio.
        /// </summary>
        public bool bIsOfficialView;
        public long lTeamId;

        #region 数据属性
        private string _sShowName = "";
        public string sShowName { get { return _sShowName; } set { Set(nameof(sShowName), ref _sShowName, value); } }

        private bool _bSelected = false;
        public bool bSelected { get { return _bSelected; } set { Set(nameof(bSelected), ref _bSelected, value); } }

        private BitmapImage _imgTeamIcon = null;
        public BitmapImage imgTeamIcon { get { return _imgTeamIcon; } set { Set(nameof(imgTeamIcon), ref _imgTeamIcon, value); } }
        #endregion
    }
}
